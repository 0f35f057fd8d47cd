/// <remarks>
/// versionはバージョン情報のフォームです。
/// </remarks>

namespace kurukuru
{
	public class version : System.Windows.Forms.Form
	{
		public MForm MForm;
	}
}
