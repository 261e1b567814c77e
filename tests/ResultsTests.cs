/*
 * Checks the Results window: the page PopulateWebBrowser loads, hiding through the Close button
 * during a modal ShowDialog, the layout after a resize, and the private text search reached by
 * reflection. NewResults builds each form the way the example does, and All reads the document of
 * the form's single browser control. Each test disposes of its form when its using block ends.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PHPNukeContentEditor;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The Results window, created as the example creates it.
	/// </summary>
	public class ResultsTests
	{
		public ResultsTests()
		{
			// As the README's start commands do: Mono's own font scaling would move Close off the form.
			Environment.SetEnvironmentVariable("MONO_MWF_SCALING", "disable");
		}

		private static frmResults NewResults(string sHTML)
		{
			frmResults frm = new frmResults();
			frm.PopulateWebBrowser(sHTML);
			frm.WindowState = FormWindowState.Normal;
			return frm;
		}

		/// <summary>
		/// Single throws unless the form holds exactly one browser control.
		/// </summary>
		private static object[] All(frmResults frm)
		{
			AxSHDocVw.AxWebBrowser oBrowser = frm.Controls.OfType<AxSHDocVw.AxWebBrowser>().Single();
			return ((MSHTML.HTMLDocumentClass)oBrowser.Document).all.Cast<object>().ToArray();
		}

		[Fact]
		public void PopulateWebBrowserReplacesThePage()
		{
			using (frmResults frm = NewResults("<p>First</p>"))
			{
				frm.Show();
				// The second call must replace "First". Only p and a remain, and the p's text
				// joins its own text with its anchor's: "Second link".
				frm.PopulateWebBrowser("<p>Second <a href=\"#\">link</a></p>");
				object[] aAll = All(frm);
				Assert.Equal(2, aAll.Length);
				Assert.Equal("Second link", ((MSHTML.HTMLParaElementClass)aAll[0]).innerText);
				Assert.Equal("link", ((MSHTML.HTMLAnchorElementClass)aAll[1]).innerText);
			}
		}

		[Fact]
		public void CloseHidesTheDialogAndKeepsItsPage()
		{
			using (frmResults frm = NewResults("<p>Kept</p>"))
			{
				Button cmdHide = (Button)frm.Controls["cmdHide"];
				bool bClosed = false;
				frm.FormClosed += delegate { bClosed = true; };
				// Clicking Close from Shown ends the ShowDialog loop, so the test does not block.
				// The Modal check confines the click to the dialog.
				frm.Shown += delegate
				{
					if (frm.Modal)
						cmdHide.PerformClick();
				};
				frm.ShowDialog();
				// Close only hides the form: FormClosed is never raised and the form is not
				// disposed, so showing it again brings back the same page.
				Assert.False(frm.Visible);
				Assert.False(bClosed);
				Assert.False(frm.IsDisposed);

				frm.Show();
				Assert.True(frm.Visible);
				Assert.Equal("Kept", ((MSHTML.HTMLParaElementClass)All(frm).Single()).innerText);
			}
		}

		[Fact]
		public void ResizeKeepsTheBrowserAndPinsClose()
		{
			using (frmResults frm = NewResults("<p>Sized</p>"))
			{
				frm.Show();
				frm.Size = new Size(700, 500);
				// At 700 by 500, the browser sits at 8,8 and is 676 wide and 434 high, and Close
				// moves to 613,446.
				Assert.Equal(new Rectangle(8, 8, 700 - 24, 500 - 66), frm.Controls.OfType<AxSHDocVw.AxWebBrowser>().Single().Bounds);
				Assert.Equal(new Point(700 - 87, 500 - 54), frm.Controls["cmdHide"].Location);
			}
		}

		[Fact]
		public void SearchSkipsUnlistedElementsAndFindsTheInnermostMatch()
		{
			using (frmResults frm = NewResults("<html><body><textarea>notes</textarea><p>Hello <b>world</b></p></body></html>"))
			{
				MethodInfo oSearch = typeof(frmResults).GetMethod("GetControlByInnerText", BindingFlags.Instance | BindingFlags.NonPublic);
				object oFound = oSearch.Invoke(frm, new object[] { "wor", false, false, "" });
				Assert.Equal("world", ((MSHTML.HTMLPhraseElementClass)oFound).innerText);
				Assert.Null(oSearch.Invoke(frm, new object[] { "absent", false, false, "" }));
			}
		}
	}
}
