/*
 * Checks ValriTra's main window. A bottom-docked panel holds rtbOutput, splitter1 and rtbInput
 * side by side, and moving the splitter resizes the output while the input keeps filling the rest.
 * The assembly attribute turns off xUnit's parallel test runs, so these forms are never built at
 * the same time.
 */
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>
	/// ValriTra's window, created as its Main creates it.
	/// </summary>
	public class ValriTraTests
	{
		[Fact]
		public void SplitterResizesOutputAndInputTakesTheRest()
		{
			using (Form frm = new ValriTra.frmMain())
			{
				frm.Show();
				RichTextBox rtbOutput = (RichTextBox)frm.Controls.Find("rtbOutput", true)[0];
				RichTextBox rtbInput = (RichTextBox)frm.Controls.Find("rtbInput", true)[0];
				Splitter splitter1 = (Splitter)frm.Controls.Find("splitter1", true)[0];
				Panel panel1 = (Panel)frm.Controls.Find("panel1", true)[0];

				Assert.Equal(DockStyle.Bottom, panel1.Dock);
				Assert.Equal(rtbOutput.Right, splitter1.Left);
				Assert.Equal(splitter1.Right, rtbInput.Left);
				Assert.Equal(rtbInput.Parent.ClientSize.Width, rtbInput.Right);

				// With SplitPosition at 240, the output becomes 240 wide, and the input starts at
				// the splitter's right edge and still reaches the panel's right edge.
				splitter1.SplitPosition = 240;
				Assert.Equal(240, rtbOutput.Width);
				Assert.Equal(splitter1.Right, rtbInput.Left);
				Assert.Equal(rtbInput.Parent.ClientSize.Width, rtbInput.Right);

				// Text appended to each box stays in that box.
				rtbOutput.AppendText("out");
				rtbInput.AppendText("in");
				Assert.Equal("out", rtbOutput.Text);
				Assert.Equal("in", rtbInput.Text);
			}
		}
	}
}
