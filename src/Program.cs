/*
 * Entry point that sets up visual styles and runs the Main form.
 */
using System;
using System.Windows.Forms;

namespace RSSReader
{
	static class Program
	{
		/// <summary>
		/// 应用程序的主入口点。
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			// This must run before any window is created, or WinForms throws.
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new Main());
		}
	}
}
