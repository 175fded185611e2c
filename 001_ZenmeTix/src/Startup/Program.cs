using System;
using System.Windows.Forms;
using CalvaNex;

namespace Startup
{
	internal static class Program
	{
		[STAThread]
		private static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			// The program exits when Form1 closes, which timer1_Tick does.
			Application.Run(new Form1());
		}
	}
}
