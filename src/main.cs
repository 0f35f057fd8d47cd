/*
 * Creates the forms and helpers once, wires their cross-references by hand, and runs the main
 * form's message loop. Afterwards it disposes the owned forms and the main form. FileIO receives
 * the single SaveList.
 */
using System;

namespace kurukuru
{
	public class main
	{
		[STAThread]
		static void Main()
		{
			MForm MF = new MForm();
			FileIO FI = new FileIO();
			Setting SD = new Setting();
			Launch LC = new Launch();
			ItemEdit IE = new ItemEdit();
			Alarm AL = new Alarm();
			CPL CP = new CPL();
			version VE = new version();
			SaveList SL = new SaveList();

			// Owned forms minimize and close together with MF and stay above it.
			MF.AddOwnedForm(LC);
			MF.AddOwnedForm(IE);
			MF.AddOwnedForm(AL);
			MF.AddOwnedForm(SD);
			MF.AddOwnedForm(VE);

			System.Windows.Forms.Application.EnableVisualStyles();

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
			// Blocks until MF closes; every reference is assigned before the loop starts.
			System.Windows.Forms.Application.Run(MF);
			AL.Dispose();
			LC.Dispose();
			VE.Dispose();
			SD.Dispose();
			IE.Dispose();
			MF.Dispose();
		}
	}
}
