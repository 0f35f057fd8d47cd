/*
 * Stores the main window's position and always-on-top flag, along with a settings section, as XML
 * in Setting.cfg under the form's currentDir. SaveFile copies the window state into the shared
 * SaveList and then serializes it. LoadFile replaces that SaveList with the deserialized one and
 * pushes the window values back onto the form and its Front menu checks. If the file is missing,
 * the SaveList stays as it was created. If the read fails, a warning is shown and the form is left
 * unchanged.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace kurukuru
{
	public class FileIO
	{

		public MForm MForm;
		public Alarm Alarm;
		public Launch Launch;
		public Setting Setting;
		public SaveList file;

		public int Alarm_h;
		public int Alarm_m;
		public int Alarm_s;
		public int Timer_x;
		public int Timer_y;

		public void SaveFile()
		{
			// A minimized form reports off-screen coordinates, so Left and Top are only read in
			// the Normal state; otherwise the form's backup coordinates are saved.
			if (MForm.WindowState == System.Windows.Forms.FormWindowState.Normal) {
				file.MForm_save.MForm_Left = MForm.Left;
				file.MForm_save.MForm_Top = MForm.Top;
			} else {
				file.MForm_save.MForm_Left = MForm.form_Left_bk;
				file.MForm_save.MForm_Top = MForm.form_Top_bk;
			}
			file.MForm_save.MForm_TopMost = MForm.TopMost;

			string filename = MForm.currentDir + "./Setting.cfg";
			XmlSerializer XS = new XmlSerializer(typeof(SaveList));
			// FileMode.Create truncates any existing file, so each save rewrites the whole
			// document.
			FileStream FS = new FileStream(filename, FileMode.Create);

			XS.Serialize(FS, file);
			FS.Close();
		}

		public void LoadFile()
		{
			string filename = MForm.currentDir + "./Setting.cfg";
			System.IO.FileInfo file_info = new System.IO.FileInfo(filename);
			if (file_info.Exists)
			{
				XmlSerializer XS = new XmlSerializer(typeof(SaveList));
                try
                {
					using (FileStream FS = new FileStream(filename, FileMode.Open))
					{
						file = (SaveList)XS.Deserialize(FS);
					}
                }
                catch (Exception e)
                {
					System.Windows.Forms.MessageBox.Show("ファイルを開けませんでした\n" + e.Message,
						"警告",
						System.Windows.Forms.MessageBoxButtons.OK,
						System.Windows.Forms.MessageBoxIcon.Hand);
					return;
				}


				MForm.Left = file.MForm_save.MForm_Left;
				MForm.Top = file.MForm_save.MForm_Top;
				MForm.TopMost = file.MForm_save.MForm_TopMost;
				// Seeds the backup coordinates, so a save made before the form returns to Normal
				// still writes the loaded position.
				MForm.form_Left_bk = MForm.Left;
				MForm.form_Top_bk = MForm.Top;

				// This only sets the checks; a false TopMost leaves both menu items as they are.
				if (MForm.TopMost == true)
				{
					MForm.Menu_Front.Checked = true;
					MForm.ContextMenu_Front.Checked = true;
				}
			}
		}
	}

	public class SaveList
	{
		public MForm_Save MForm_save = new MForm_Save();
		public Setting_Save Setting_save = new Setting_Save();
	}

	public class MForm_Save
	{
		public int MForm_Left;
		public int MForm_Top;
		public bool MForm_TopMost;
	}

	public class Setting_Save
	{
		public string Hot_text;
		public int DirChange;
		public bool check_title;
		public bool check_menu;
		public bool check_status;
		public bool check_Arrow;
		public bool radio_task;
		public string skinname;
		public System.Collections.Generic.List<int> Hotkey = new System.Collections.Generic.List<int>();
	}
}
