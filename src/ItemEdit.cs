/// <remarks>
/// ItemEditはランチャーのアイテム編集のフォームです。
/// </remarks>

namespace kurukuru
{
	public class ItemEdit : System.Windows.Forms.Form
	{
		/// <summary>
		/// Assigned after construction, as Wired does; null until then.
		/// </summary>
		public Launch Launch;
		public MForm MForm;
	}
}
