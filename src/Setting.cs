/// <remarks>
/// Settingは設定のフォームです。
/// </remarks>

namespace kurukuru
{
	public class Setting : System.Windows.Forms.Form
	{
		/// <summary>
		/// Both references are assigned after construction, as Wired does.
		/// </summary>
		public MForm MForm;
		public FileIO FileIO;
	}
}
