/*
 * Keeps launcher items for five frames and shows them. listBox1 lists the frame numbers 1 to 5,
 * and choosing one redraws listBox2 with that frame's item names. Each frame's Dlist holds pairs
 * of entries, file then name, so item i's name sits at index i*2+1, while FileMax counts the
 * items; whatever adds items must keep the two in step. The special-item button opens the Cpl
 * dialog, so Cpl must be assigned before it is clicked.
 */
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
		private System.Windows.Forms.Button button_Cpl;
		private System.Windows.Forms.Button button_Close;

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
			// Setting the index raises SelectedIndexChanged, which is already hooked up, so frame
			// 1's list is drawn at once; it is empty because FileMax[0] starts at 0.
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
			this.button_Cpl = new System.Windows.Forms.Button();
			this.button_Close = new System.Windows.Forms.Button();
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
			// button_Cpl
			// 
			this.button_Cpl.Location = new System.Drawing.Point(64, 241);
			this.button_Cpl.Name = "button_Cpl";
			this.button_Cpl.Size = new System.Drawing.Size(131, 23);
			this.button_Cpl.TabIndex = 2;
			this.button_Cpl.Text = "特殊アイテム登録";
			this.button_Cpl.Click += new System.EventHandler(this.button_Cpl_Click);
			// 
			// button_Close
			// 
			this.button_Close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_Close.Location = new System.Drawing.Point(201, 241);
			this.button_Close.Name = "button_Close";
			this.button_Close.Size = new System.Drawing.Size(75, 23);
			this.button_Close.TabIndex = 3;
			this.button_Close.Text = "閉じる";
			// 
			// Launch
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.CancelButton = this.button_Close;
			this.ClientSize = new System.Drawing.Size(284, 276);
			this.Controls.Add(this.button_Close);
			this.Controls.Add(this.button_Cpl);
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

		#region ボタンイベント
		private void button_Cpl_Click(object sender, System.EventArgs e)
		{
			Cpl.ShowDialog();
		}
		#endregion

		#region リスト表示
		public void list2Render(int frame)
		{
			listBox2.Items.Clear();
			// Loops by FileMax, not by Dlist's length: with FileMax 2 it reads only Dlist[1] and
			// Dlist[3], the names of the two pairs.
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
