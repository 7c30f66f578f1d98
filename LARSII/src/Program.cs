using System;
using System.Windows.Forms;

namespace LARSII
{
	/// <summary>
	/// The program's start.
	/// </summary>
	public static class Program
	{
		[STAThread]
		private static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Start();
			Application.Run(new MainForm());
		}

		/// <summary>
		/// What the start does before the main window is built.
		/// </summary>
		public static void Start()
		{
			// The data folder (C:\LARS_II, under Mono LARS_II in the home folder) holds the logs and reports; its Data
			// folder the weight sets and the USP41 linearity points, Data\General the test parameters.
			System.IO.Directory.CreateDirectory(System.IO.Path.Combine(PRIRONOR.Lars.Core.LarsApplication.DataFolderRoot, "Data", "General"));
			PRIRONOR.Lars.Core.LarsApplication.Instance.Initialize();
			// The culture the program started in: the certificates write their dates in it.
			PRIRONOR.Lars.Core.LarsApplication.SavedCultureInfo = Application.CurrentCulture;
		}
	}
}
