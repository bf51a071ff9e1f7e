/*
 * Shows the main window, runs five menu handlers by name with no message box shown, then checks
 * that the connection is open and that five MDI children are open; the closing prompt is answered
 * No.
 */
using System.Windows.Forms;
using SolvoRio.SyriTia.Operations;
using Xunit;

namespace Operations.Tests
{
	public class StartTests
	{
		[Fact]
		public void MainWindowConnectsAndOpensEachScreen()
		{
			MainForm main = new MainForm();
			Assert.Empty(Desk.Closing(delegate
			{
				main.Show();
				Desk.Pump();
				foreach (string entry in new string[] { "mnuShifting_Click", "mnuMisc_Click", "mnuStuffNew_Click", "mnuUnstuffNew_Click", "mnuChgStatusNew_Click" })
				{
					Desk.Call(main, entry, main, System.EventArgs.Empty);
					Desk.Pump();
				}
			}));
			Assert.Equal(System.Data.ConnectionState.Open, main.sql.GetConnection.State);
			Assert.Equal(5, main.MdiChildren.Length);
			Desk.Answering(DialogResult.No, delegate { main.Close(); });
		}
	}
}
