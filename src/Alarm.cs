/*
 * A settings window for an alarm at a fixed time or a countdown timer, and the action taken when
 * it fires. The owner sets MForm, shows the form and calls Alarm_Check repeatedly. Each call
 * updates MForm.BarTime and, once the target is reached, calls Alarm_Process. That method either
 * shows a message or disposes MForm and asks ShutdownLibWrap to end the session.
 */
using System;
using System.Drawing;
/// <remarks>
/// Alarmはアラーム設定を行うフォームです。
/// </remarks>

using System.Windows.Forms;
using System.ComponentModel;

namespace kurukuru
{
	public class Alarm : System.Windows.Forms.Form
	{
		//フォーム
		private System.Windows.Forms.GroupBox groupBox1;
		public System.Windows.Forms.RadioButton radioButton1;
		public System.Windows.Forms.ComboBox comboBox1;
		public System.Windows.Forms.RadioButton radio_Alarm;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		public System.Windows.Forms.NumericUpDown numericUpDown4;

		private System.ComponentModel.Container components = null;
		public MForm MForm;
		public FileIO FileIO;
		public System.Windows.Forms.DateTimePicker SetTime_Date;
		public System.Windows.Forms.DateTimePicker SetTime_Time;
		public System.Windows.Forms.RadioButton radio_inform;
		public System.Windows.Forms.RadioButton radio_shutdown;
		public System.Windows.Forms.CheckBox check_enforce;
		public System.Windows.Forms.RadioButton radio_logoff;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		public System.Windows.Forms.RadioButton radio_reboot;
		private System.Windows.Forms.TextBox textBox_info;
		/// <summary>
		/// Counts Alarm_Check calls in timer mode. The countdown treats two calls as one second. It
		/// is reset only when the alarm fires.
		/// </summary>
		public int TimeCount;
		#region 初期化
		public Alarm()
		{
			InitializeComponent();

			// Index 1 is the minutes unit, so the default timer is 3 minutes.
			comboBox1.SelectedIndex=1;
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
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.radio_Alarm = new System.Windows.Forms.RadioButton();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.numericUpDown4 = new System.Windows.Forms.NumericUpDown();
			this.SetTime_Date = new System.Windows.Forms.DateTimePicker();
			this.SetTime_Time = new System.Windows.Forms.DateTimePicker();
			this.radio_inform = new System.Windows.Forms.RadioButton();
			this.radio_shutdown = new System.Windows.Forms.RadioButton();
			this.check_enforce = new System.Windows.Forms.CheckBox();
			this.radio_logoff = new System.Windows.Forms.RadioButton();
			this.radio_reboot = new System.Windows.Forms.RadioButton();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.textBox_info = new System.Windows.Forms.TextBox();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown4)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// radioButton1
			// 
			this.radioButton1.Location = new System.Drawing.Point(8, 45);
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.Size = new System.Drawing.Size(46, 27);
			this.radioButton1.TabIndex = 1;
			this.radioButton1.Text = "あと";
			// 
			// comboBox1
			// 
			this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox1.ItemHeight = 12;
			this.comboBox1.Items.AddRange(new object[] {
			"時",
			"分",
			"秒"});
			this.comboBox1.Location = new System.Drawing.Point(152, 49);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(40, 20);
			this.comboBox1.TabIndex = 5;
			this.comboBox1.Tag = "5";
			// 
			// radio_Alarm
			// 
			this.radio_Alarm.Checked = true;
			this.radio_Alarm.Location = new System.Drawing.Point(8, 16);
			this.radio_Alarm.Name = "radio_Alarm";
			this.radio_Alarm.Size = new System.Drawing.Size(32, 24);
			this.radio_Alarm.TabIndex = 0;
			this.radio_Alarm.TabStop = true;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(35, 250);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 11;
			this.button1.Text = "適用";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button2
			// 
			this.button2.Location = new System.Drawing.Point(116, 250);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(75, 23);
			this.button2.TabIndex = 12;
			this.button2.Text = "キャンセル";
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// numericUpDown4
			// 
			this.numericUpDown4.Location = new System.Drawing.Point(82, 50);
			this.numericUpDown4.Maximum = new System.Decimal(new int[] {
															  999,
															  0,
															  0,
															  0});
			this.numericUpDown4.Minimum = new System.Decimal(new int[] {
															  1,
															  0,
															  0,
															  0});
			this.numericUpDown4.Name = "numericUpDown4";
			this.numericUpDown4.Size = new System.Drawing.Size(64, 19);
			this.numericUpDown4.TabIndex = 4;
			this.numericUpDown4.Value = new System.Decimal(new int[] {
															   3,
															   0,
															   0,
															   0});
			// 
			// SetTime_Date
			// 
			this.SetTime_Date.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.SetTime_Date.Location = new System.Drawing.Point(24, 19);
			this.SetTime_Date.Name = "SetTime_Date";
			this.SetTime_Date.Size = new System.Drawing.Size(86, 19);
			this.SetTime_Date.TabIndex = 2;
			this.SetTime_Date.ValueChanged += new System.EventHandler(this.SetTime_Date_ValueChanged);
			// 
			// SetTime_Time
			// 
			this.SetTime_Time.CustomFormat = "HH時mm分";
			this.SetTime_Time.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.SetTime_Time.Location = new System.Drawing.Point(116, 19);
			this.SetTime_Time.MinDate = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
			this.SetTime_Time.Name = "SetTime_Time";
			this.SetTime_Time.ShowUpDown = true;
			this.SetTime_Time.Size = new System.Drawing.Size(76, 19);
			this.SetTime_Time.TabIndex = 3;
			// 
			// radio_inform
			// 
			this.radio_inform.AutoSize = true;
			this.radio_inform.Checked = true;
			this.radio_inform.Location = new System.Drawing.Point(27, 18);
			this.radio_inform.Name = "radio_inform";
			this.radio_inform.Size = new System.Drawing.Size(96, 16);
			this.radio_inform.TabIndex = 6;
			this.radio_inform.TabStop = true;
			this.radio_inform.Text = "お知らせを表示";
			this.radio_inform.UseVisualStyleBackColor = true;
			// 
			// radio_shutdown
			// 
			this.radio_shutdown.AutoSize = true;
			this.radio_shutdown.Location = new System.Drawing.Point(27, 65);
			this.radio_shutdown.Name = "radio_shutdown";
			this.radio_shutdown.Size = new System.Drawing.Size(83, 16);
			this.radio_shutdown.TabIndex = 7;
			this.radio_shutdown.Text = "シャットダウン";
			this.radio_shutdown.UseVisualStyleBackColor = true;
			// 
			// check_enforce
			// 
			this.check_enforce.AutoSize = true;
			this.check_enforce.Location = new System.Drawing.Point(106, 129);
			this.check_enforce.Name = "check_enforce";
			this.check_enforce.Size = new System.Drawing.Size(72, 16);
			this.check_enforce.TabIndex = 10;
			this.check_enforce.Text = "強制実行";
			this.check_enforce.UseVisualStyleBackColor = true;
			// 
			// radio_logoff
			// 
			this.radio_logoff.AutoSize = true;
			this.radio_logoff.Location = new System.Drawing.Point(27, 87);
			this.radio_logoff.Name = "radio_logoff";
			this.radio_logoff.Size = new System.Drawing.Size(58, 16);
			this.radio_logoff.TabIndex = 8;
			this.radio_logoff.Text = "ログオフ";
			this.radio_logoff.UseVisualStyleBackColor = true;
			// 
			// radio_reboot
			// 
			this.radio_reboot.AutoSize = true;
			this.radio_reboot.Location = new System.Drawing.Point(27, 109);
			this.radio_reboot.Name = "radio_reboot";
			this.radio_reboot.Size = new System.Drawing.Size(59, 16);
			this.radio_reboot.TabIndex = 9;
			this.radio_reboot.Text = "再起動";
			this.radio_reboot.UseVisualStyleBackColor = true;
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.FileName = "openFileDialog1";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.textBox_info);
			this.groupBox1.Controls.Add(this.radio_inform);
			this.groupBox1.Controls.Add(this.check_enforce);
			this.groupBox1.Controls.Add(this.radio_reboot);
			this.groupBox1.Controls.Add(this.radio_shutdown);
			this.groupBox1.Controls.Add(this.radio_logoff);
			this.groupBox1.Location = new System.Drawing.Point(8, 82);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(184, 159);
			this.groupBox1.TabIndex = 17;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "処理内容";
			// 
			// textBox_info
			// 
			this.textBox_info.Location = new System.Drawing.Point(27, 40);
			this.textBox_info.Name = "textBox_info";
			this.textBox_info.Size = new System.Drawing.Size(151, 19);
			this.textBox_info.TabIndex = 11;
			this.textBox_info.Text = "指定された時間になりました。";
			// 
			// Alarm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(200, 283);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.numericUpDown4);
			this.Controls.Add(this.SetTime_Time);
			this.Controls.Add(this.SetTime_Date);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.radio_Alarm);
			this.Controls.Add(this.radioButton1);
			this.Controls.Add(this.comboBox1);
			this.Controls.Add(this.button2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Alarm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "アラーム・タイマー設定";
			this.Load += new System.EventHandler(this.Alarm_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Alarm_Closing);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown4)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
		#endregion


		#region アラーム設定
		/// <summary>
		/// Alarm mode compares both times as minute-precision strings, so any call within the
		/// target minute fires the alarm. Timer mode converts the spinner value to seconds, doubles
		/// it into a call count and compares it with TimeCount. For example, 3 minutes gives 360
		/// calls, and at TimeCount 100 the bar shows 180 - 50 = 130 s.
		/// </summary>
		public void Alarm_Check(System.DateTime datetime)
		{
			string inform="";
			if(this.radio_inform.Checked) inform = "[お知らせ]";
			else if(this.radio_shutdown.Checked) inform = "[シャットダウン]";
			else if(this.radio_logoff.Checked) inform = "[ログオフ]";
			else if(this.radio_reboot.Checked) inform = "[再起動]";

			string dfmt="yy/MM/dd HH:mm";
			// radio_Alarm selects fixed-time mode; otherwise the relative timer is used.
			if(radio_Alarm.Checked)
			{
				MForm.BarTime.Text = inform + " " + SetTime_Time.Value.ToString(dfmt);
				if(datetime.ToString(dfmt) == SetTime_Time.Value.ToString(dfmt))
					Alarm_Process();
			}else
			{
				switch (comboBox1.SelectedIndex)
				{
					case 0:
						MForm.BarTime.Text = inform + " " + ((Convert.ToInt32(numericUpDown4.Value))*3600-TimeCount/2) + " s";
						if(TimeCount >= (Convert.ToInt32(numericUpDown4.Value))*3600*2) Alarm_Process();
						break;
					case 1:
						MForm.BarTime.Text = inform + " " + ((Convert.ToInt32(numericUpDown4.Value))*60-TimeCount/2) + " s";
						if(TimeCount >= (Convert.ToInt32(numericUpDown4.Value))*60*2) Alarm_Process();
						break;
					case 2:
						MForm.BarTime.Text = inform + " " + ((Convert.ToInt32(numericUpDown4.Value))-TimeCount/2) + " s";
						if(TimeCount >= (Convert.ToInt32(numericUpDown4.Value))*2) Alarm_Process();
						break;
				}
				// Incremented after the check, so the first call runs with TimeCount at 0.
				TimeCount++;
			}
		}

		/// <summary>
		/// The menu checks are cleared and the counter is reset before the action runs. SW stays
		/// false only when an exit request fails, or when no action radio button is checked.
		/// </summary>
		private void Alarm_Process()
		{
			MForm.Menu_Alarm.Checked = false;
			MForm.ContextMenu_Alarm.Checked = false;
			TimeCount = 0;

			bool SW = false;
			if(radio_inform.Checked)
			{
				// TopMost is forced on so the message appears in front, then restored from the
				// Menu_Front setting.
				MForm.TopMost = true;
				MForm.Activate();
				MessageBox.Show(textBox_info.Text, "お知らせ", MessageBoxButtons.OK, MessageBoxIcon.Information);
				SW = true;
				MForm.TopMost = MForm.Menu_Front.Checked;
			}
			else if(radio_shutdown.Checked)
			{
				// MForm is disposed before the exit request is made. The enforce checkbox only
				// chooses which argument is passed.
				Shut_Process(true);
				if(check_enforce.Checked) SW = ShutdownLibWrap.DoExitWindows(12);
				else SW = ShutdownLibWrap.DoExitWindows(8);
			}
			else if(radio_logoff.Checked)
			{
				Shut_Process(true);
				if(check_enforce.Checked) SW = ShutdownLibWrap.DoExitWindows(4);
				else SW = ShutdownLibWrap.DoExitWindows(0);
			}
			else if(radio_reboot.Checked)
			{
				Shut_Process(true);
				if(check_enforce.Checked) SW = ShutdownLibWrap.DoExitWindows(6);
				else SW = ShutdownLibWrap.DoExitWindows(2);
			}
			// On failure, Shut_Process(false) reports the error and closes MForm.
			if(!SW)
				Shut_Process(false);
		}

		private void Shut_Process(bool SW)
		{
			if(SW)
				MForm.Dispose();
			else
			{
				MessageBox.Show("終了処理に失敗しました。", "通知", MessageBoxButtons.OK);
				MForm.Close();
			}
		}
		#endregion

		#region ボタンイベント
		private void button1_Click(object sender, System.EventArgs e)
		{
			// The past-time check applies only in alarm mode; timer values are always relative.
			if(radio_Alarm.Checked && SetTime_Time.Value <= System.DateTime.Now)
			{
				MessageBox.Show("過去の時刻には設定できません。", "注意", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// This also fires SetTime_Date_ValueChanged, which copies the same value back, so the
			// two pickers stay identical.
			SetTime_Date.Value = SetTime_Time.Value;

			DialogResult result = MessageBox.Show("OKを押すと時間をセットします。\n(セット後、キャンセルするには[アラーム・タイマー]のチェックをはずしてください。)", 
				"確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);

			if (result == DialogResult.OK)
			{
				MForm.Menu_Alarm.Checked = true;
				MForm.ContextMenu_Alarm.Checked = true;
				// Reuses the cancel path so MForm is re-enabled and this form is hidden.
				button2_Click(null,null);
			}
		}

		private void button2_Click(object sender, System.EventArgs e)
		{
			this.MForm.Enabled = true;
			this.MForm.Activate();
			this.Hide();
		}
		#endregion


		private void Alarm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Closing is cancelled so the form is only hidden, and its settings stay readable by
			// Alarm_Check.
			e.Cancel = true;
			button2_Click(null,null);
		}

		private void Alarm_Load(object sender, System.EventArgs e)
		{
			//Windows98系は強制シャットダウンをグレー表示
			if(System.Environment.OSVersion.Platform==PlatformID.Win32Windows)
				check_enforce.Enabled = false;
		}

		private void SetTime_Date_ValueChanged(object sender, System.EventArgs e)
		{
			SetTime_Time.Value = SetTime_Date.Value;
		}
	}
}
