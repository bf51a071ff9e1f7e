using System;
using System.Windows.Forms;

namespace SolvoRio.SyriTia.Operations
{
	/// <summary>
	/// Starts the operations desk: one main window that holds every screen.
	/// </summary>
	public class Program
	{
		[STAThread]
		public static void Main()
		{
			Application.EnableVisualStyles();
			Application.Run(new MainForm());
		}
	}
}
