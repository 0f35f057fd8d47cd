/*
 * Main window: a status bar whose single panel shows alarm or timer text, a half-second timer, and
 * menus that open the launcher settings, turn the alarm on or off and toggle always-on-top. The
 * context-menu items use the same handlers as their main-menu counterparts, so each handler
 * updates both check marks. Settings are loaded through FileIO on Load and saved on Closing, so
 * Alarm, FileIO and Launch must be assigned before the form is shown or the menus are used.
 */
using System;
/// <remarks>
/// MFormはメインウィンドウのフォームです。
/// </remarks>

using System.Windows.Forms;

namespace kurukuru
{
	public class MForm : System.Windows.Forms.Form
	{
		//フォーム
		private System.Windows.Forms.MainMenu mainMenu1;
		public System.Windows.Forms.MenuItem Menu_Launch;
		public System.Windows.Forms.MenuItem Menu_Alarm;
		public System.Windows.Forms.MenuItem Menu_Front;
		private System.Windows.Forms.ContextMenu contextMenu1;
		public System.Windows.Forms.MenuItem ContextMenu_Alarm;
		public System.Windows.Forms.MenuItem ContextMenu_Front;
		private System.Windows.Forms.StatusBar statusBar1;
		public System.Windows.Forms.StatusBarPanel BarTime;
		private System.Windows.Forms.Timer timer1;

		private System.ComponentModel.IContainer components;
		public Alarm Alarm;
		public FileIO FileIO;
		public Launch Launch;
		public ItemEdit ItemEd;
		public version version;
		public Setting Setting;
		/// <summary>
		/// Trailing separators are trimmed and exactly one is added back, so a base of C:\kk\\ or
		/// C:\kk both end up as C:\kk\.
		/// </summary>
		public string currentDir = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
		/// <summary>
		/// MForm_Move updates these only in the Normal state, so a minimize that moves the window
		/// to -32000 leaves the last real position here.
		/// </summary>
		public int form_Left_bk;
		public int form_Top_bk;
		#region 初期化
		public MForm()
		{
			InitializeComponent();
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
			this.components = new System.ComponentModel.Container();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.Menu_Launch = new System.Windows.Forms.MenuItem();
			this.Menu_Alarm = new System.Windows.Forms.MenuItem();
			this.Menu_Front = new System.Windows.Forms.MenuItem();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.ContextMenu_Alarm = new System.Windows.Forms.MenuItem();
			this.ContextMenu_Front = new System.Windows.Forms.MenuItem();
			this.statusBar1 = new System.Windows.Forms.StatusBar();
			this.BarTime = new System.Windows.Forms.StatusBarPanel();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.BarTime)).BeginInit();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.Menu_Launch,
																					  this.Menu_Alarm,
																					  this.Menu_Front});
			// 
			// Menu_Launch
			// 
			this.Menu_Launch.Index = 0;
			this.Menu_Launch.Text = "ランチャー設定";
			this.Menu_Launch.Click += new System.EventHandler(this.Menu_Launch_Click);
			// 
			// Menu_Alarm
			// 
			this.Menu_Alarm.Index = 1;
			this.Menu_Alarm.Text = "アラーム・タイマー";
			this.Menu_Alarm.Click += new System.EventHandler(this.Menu_Alarm_Click);
			// 
			// Menu_Front
			// 
			this.Menu_Front.Index = 2;
			this.Menu_Front.Text = "最前面表示";
			this.Menu_Front.Click += new System.EventHandler(this.Menu_Front_Click);
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.ContextMenu_Alarm,
																						 this.ContextMenu_Front});
			// 
			// ContextMenu_Alarm
			// 
			this.ContextMenu_Alarm.Index = 0;
			this.ContextMenu_Alarm.Text = "アラーム・タイマー";
			this.ContextMenu_Alarm.Click += new System.EventHandler(this.Menu_Alarm_Click);
			// 
			// ContextMenu_Front
			// 
			this.ContextMenu_Front.Index = 1;
			this.ContextMenu_Front.Text = "最前面表示";
			this.ContextMenu_Front.Click += new System.EventHandler(this.Menu_Front_Click);
			// 
			// statusBar1
			// 
			this.statusBar1.Location = new System.Drawing.Point(0, 58);
			this.statusBar1.Name = "statusBar1";
			this.statusBar1.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																						  this.BarTime});
			this.statusBar1.ShowPanels = true;
			this.statusBar1.Size = new System.Drawing.Size(240, 22);
			this.statusBar1.TabIndex = 0;
			// 
			// BarTime
			// 
			this.BarTime.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			// 
			// timer1
			// 
			this.timer1.Enabled = true;
			this.timer1.Interval = 500;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// MForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(240, 80);
			this.ContextMenu = this.contextMenu1;
			this.Controls.Add(this.statusBar1);
			this.Menu = this.mainMenu1;
			this.Name = "MForm";
			this.Text = "kurukuru";
			this.Load += new System.EventHandler(this.MForm_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.MForm_Closing);
			this.Move += new System.EventHandler(this.MForm_Move);
			((System.ComponentModel.ISupportInitialize)(this.BarTime)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		#endregion

		#region メニューイベント
		private void Menu_Launch_Click(object sender, System.EventArgs e)
		{
			Launch.ShowDialog();
		}

		private void Menu_Alarm_Click(object sender, System.EventArgs e)
		{
			// A check mark means an alarm or timer is running, so a click cancels it and zeroes
			// the countdown; otherwise the main form is disabled and the Alarm form is shown.
			if(this.Menu_Alarm.Checked)
			{
				//アラーム・タイマーを解除
				this.Menu_Alarm.Checked = false;
				this.ContextMenu_Alarm.Checked = false;
				Alarm.TimeCount = 0;
			}
			else
			{
				this.Enabled = false;
				Alarm.Show();
			}
		}

		private void Menu_Front_Click(object sender, System.EventArgs e)
		{
			this.TopMost = !this.TopMost;
			this.Menu_Front.Checked = this.TopMost;
			this.ContextMenu_Front.Checked = this.TopMost;
		}
		#endregion

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			// While the alarm is off, the panel is blanked on every tick, so after a cancel the
			// text clears within about 500 ms.
			if(this.Menu_Alarm.Checked)
				Alarm.Alarm_Check(System.DateTime.Now);
			else
				this.BarTime.Text = "";
		}

		private void MForm_Load(object sender, System.EventArgs e)
		{
			FileIO.LoadFile();
		}

		private void MForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			FileIO.SaveFile();
		}

		private void MForm_Move(object sender, System.EventArgs e)
		{
			//通常表示の位置を覚えておく
			if(this.WindowState == FormWindowState.Normal)
			{
				form_Left_bk = this.Left;
				form_Top_bk = this.Top;
			}
		}
	}
}
