/*
 * Shows a small tool window where the user picks a Windows special folder or a Control Panel item
 * and inserts it into the host Launch form's lists. The combo box chooses which of two string
 * arrays fills the list box. On OK, a switch parallel to that array turns the selected index into
 * a path or command, an optional argument and a display name. These are inserted into Launch's
 * per-group lists at the position selected in Launch.listBox2, after which Launch redraws that
 * list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace kurukuru {
    public class CPL : Form {
        /// <summary>
        /// Host form that receives the new entry; it must be assigned before OK is clicked, because
        /// button_OK_Click dereferences it without a check.
        /// </summary>
        public Launch Launch;
        private System.ComponentModel.IContainer components;
        private ListBox listBox1;
        private ComboBox comboBox1;
        private Button button_OK;
        private Button button_Cancel;

        /// <summary>
        /// Position matters: button_OK_Click maps each index here to a SpecialFolder by number, so
        /// inserting or reordering an entry needs the same change in that switch.
        /// </summary>
        private string[] Special_Items = {"ApplicationData", "ApplicationData(All Users)",
            "Cookies", "デスクトップ", "お気に入り", "履歴",
            "インターネットキャッシュ", "マイドキュメント",
            "マイミュージック(XP以降)", "マイピクチャ", "プログラムファイル",
            "スタートメニューのプログラム", "最近使用したドキュメント",
            "「送る」フォルダ", "スタートメニュー", "スタートアップ",
            "Windowsシステムフォルダ", "テンプレート"};

        /// <summary>
        /// Its 20 entries match cases 0 to 19 of the CPL switch in button_OK_Click by position, so
        /// the two must be kept in the same order.
        /// </summary>
        private string[] CPL_Items = {"コントロールパネル", "プログラムの追加と削除",
            "画面のプロパティ", "ハードウェアの追加ウィザード", "インターネットのプロパティ",
            "地域と言語のオプション", "ゲームコントローラ", "マウスのプロパティ",
            "サウンドとオーディオデバイスのプロパティ", "ネットワーク接続",
            "電源オプションのプロパティ", "システムのプロパティ", "電話とモデムのオプション",
            "日付と時刻のプロパティ", "キーボードのプロパティ", "プリンタとFAX", "フォント",
            "管理ツール", "フォルダオプション", "タスク"};

        public CPL() {
            InitializeComponent();
        }

        private void CPL_Load(object sender, EventArgs e) {
            // Setting the index raises SelectedIndexChanged, which fills the list box with
            // Special_Items when the window first appears.
            comboBox1.SelectedIndex = 0;
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e) {
            // The list box is cleared first so that switching category replaces its items instead
            // of appending to them.
            listBox1.Items.Clear();

            switch(comboBox1.SelectedIndex) {
                // Special items
                case 0:
                    listBox1.Items.AddRange(Special_Items);
                    // Preselecting the first item keeps a selection in place, which
                    // button_OK_Click relies on when it reads SelectedItem for the default name.
                    listBox1.SelectedIndex = 0;
                    break;
                // Cpl
                case 1:
                    listBox1.Items.AddRange(CPL_Items);
                    listBox1.SelectedIndex = 0;
                    break;
            }
        }

        public void button_Cancel_Click(object sender, EventArgs e) {
            // Hides the window without disposing it, so the same instance and its current
            // selection can be shown again.
            Hide();
        }

        private void button_OK_Click(object sender, EventArgs e) {
            // frame1 is the group chosen in Launch.listBox1 and frame2 is the insert position in
            // Launch.listBox2.
            int frame1 = Launch.listBox1.SelectedIndex;
            int frame2 = Launch.listBox2.SelectedIndex;
            string file = "";
            string name = "";
            string par = "";

            switch(comboBox1.SelectedIndex) {
                // Special items
                case 0:
                    switch(listBox1.SelectedIndex) {
                        case 0: file = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData); break;
                        case 1: file = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData); break;
                        case 2: file = Environment.GetFolderPath(Environment.SpecialFolder.Cookies); break;
                        case 3: file = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory); break;
                        case 4: file = Environment.GetFolderPath(Environment.SpecialFolder.Favorites); break;
                        case 5: file = Environment.GetFolderPath(Environment.SpecialFolder.History); break;
                        case 6: file = Environment.GetFolderPath(Environment.SpecialFolder.InternetCache); break;
                        case 7: file = Environment.GetFolderPath(Environment.SpecialFolder.Personal); break;
                        // The list text for this item carries a parenthesised note, so an explicit
                        // display name is set here instead of using that text.
                        case 8: file = Environment.GetFolderPath(Environment.SpecialFolder.MyMusic); name = "マイミュージック"; break;
                        case 9: file = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures); break;
                        case 10: file = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles); break;
                        case 11: file = Environment.GetFolderPath(Environment.SpecialFolder.Programs); break;
                        case 12: file = Environment.GetFolderPath(Environment.SpecialFolder.Recent); break;
                        case 13: file = Environment.GetFolderPath(Environment.SpecialFolder.SendTo); break;
                        case 14: file = Environment.GetFolderPath(Environment.SpecialFolder.StartMenu); break;
                        case 15: file = Environment.GetFolderPath(Environment.SpecialFolder.Startup); break;
                        case 16: file = Environment.GetFolderPath(Environment.SpecialFolder.System); break;
                        case 17: file = Environment.GetFolderPath(Environment.SpecialFolder.Templates); break;
                    }

                    // Folder entries never take an argument.
                    par = "";
                    break;
                // CPL
                case 1:
                    // Most items pass the .cpl file itself as the target, while cases 14 to 19 run
                    // control.exe with a named panel as the argument.
                    switch(listBox1.SelectedIndex) {
                        // コントロールパネル
                        case 0: file = "control.exe"; par = ""; break;
                        // プログラムの追加と削除
                        case 1: file = "appwiz.cpl"; par = ""; break;
                        // 画面のプロパティ
                        case 2: file = "desk.cpl"; par = ""; break;
                        // ハードウェアの追加ウィザード
                        case 3: file = "hdwwiz.cpl"; par = ""; break;
                        // インターネットのプロパティ
                        case 4: file = "inetcpl.cpl"; par = ""; break;
                        // 地域と言語のオプション
                        case 5: file = "intl.cpl"; par = ""; break;
                        // ゲームコントローラ
                        case 6: file = "joy.cpl"; par = ""; break;
                        // マウスのプロパティ
                        case 7: file = "main.cpl"; par = ""; break;
                        // サウンドとオーディオデバイスのプロパティ
                        case 8: file = "mmsys.cpl"; par = ""; break;
                        // ネットワーク接続
                        case 9: file = "ncpa.cpl"; par = ""; break;
                        // 電源オプションのプロパティ
                        case 10: file = "powercfg.cpl"; par = ""; break;
                        // システムのプロパティ
                        case 11: file = "sysdm.cpl"; par = ""; break;
                        // 電話とモデムのオプション
                        case 12: file = "telephon.cpl"; par = ""; break;
                        // 日付と時刻のプロパティ
                        case 13: file = "timedate.cpl"; par = ""; break;
                        // キーボードのプロパティ
                        case 14: file = "control.exe"; par = "keyboard"; break;
                        // プリンタとFAX
                        case 15: file = "control.exe"; par = "printers"; break;
                        // フォント
                        case 16: file = "control.exe"; par = "fonts"; break;
                        // 管理ツール
                        case 17: file = "control.exe"; par = "admintools"; break;
                        // フォルダオプション
                        case 18: file = "control.exe"; par = "folders"; break;
                        // タスク
                        case 19: file = "control.exe"; par = "schedtasks"; break;
                    }

                    break;
            }

            // The default display name is the visible text of the selected list item.
            if(name == "") {
                name = listBox1.SelectedItem.ToString();
            }

            // If no item is selected, add the item at the end of listBox
            if(frame2 == -1) {
                // -1 means nothing is selected, so the entry is appended; with 3 entries, frame2
                // becomes 3.
                frame2 = Launch.listBox2.Items.Count;
            }

            // Dlist holds two strings per entry (path, then name), so entry k sits at indexes 2k
            // and 2k+1, while Plist holds one argument per entry; frame2 = 2 puts the path at 4,
            // the name at 5 and the argument at 2.
            Launch.Dlist[frame1].Insert(frame2 * 2, file);
            Launch.Dlist[frame1].Insert(frame2 * 2 + 1, name);
            Launch.Plist[frame1].Insert(frame2, par);

            // FileMax tracks the group's entry count. list2Render(frame1) then rebuilds listBox2,
            // and the new entry is reselected afterwards.
            Launch.FileMax[frame1]++;
            Launch.list2Render(frame1);
            Launch.listBox2.SelectedIndex = frame2;
        }

        protected override void Dispose(bool disposing) {
            // components is disposed only when called with disposing set to true.
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires up the Load, SelectedIndexChanged and Click handlers;
        /// AcceptButton and CancelButton make Enter add the item and Esc close the window.
        /// </summary>
        private void InitializeComponent() {
            this.listBox1 = new ListBox();
            this.comboBox1 = new ComboBox();
            this.button_OK = new Button();
            this.button_Cancel = new Button();
            this.SuspendLayout();
            // 
            // listBox1
            // 
            this.listBox1.FormattingEnabled = true;
            this.listBox1.ItemHeight = 12;
            this.listBox1.Location = new System.Drawing.Point(12, 68);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(212, 160);
            this.listBox1.TabIndex = 1;
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {"特殊フォルダ", "コントロールパネル"});
            this.comboBox1.Location = new System.Drawing.Point(12, 26);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(212, 20);
            this.comboBox1.TabIndex = 0;
            this.comboBox1.SelectedIndexChanged += new EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // button_OK
            // 
            this.button_OK.Location = new System.Drawing.Point(68, 241);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 23);
            this.button_OK.TabIndex = 2;
            this.button_OK.Text = "追加";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new EventHandler(this.button_OK_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(149, 241);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 3;
            this.button_Cancel.Text = "閉じる";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new EventHandler(this.button_Cancel_Click);
            // 
            // CPL
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(238, 276);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.listBox1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CPL";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "特殊アイテム登録";
            this.Load += new EventHandler(this.CPL_Load);
            this.ResumeLayout(false);
        }
    }
}
