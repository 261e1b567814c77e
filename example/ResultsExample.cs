using System.IO;
using System.Windows.Forms;

namespace ResultsExample
{
	/// <summary>
	/// Plays the caller of the Results window: shows the HTML file named on the command line until
	/// the window's Close button hides it.
	/// </summary>
	public class ResultsExample
	{
		[System.STAThread]
		public static void Main(string[] args)
		{
			PHPNukeContentEditor.frmResults frmResults = new PHPNukeContentEditor.frmResults();
			frmResults.PopulateWebBrowser(File.ReadAllText(args[0]));
			// The form starts minimized.
			frmResults.WindowState = FormWindowState.Normal;
			frmResults.ShowDialog();
		}
	}
}
