using System;
using System.Windows.Forms;

namespace LARSII
{
	/// <summary>
	/// The program's start.
	/// </summary>
	internal static class Program
	{
		[STAThread]
		private static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			// The data folder (C:\LARS_II, under Mono LARS_II in the home folder) holds the logs and reports.
			System.IO.Directory.CreateDirectory(PRIRONOR.Lars.Core.LarsApplication.DataFolderRoot);
			PRIRONOR.Lars.Core.LarsApplication.Instance.Initialize();
			// The culture the program started in: the certificates write their dates in it.
			PRIRONOR.Lars.Core.LarsApplication.SavedCultureInfo = Application.CurrentCulture;
			Application.Run(new MainForm());
		}
	}
}
