/*
 * Checks how the CPL dialog adds special items to the launcher frame selected in Launch. Control
 * reads CPL's private controls by field name through reflection, so renaming those fields breaks
 * these tests. Add picks a category and an entry, then presses OK. After each add, the test checks
 * listBox2, its selection, FileMax and the paired Dlist and Plist entries.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace kurukuru.Tests
{
	public class CPLTests
	{
		private static T Control<T>(CPL cpl, string name)
		{
			// GetField returns null for an unknown name, so a wrong name ends in a
			// NullReferenceException here.
			return (T)typeof(CPL).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(cpl);
		}

		//特殊アイテム登録の一覧から選んで追加を押す
		private static void Add(Wired w, int kind, int item)
		{
			Control<ComboBox>(w.CP, "comboBox1").SelectedIndex = kind;
			Control<ListBox>(w.CP, "listBox1").SelectedIndex = item;
			Control<Button>(w.CP, "button_OK").PerformClick();
		}

		[Fact]
		public void AddPutsItemsWhereTheyBelongInTheChosenFrame()
		{
			using (Wired w = new Wired())
			{
				w.LC.Show();
				w.CP.Show();
				// Frame 2 (index 1) is chosen so that the untouched frame 1 can be checked as
				// still empty at the end.
				w.LC.listBox1.SelectedIndex = 1;

				// 選択なし: 末尾に追加して選択する
				Add(w, 0, 0);
				string folder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
				Assert.Equal(new object[] { "ApplicationData" }, w.LC.listBox2.Items.Cast<object>());
				Assert.Equal(0, w.LC.listBox2.SelectedIndex);
				// Dlist gets file then name for the item, and Plist gets one parameter per item,
				// here an empty one.
				Assert.Equal(new[] { folder, "ApplicationData" }, w.LC.Dlist[1]);
				Assert.Equal(new[] { "" }, w.LC.Plist[1]);

				// 選択あり: 選択中のアイテムの前に追加する
				Add(w, 1, 14);
				Assert.Equal(new object[] { "キーボードのプロパティ", "ApplicationData" }, w.LC.listBox2.Items.Cast<object>());
				Assert.Equal(new[] { "control.exe", "キーボードのプロパティ", folder, "ApplicationData" }, w.LC.Dlist[1]);
				Assert.Equal(new[] { "keyboard", "" }, w.LC.Plist[1]);

				// With nothing selected, the item goes to the end at index 2 and becomes selected;
				// FileMax becomes 3.
				w.LC.listBox2.ClearSelected();
				Add(w, 1, 15);
				Assert.Equal("プリンタとFAX", w.LC.listBox2.Items[2]);
				Assert.Equal(2, w.LC.listBox2.SelectedIndex);
				Assert.Equal(3, w.LC.FileMax[1]);

				// ほかのフレームは空のまま
				w.LC.listBox1.SelectedIndex = 0;
				Assert.Empty(w.LC.listBox2.Items);
				Assert.Equal(0, w.LC.FileMax[0]);
			}
		}
	}
}
