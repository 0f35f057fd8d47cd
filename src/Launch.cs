using System;
using System.Collections.Generic;
/// <remarks>
/// Launchはランチャーのアイテム一覧のフォームです。
/// </remarks>

using System.Windows.Forms;

namespace kurukuru
{
	public class Launch : System.Windows.Forms.Form
	{
		//フォーム
		public System.Windows.Forms.ListBox listBox1;
		public System.Windows.Forms.ListBox listBox2;

		private System.ComponentModel.Container components = null;
		public MForm MForm;
		public FileIO FileIO;
		public Setting Setting;
		public ItemEdit ItemEd;
		public CPL Cpl;
		//フレームごとのアイテム (Dlist: ファイルと名前, Plist: パラメータ, FileMax: アイテム数)
		private const int FrameMax = 5;
		public List<string>[] Dlist = new List<string>[FrameMax];
		public List<string>[] Plist = new List<string>[FrameMax];
		public int[] FileMax = new int[FrameMax];
		#region 初期化
		public Launch()
		{
			InitializeComponent();

			for(int i = 0; i < FrameMax; i++)
			{
				Dlist[i] = new List<string>();
				Plist[i] = new List<string>();
				listBox1.Items.Add(i + 1);
			}
			listBox1.SelectedIndex = 0;
		}
		#endregion
		#region フォーム
		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.listBox2 = new System.Windows.Forms.ListBox();
			this.SuspendLayout();
			// 
			// listBox1
			// 
			this.listBox1.ItemHeight = 12;
			this.listBox1.Location = new System.Drawing.Point(8, 8);
			this.listBox1.Name = "listBox1";
			this.listBox1.Size = new System.Drawing.Size(48, 220);
			this.listBox1.TabIndex = 0;
			this.listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
			// 
			// listBox2
			// 
			this.listBox2.ItemHeight = 12;
			this.listBox2.Location = new System.Drawing.Point(64, 8);
			this.listBox2.Name = "listBox2";
			this.listBox2.Size = new System.Drawing.Size(212, 220);
			this.listBox2.TabIndex = 1;
			// 
			// Launch
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(284, 276);
			this.Controls.Add(this.listBox2);
			this.Controls.Add(this.listBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Launch";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "ランチャー設定";
			this.ResumeLayout(false);

		}
		#endregion
		#endregion

		#region リスト表示
		public void list2Render(int frame)
		{
			listBox2.Items.Clear();
			for(int i = 0; i < FileMax[frame]; i++)
				listBox2.Items.Add(Dlist[frame][i * 2 + 1]);
		}

		private void listBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			list2Render(listBox1.SelectedIndex);
		}
		#endregion
	}
}
