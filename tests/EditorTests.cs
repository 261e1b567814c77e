/*
 * Drives the editor's main window the way a user would, by setting its txtHTML box, and then
 * checks the page its browser control holds, read through the MSHTML all collection. The window's
 * private GetControlByInnerText search is reached by reflection. Each test shows the form first
 * and disposes of it when its using block ends.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The editor's main window, created as its Main creates it.
	/// </summary>
	public class EditorTests
	{
		[Fact]
		public void TypedHTMLReplacesThePreviewedPage()
		{
			using (Form frm = new PHPNukeContentEditor.frmMain())
			{
				frm.Show();
				TextBox txtHTML = (TextBox)frm.Controls["txtHTML"];
				AxSHDocVw.AxWebBrowser oBrowser = frm.Controls.OfType<AxSHDocVw.AxWebBrowser>().Single();

				txtHTML.Text = "<h1>News</h1><p>Hello <b>world</b></p>";
				// all lists every non-text node in document order, so h1, p and b give three
				// items. Each innerText holds the text of its descendants too, so the p reads
				// "Hello world".
				object[] aAll = ((MSHTML.HTMLDocumentClass)oBrowser.Document).all.Cast<object>().ToArray();
				Assert.Equal(3, aAll.Length);
				Assert.Equal("News", ((MSHTML.HTMLHeaderElementClass)aAll[0]).innerText);
				Assert.Equal("Hello world", ((MSHTML.HTMLParaElementClass)aAll[1]).innerText);
				Assert.Equal("world", ((MSHTML.HTMLPhraseElementClass)aAll[2]).innerText);

				// A single element here shows that new text replaces the previous page instead of
				// being appended to it.
				txtHTML.Text = "<p>Bye</p>";
				aAll = ((MSHTML.HTMLDocumentClass)oBrowser.Document).all.Cast<object>().ToArray();
				Assert.Equal("Bye", ((MSHTML.HTMLParaElementClass)aAll.Single()).innerText);

				txtHTML.Text = "";
				Assert.Empty(((MSHTML.HTMLDocumentClass)oBrowser.Document).all.Cast<object>());
			}
		}

		[Fact]
		public void SearchSkipsUnlistedElementsAndFindsTheInnermostMatch()
		{
			using (Form frm = new PHPNukeContentEditor.frmMain())
			{
				frm.Show();
				frm.Controls["txtHTML"].Text = "<html><body><textarea>notes</textarea><p>Hello <b>world</b></p></body></html>";
				MethodInfo oSearch = typeof(PHPNukeContentEditor.frmMain).GetMethod("GetControlByInnerText", BindingFlags.Instance | BindingFlags.NonPublic);
				// The search for "wor" is expected to return the innermost matching element, the
				// b, rather than the p, body or html that also contain that text.
				object oFound = oSearch.Invoke(frm, new object[] { "wor", false, false, "" });
				Assert.Equal("world", ((MSHTML.HTMLPhraseElementClass)oFound).innerText);
				Assert.Null(oSearch.Invoke(frm, new object[] { "absent", false, false, "" }));
			}
		}
	}
}
