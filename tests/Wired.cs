/*
 * Builds each form plus FileIO and SaveList and links them through their public reference fields,
 * so a test gets forms that can call one another. MF owns LC, IE, AL, SD and VE, while CP is
 * linked only to LC. Dispose disposes the forms with MF last.
 */
using System;

namespace kurukuru.Tests
{
	/// <summary>
	/// main.cs と同じように結ばれたフォーム一式
	/// </summary>
	public class Wired : IDisposable
	{
		public MForm MF = new MForm();
		public FileIO FI = new FileIO();
		public Setting SD = new Setting();
		public Launch LC = new Launch();
		public ItemEdit IE = new ItemEdit();
		public Alarm AL = new Alarm();
		public CPL CP = new CPL();
		public version VE = new version();
		public SaveList SL = new SaveList();

		public Wired()
		{
			// Owned forms are minimized and closed along with MF.
			MF.AddOwnedForm(LC);
			MF.AddOwnedForm(IE);
			MF.AddOwnedForm(AL);
			MF.AddOwnedForm(SD);
			MF.AddOwnedForm(VE);
			MF.Alarm = AL;
			MF.FileIO = FI;
			MF.Launch = LC;
			MF.ItemEd = IE;
			MF.version = VE;
			MF.Setting = SD;
			AL.MForm = MF;
			AL.FileIO = FI;
			SD.MForm = MF;
			SD.FileIO = FI;
			LC.MForm = MF;
			LC.FileIO = FI;
			LC.Setting = SD;
			LC.ItemEd = IE;
			LC.Cpl = CP;
			IE.Launch = LC;
			IE.MForm = MF;
			CP.Launch = LC;
			FI.MForm = MF;
			FI.Alarm = AL;
			FI.Launch = LC;
			FI.Setting = SD;
			FI.file = SL;
			VE.MForm = MF;
		}

		public void Dispose()
		{
			AL.Dispose();
			LC.Dispose();
			CP.Dispose();
			VE.Dispose();
			SD.Dispose();
			IE.Dispose();
			// MF goes last, after the forms it owns.
			MF.Dispose();
		}
	}
}
