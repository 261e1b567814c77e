/*
 * Hosts the ActiveX web browser control in a window, shows an HTML string handed to it, and offers
 * helpers that navigate and wait, or search the loaded page for an element by name, id or inner
 * text. PopulateWebBrowser goes through Navigate, which pumps the message loop until the
 * DocumentComplete handler sets m_bDoneLoading, and only then writes the HTML into the blank page.
 * CommandStateChange events set the toolbar button fields' Enabled flags, and NewWindow2 requests
 * are cancelled. GetControlWait repeats GetControlByInnerText until it finds a match or its
 * deadline passes, pumping events between tries. The Close button hides the form, so the instance
 * and its page stay alive.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PHPNukeContentEditor
{
	/// <summary>
	/// A results window that starts minimized, has no control box and is closed by hiding it, so
	/// callers can keep one instance and repopulate it.
	/// </summary>
	public class frmResults : System.Windows.Forms.Form
	{
		/// <summary>
		/// The hosted browser; every navigation, HTML write, command query and element search goes
		/// through it and its Document.
		/// </summary>
		private AxSHDocVw.AxWebBrowser AxWebBrowser;
		/// <summary>
		/// Toolbar button fields; the CommandStateChange handler sets their Enabled flags from the
		/// browser's back, forward, refresh and print command states.
		/// </summary>
		private System.Windows.Forms.ToolBarButton TbEdit;
		private System.Windows.Forms.ToolBarButton TbSeperator3;
		private System.Windows.Forms.ToolBarButton TbPrint;
		private System.Windows.Forms.ToolBarButton TbMail;
		private System.Windows.Forms.ToolBarButton TbSeperator2;
		private System.Windows.Forms.ToolBarButton TbHistory;
		private System.Windows.Forms.ToolBarButton TbFavorites;
		private System.Windows.Forms.ToolBarButton TbSearch;
		private System.Windows.Forms.ToolBarButton TbSeperator1;
		private System.Windows.Forms.ToolBarButton TbHome;
		private System.Windows.Forms.ToolBarButton TbRefresh;
		private System.Windows.Forms.ToolBarButton TbStop;
		private System.Windows.Forms.ToolBarButton TbForward;
		private System.Windows.Forms.Button cmdHide;
		private System.Windows.Forms.ToolBarButton TbBack;

		/// <summary>
		/// The wait flag shared by Navigate and the DocumentComplete handler. Navigate clears it
		/// before each request and spins until the handler sets it again. It starts true so nothing
		/// waits before the first navigation.
		/// </summary>
		private bool m_bDoneLoading = true;

		public frmResults()
		{
			InitializeComponent();
			AxWebBrowser.BeginInit();
			AxWebBrowser.BeginInit();
			AxWebBrowser.EndInit();
			// Lets the control act as a registered browser window and accept dropped files or
			// links, and keeps script error dialogs enabled because Silent is false.
			AxWebBrowser.RegisterAsBrowser = true;
			AxWebBrowser.RegisterAsDropTarget = true;
			AxWebBrowser.Silent = false;
			object objEmpty = null;
			// Sends the update-commands request with null in and out arguments and no prompt, so
			// the browser reports its command states.
			AxWebBrowser.ExecWB(SHDocVw.OLECMDID.OLECMDID_UPDATECOMMANDS, SHDocVw.OLECMDEXECOPT.OLECMDEXECOPT_DONTPROMPTUSER, ref objEmpty, ref objEmpty);
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// This method is required for Windows Form Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmResults));
			this.AxWebBrowser = new AxSHDocVw.AxWebBrowser();
			this.TbStop = new System.Windows.Forms.ToolBarButton();
			this.TbSeperator3 = new System.Windows.Forms.ToolBarButton();
			this.TbSeperator2 = new System.Windows.Forms.ToolBarButton();
			this.TbSeperator1 = new System.Windows.Forms.ToolBarButton();
			this.TbPrint = new System.Windows.Forms.ToolBarButton();
			this.TbFavorites = new System.Windows.Forms.ToolBarButton();
			this.TbBack = new System.Windows.Forms.ToolBarButton();
			this.TbForward = new System.Windows.Forms.ToolBarButton();
			this.TbHome = new System.Windows.Forms.ToolBarButton();
			this.TbEdit = new System.Windows.Forms.ToolBarButton();
			this.TbHistory = new System.Windows.Forms.ToolBarButton();
			this.TbSearch = new System.Windows.Forms.ToolBarButton();
			this.TbRefresh = new System.Windows.Forms.ToolBarButton();
			this.TbMail = new System.Windows.Forms.ToolBarButton();
			this.cmdHide = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.AxWebBrowser)).BeginInit();
			this.SuspendLayout();
			// 
			// AxWebBrowser
			// 
			this.AxWebBrowser.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.AxWebBrowser.Enabled = true;
			this.AxWebBrowser.Location = new System.Drawing.Point(8, 8);
			this.AxWebBrowser.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("AxWebBrowser.OcxState")));
			this.AxWebBrowser.Size = new System.Drawing.Size(544, 408);
			this.AxWebBrowser.TabIndex = 1;
			this.AxWebBrowser.StatusTextChange += new AxSHDocVw.DWebBrowserEvents2_StatusTextChangeEventHandler(this.AxWebBrowser_StatusTextChange);
			this.AxWebBrowser.CommandStateChange += new AxSHDocVw.DWebBrowserEvents2_CommandStateChangeEventHandler(this.AxWebBrowser_CommandStateChange);
			this.AxWebBrowser.TitleChange += new AxSHDocVw.DWebBrowserEvents2_TitleChangeEventHandler(this.AxWebBrowser_TitleChange);
			this.AxWebBrowser.DocumentComplete += new AxSHDocVw.DWebBrowserEvents2_DocumentCompleteEventHandler(this.AxWebBrowser_DocumentComplete);
			this.AxWebBrowser.NewWindow2 += new AxSHDocVw.DWebBrowserEvents2_NewWindow2EventHandler(this.AxWebBrowser_NewWindow2);
			// 
			// TbStop
			// 
			this.TbStop.ImageIndex = 2;
			this.TbStop.ToolTipText = "Stop";
			// 
			// TbSeperator3
			// 
			this.TbSeperator3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// TbSeperator2
			// 
			this.TbSeperator2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// TbSeperator1
			// 
			this.TbSeperator1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// TbPrint
			// 
			this.TbPrint.ImageIndex = 7;
			this.TbPrint.ToolTipText = "Print";
			// 
			// TbFavorites
			// 
			this.TbFavorites.ImageIndex = 6;
			this.TbFavorites.ToolTipText = "Favourites";
			// 
			// TbBack
			// 
			this.TbBack.Enabled = false;
			this.TbBack.ImageIndex = 0;
			this.TbBack.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			this.TbBack.ToolTipText = "Back";
			// 
			// TbForward
			// 
			this.TbForward.Enabled = false;
			this.TbForward.ImageIndex = 1;
			this.TbForward.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			this.TbForward.ToolTipText = "Forward";
			// 
			// TbHome
			// 
			this.TbHome.ImageIndex = 4;
			this.TbHome.ToolTipText = "Home";
			// 
			// TbEdit
			// 
			this.TbEdit.ImageIndex = 15;
			this.TbEdit.ToolTipText = "Edit";
			// 
			// TbHistory
			// 
			this.TbHistory.ImageIndex = 12;
			this.TbHistory.ToolTipText = "History";
			// 
			// TbSearch
			// 
			this.TbSearch.ImageIndex = 5;
			this.TbSearch.ToolTipText = "Search";
			// 
			// TbRefresh
			// 
			this.TbRefresh.ImageIndex = 3;
			this.TbRefresh.ToolTipText = "Refresh";
			// 
			// TbMail
			// 
			this.TbMail.ImageIndex = 13;
			this.TbMail.ToolTipText = "Mail";
			// 
			// cmdHide
			// 
			this.cmdHide.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.cmdHide.Location = new System.Drawing.Point(480, 424);
			this.cmdHide.Name = "cmdHide";
			this.cmdHide.Size = new System.Drawing.Size(72, 24);
			this.cmdHide.TabIndex = 2;
			this.cmdHide.Text = "&Close";
			this.cmdHide.Click += new System.EventHandler(this.cmdHide_Click);
			// 
			// frmResults
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(560, 453);
			this.ControlBox = false;
			this.Controls.Add(this.cmdHide);
			this.Controls.Add(this.AxWebBrowser);
			this.Name = "frmResults";
			this.Text = "Results";
			this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
			this.Resize += new System.EventHandler(this.frmResults_Resize);
			((System.ComponentModel.ISupportInitialize)(this.AxWebBrowser)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Shows an HTML string. The page is first reset to about:blank, and Navigate does not
		/// return until that page has finished loading, so the Document cast below refers to the
		/// fresh blank document and not the previous page.
		/// </summary>
		public void PopulateWebBrowser(string sHTML)
		{
			MSHTML.HTMLDocumentClass oDoc;
			// The wait cursor covers the blocking navigation; it is reset only on the normal path,
			// so an exception from the cast or write leaves it showing.
			Cursor.Current = Cursors.WaitCursor;
			Navigate("about:blank");
			oDoc = (MSHTML.HTMLDocumentClass) AxWebBrowser.Document;
			// write takes a params-style object array; the whole string goes in as a single
			// element and is parsed into the blank document.
			oDoc.IHTMLDocument2_write(new object[] { sHTML });
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Lays out the browser and Close button by hand, since both are anchored to None. Example:
		/// a form 576 wide and 480 high gives a browser of 552 by 414 at (8, 8), and a button at
		/// left 576-72-15 = 489 and top 480-24-30 = 426.
		/// </summary>
		private void frmResults_Resize(object sender, System.EventArgs e)
		{
			AxWebBrowser.Left = 8;
			AxWebBrowser.Top = 8;
			AxWebBrowser.Width = this.Width - 16 - 8;
			AxWebBrowser.Height = this.Height - 16 - 30 - 20;
			cmdHide.Left = this.Width - cmdHide.Width - 15;
			cmdHide.Top = this.Height - cmdHide.Height - 30;
		}

		/// <summary>
		/// Only hides the form; the instance, its browser and the loaded page remain for the next
		/// PopulateWebBrowser call.
		/// </summary>
		private void cmdHide_Click(object sender, System.EventArgs e)
		{
			this.Visible = false;
		}

		protected void barStatus_DrawItem(System.Object sender, System.Windows.Forms.StatusBarDrawItemEventArgs sbdevent)
		{

		}

		protected void barStatus_PanelClick(object sender, System.Windows.Forms.StatusBarPanelClickEventArgs e)
		{

		}

		protected void AxWebBrowser_WindowSetWidth(object sender, AxSHDocVw.DWebBrowserEvents2_WindowSetWidthEvent e)
		{

		}

		protected void AxWebBrowser_WindowSetTop(object sender, AxSHDocVw.DWebBrowserEvents2_WindowSetTopEvent e)
		{

		}

		protected void AxWebBrowser_WindowSetResizable(object sender, AxSHDocVw.DWebBrowserEvents2_WindowSetResizableEvent e)
		{

		}

		protected void AxWebBrowser_WindowSetLeft(object sender, AxSHDocVw.DWebBrowserEvents2_WindowSetLeftEvent e)
		{

		}

		protected void AxWebBrowser_WindowSetHeight(object sender, AxSHDocVw.DWebBrowserEvents2_WindowSetHeightEvent e)
		{

		}

		protected void AxWebBrowser_WindowClosing(object sender, AxSHDocVw.DWebBrowserEvents2_WindowClosingEvent e)
		{

		}

		/// <summary>
		/// Subscribed in InitializeComponent alongside StatusTextChange, but neither handler reacts
		/// to the event.
		/// </summary>
		protected void AxWebBrowser_TitleChange(object sender, AxSHDocVw.DWebBrowserEvents2_TitleChangeEvent e)
		{

		}

		protected void AxWebBrowser_StatusTextChange(object sender, AxSHDocVw.DWebBrowserEvents2_StatusTextChangeEvent e)
		{

		}

		protected void AxWebBrowser_SetSecureLockIcon(object sender, AxSHDocVw.DWebBrowserEvents2_SetSecureLockIconEvent e)
		{

		}

		protected void AxWebBrowser_PropertyChange(object sender, AxSHDocVw.DWebBrowserEvents2_PropertyChangeEvent e)
		{

		}

		protected void AxWebBrowser_ProgressChange(object sender, AxSHDocVw.DWebBrowserEvents2_ProgressChangeEvent e)
		{

		}

		protected void AxWebBrowser_OnVisible(object sender, AxSHDocVw.DWebBrowserEvents2_OnVisibleEvent e)
		{

		}

		protected void AxWebBrowser_OnToolBar(object sender, AxSHDocVw.DWebBrowserEvents2_OnToolBarEvent e)
		{

		}

		protected void AxWebBrowser_OnTheaterMode(object sender, AxSHDocVw.DWebBrowserEvents2_OnTheaterModeEvent e)
		{

		}

		protected void AxWebBrowser_OnStatusBar(object sender, AxSHDocVw.DWebBrowserEvents2_OnStatusBarEvent e)
		{

		}

		protected void AxWebBrowser_OnQuit(object sender, System.EventArgs e)
		{

		}

		protected void AxWebBrowser_OnMenuBar(object sender, AxSHDocVw.DWebBrowserEvents2_OnMenuBarEvent e)
		{

		}

		protected void AxWebBrowser_OnFullScreen(object sender, AxSHDocVw.DWebBrowserEvents2_OnFullScreenEvent e)
		{

		}

		/// <summary>
		/// Cancelling stops links or scripts on the page from opening a separate browser window;
		/// that navigation is simply dropped.
		/// </summary>
		protected void AxWebBrowser_NewWindow2(object sender, AxSHDocVw.DWebBrowserEvents2_NewWindow2Event e)
		{
			e.cancel = true;
		}

		protected void AxWebBrowser_NavigateComplete2(object sender, AxSHDocVw.DWebBrowserEvents2_NavigateComplete2Event e)
		{
			MSHTML.IHTMLDocument4 oDoc;
			oDoc = (MSHTML.IHTMLDocument4)AxWebBrowser.Document;
		}

		protected void AxWebBrowser_FileDownload(object sender, AxSHDocVw.DWebBrowserEvents2_FileDownloadEvent e)
		{

		}

		protected void AxWebBrowser_DownloadComplete(object sender, System.EventArgs e)
		{

		}

		protected void AxWebBrowser_DownloadBegin(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// Releases the wait loop in Navigate. The browser raises this event for each frame as well
		/// as for the top-level page, so the first one to arrive ends the wait.
		/// </summary>
		protected void AxWebBrowser_DocumentComplete(object sender, AxSHDocVw.DWebBrowserEvents2_DocumentCompleteEvent e)
		{
			m_bDoneLoading = true;
		}

		protected void AxWebBrowser_CommandStateChange(object sender, AxSHDocVw.DWebBrowserEvents2_CommandStateChangeEvent e)
		{
			// Back and forward carry their enable state in the event. Every other command change
			// is read back from the browser in the update-commands case.
			switch ((SHDocVw.CommandStateChangeConstants)e.command)
			{
				case SHDocVw.CommandStateChangeConstants.CSC_NAVIGATEBACK:
					TbBack.Enabled = e.enable;
					break;
				case SHDocVw.CommandStateChangeConstants.CSC_NAVIGATEFORWARD:
					TbForward.Enabled = e.enable;
					break;
				case SHDocVw.CommandStateChangeConstants.CSC_UPDATECOMMANDS:
					int nExpected;
					// OLECMDF_SUPPORTED is 1 and OLECMDF_ENABLED is 2, so a command counts as
					// available only when its status equals exactly 3. A status carrying any other
					// bit as well, such as latched (4), compares unequal and disables the button.
					nExpected = Convert.ToInt32(SHDocVw.OLECMDF.OLECMDF_ENABLED) + Convert.ToInt32(SHDocVw.OLECMDF.OLECMDF_SUPPORTED);
					bool bRefreshEnabled = nExpected.Equals((int)AxWebBrowser.QueryStatusWB(SHDocVw.OLECMDID.OLECMDID_REFRESH));
					// Mail and Edit follow the refresh status, so they are available exactly when
					// the current page can be refreshed.
					TbRefresh.Enabled = bRefreshEnabled;
					TbMail.Enabled = bRefreshEnabled;
					TbEdit.Enabled = bRefreshEnabled;
					// Stop reflects whether the browser is busy at the moment this event arrives,
					// not as loading continues.
					TbStop.Enabled = AxWebBrowser.Busy;
					TbPrint.Enabled = nExpected.Equals((int)AxWebBrowser.QueryStatusWB(SHDocVw.OLECMDID.OLECMDID_PRINT));
					break;
			}
		}

		protected void AxWebBrowser_ClientToHostWindow(object sender, AxSHDocVw.DWebBrowserEvents2_ClientToHostWindowEvent e)
		{

		}

		protected void AxWebBrowser_BeforeNavigate2(object sender, AxSHDocVw.DWebBrowserEvents2_BeforeNavigate2Event e)
		{

		}

		/// <summary>
		/// Passes the number as the zoom command's input with no range check; the browser's
		/// text-size levels run from 0 (smallest) to 4 (largest).
		/// </summary>
		private void SetFontSize(int nNewSize)
		{
			object dummy = null;
			object nNewSizeObj = nNewSize;
			AxWebBrowser.ExecWB(SHDocVw.OLECMDID.OLECMDID_ZOOM, SHDocVw.OLECMDEXECOPT.OLECMDEXECOPT_DONTPROMPTUSER, ref nNewSizeObj, ref dummy);
		}
		
		/// <summary>
		/// Convenience overload that leaves table cells out of the text search.
		/// </summary>
		private object GetControlWait(string sInnerText, double nNumMinutesToWait, bool bExactMatchRequired, string sLimitToClass)
		{
			return GetControlWait(sInnerText, nNumMinutesToWait, false, bExactMatchRequired, sLimitToClass);
		}

		/// <summary>
		/// Polls the page until a match appears or the deadline passes, returning the element or
		/// null. The deadline is start time plus nNumMinutesToWait, so 0.5 waits about 30 seconds.
		/// Zero or a negative value fails the loop test at once and returns null without searching.
		/// </summary>
		private object GetControlWait(string sInnerText, double nNumMinutesToWait, bool bCheckTableCells, bool bExactMatchRequired, string sLimitToClass)
		{
			DateTime dteEnd;
			DateTime dteStart;
			int k;
			object oControl;
			dteStart = DateTime.Now;
			oControl = null;
			dteEnd = dteStart.AddMinutes(nNumMinutesToWait);
			while (oControl == null && dteEnd > DateTime.Now)
			{
				oControl = GetControlByInnerText(sInnerText, bCheckTableCells, bExactMatchRequired, sLimitToClass);
				// Gives the browser up to 50 rounds of message processing between searches so a
				// page still loading can progress. After a successful search it pumps once and
				// stops, and the while test then ends the loop.
				for (k = 0; k < 50; k++)
				{
					Application.DoEvents();
					if (oControl != null) break;
				}
			}
			return oControl;
		}

		/// <summary>
		/// Looks up an element by name or id first. Failing that, it walks every element in
		/// document order and returns the first one whose inner text matches, or the innermost
		/// match inside it. Returns null if nothing matches.
		/// </summary>
		private object GetControlByInnerText(string sInnerText, bool bCheckTableCells, bool bExactMatchRequired, string sLimitToClass)
		{
			object oControl;
			string sType;
			string sGotInnerText;
			MSHTML.HTMLDocumentClass oDoc;
			MSHTML.HTMLCommentElementClass oComment;
			MSHTML.HTMLHtmlElementClass oHTML;
			MSHTML.HTMLHeadElementClass oHead;
			MSHTML.HTMLTitleElementClass oTitle;
			MSHTML.HTMLStyleElementClass oStyle;
			MSHTML.HTMLLinkElementClass oLink;
			MSHTML.HTMLParaElementClass oP;
			MSHTML.HTMLSpanElementClass oSpan;
			MSHTML.HTMLDivElementClass oDiv;
			MSHTML.HTMLScriptElementClass oScript;
			MSHTML.HTMLBodyClass oBody;
			MSHTML.HTMLImgClass oImg;
			MSHTML.HTMLInputElementClass oInput;
			MSHTML.HTMLFormElementClass oForm;
			MSHTML.HTMLTableClass oTable;
			MSHTML.HTMLTableSectionClass oTableSection;
			MSHTML.HTMLLabelElementClass oLabel;
			MSHTML.HTMLMetaElementClass oMeta;
			MSHTML.HTMLHeaderElementClass oHeader;
			MSHTML.HTMLTableRowClass oTableRow;
			MSHTML.HTMLBRElementClass oBR;
			MSHTML.HTMLLIElementClass oLI;
			MSHTML.HTMLUListElementClass oUL;
			MSHTML.HTMLNoShowElementClass oNoShow;
			MSHTML.HTMLPhraseElementClass oPhrase;
			MSHTML.HTMLAnchorElementClass oAnchor;
			MSHTML.HTMLButtonElementClass oButton;
			MSHTML.HTMLBaseElementClass oBase;
			MSHTML.HTMLFieldSetElementClass oFieldSet;
			MSHTML.HTMLFontElementClass oFont;
			MSHTML.HTMLUnknownElementClass oUnknown;
			MSHTML.HTMLObjectElementClass oObject;
			MSHTML.HTMLHRElementClass oHR;
			MSHTML.HTMLIFrameClass oIFrame;
			MSHTML.HTMLMapElementClass oMap;
			MSHTML.HTMLAreaElementClass oArea;
			MSHTML.HTMLLegendElementClass oLegend;
			MSHTML.HTMLTableCaptionClass oTableCaption;
			MSHTML.HTMLBlockElementClass oBlock;
			MSHTML.HTMLSelectElementClass oSelect;
			MSHTML.HTMLOptionElementClass oOption;
			// First look for element/button by name
			oDoc = (MSHTML.HTMLDocumentClass) AxWebBrowser.Document;
			// Asks the all collection for the first element whose name or id equals the search
			// string, so an element named like the text wins over any text match.
			oControl = oDoc.all.item(sInnerText, 0);
			// Try matching an element by type and innerText
			if (oControl == null)
			{
				// Runs only when no name or id matched and walks every element of the document in
				// source order, outer elements before the ones nested in them.
				foreach (object o in oDoc.all)
				{
					// The element's runtime class name, upper-cased to match the case labels. Each
					// case casts to its concrete class only to read innerText.
					sType = o.GetType().ToString().ToUpper();
					switch (sType)
					{
						case "MSHTML.HTMLCOMMENTELEMENTCLASS":
							oComment = (MSHTML.HTMLCommentElementClass) o;
							sGotInnerText = oComment.innerText;
							break;
						case "MSHTML.HTMLHTMLELEMENTCLASS":
							oHTML = (MSHTML.HTMLHtmlElementClass) o;
							sGotInnerText = oHTML.innerText;
							break;
						case "MSHTML.HTMLHEADELEMENTCLASS":
							oHead = (MSHTML.HTMLHeadElementClass) o;
							sGotInnerText = oHead.innerText;
							break;
						case "MSHTML.HTMLTITLEELEMENTCLASS":
							oTitle = (MSHTML.HTMLTitleElementClass) o;
							sGotInnerText = oTitle.innerText;
							break;
						case "MSHTML.HTMLSTYLEELEMENTCLASS":
							oStyle = (MSHTML.HTMLStyleElementClass) o;
							sGotInnerText = oStyle.innerText;
							break;
						case "MSHTML.HTMLLINKELEMENTCLASS":
							oLink = (MSHTML.HTMLLinkElementClass) o;
							sGotInnerText = oLink.innerText;
							break;
						case "MSHTML.HTMLPARAELEMENTCLASS":
							oP = (MSHTML.HTMLParaElementClass) o;
							sGotInnerText = oP.innerText;
							break;
						case "MSHTML.HTMLSPANELEMENTCLASS":
							oSpan = (MSHTML.HTMLSpanElementClass) o;
							sGotInnerText = oSpan.innerText;
							break;
						case "MSHTML.HTMLDIVELEMENTCLASS":
							oDiv = (MSHTML.HTMLDivElementClass) o;
							sGotInnerText = oDiv.innerText;
							break;
						case "MSHTML.HTMLSCRIPTELEMENTCLASS":
							oScript = (MSHTML.HTMLScriptElementClass) o;
							sGotInnerText = oScript.innerText;
							break;
						case "MSHTML.HTMLBODYCLASS":
							oBody = (MSHTML.HTMLBodyClass) o;
							sGotInnerText = oBody.innerText;
							break;
						case "MSHTML.HTMLIMGCLASS":
							oImg = (MSHTML.HTMLImgClass) o;
							sGotInnerText = oImg.innerText;
							break;
						case "MSHTML.HTMLMETAELEMENTCLASS":
							oMeta = (MSHTML.HTMLMetaElementClass) o;
							sGotInnerText = oMeta.innerText;
							break;
						case "MSHTML.HTMLHEADERELEMENTCLASS":
							oHeader = (MSHTML.HTMLHeaderElementClass) o;
							sGotInnerText = oHeader.innerText;
							break;
						case "MSHTML.HTMLINPUTELEMENTCLASS":
							oInput = (MSHTML.HTMLInputElementClass) o;
							sGotInnerText = oInput.innerText;
							break;
						case "MSHTML.HTMLFORMELEMENTCLASS":
							oForm = (MSHTML.HTMLFormElementClass) o;
							sGotInnerText = oForm.innerText;
							break;
						case "MSHTML.HTMLTABLECLASS":
							oTable = (MSHTML.HTMLTableClass) o;
							sGotInnerText = oTable.innerText;
							break;
						case "MSHTML.HTMLTABLESECTIONCLASS":
							oTableSection = (MSHTML.HTMLTableSectionClass) o;
							sGotInnerText = oTableSection.innerText;
							break;
						case "MSHTML.HTMLLABELELEMENTCLASS":
							oLabel = (MSHTML.HTMLLabelElementClass) o;
							sGotInnerText = oLabel.innerText;
							break;
						// With bCheckTableCells false a cell yields an empty string rather than
						// being skipped, so it still reaches the match test; it can then match
						// only an empty search string or, without exact matching, any search
						// string at all.
						case "MSHTML.HTMLTABLECELLCLASS":
							if (bCheckTableCells == true) 
								sGotInnerText = ((MSHTML.HTMLTableCellClass)o).innerText;
							else
								sGotInnerText = "";
							break; 
						case "MSHTML.HTMLTABLEROWCLASS":
							oTableRow = (MSHTML.HTMLTableRowClass) o;
							sGotInnerText = oTableRow.innerText;
							break;
						case "MSHTML.HTMLBRELEMENTCLASS":
							oBR = (MSHTML.HTMLBRElementClass) o;
							sGotInnerText = oBR.innerText;
							break;
						case "MSHTML.HTMLLIELEMENTCLASS":
							oLI = (MSHTML.HTMLLIElementClass) o;
							sGotInnerText = oLI.innerText;
							break;
						case "MSHTML.HTMLULISTELEMENTCLASS":
							oUL = (MSHTML.HTMLUListElementClass) o;
							sGotInnerText = oUL.innerText;
							break;
						case "MSHTML.HTMLNOSHOWELEMENTCLASS":
							oNoShow = (MSHTML.HTMLNoShowElementClass) o;
							sGotInnerText = oNoShow.innerText;
							break;
						case "MSHTML.HTMLPHRASEELEMENTCLASS":
							oPhrase = (MSHTML.HTMLPhraseElementClass) o;
							sGotInnerText = oPhrase.innerText;
							break;
						case "MSHTML.HTMLANCHORELEMENTCLASS":
							oAnchor = (MSHTML.HTMLAnchorElementClass) o;
							sGotInnerText = oAnchor.innerText;
							break;
						case "MSHTML.HTMLBUTTONELEMENTCLASS":
							oButton = (MSHTML.HTMLButtonElementClass) o;
							sGotInnerText = oButton.innerText;
							break;
						case "MSHTML.HTMLBASEELEMENTCLASS":
							oBase = (MSHTML.HTMLBaseElementClass) o;
							sGotInnerText = oBase.innerText;
							break;
						case "MSHTML.HTMLFIELDSETELEMENTCLASS":
							oFieldSet = (MSHTML.HTMLFieldSetElementClass) o;
							sGotInnerText = oFieldSet.innerText;
							break;
						case "MSHTML.HTMLFONTELEMENTCLASS":
							oFont = (MSHTML.HTMLFontElementClass) o;
							sGotInnerText = oFont.innerText;
							break;
						case "MSHTML.HTMLUNKNOWNELEMENTCLASS":
							oUnknown = (MSHTML.HTMLUnknownElementClass) o;
							sGotInnerText = oUnknown.innerText;
							break;
						case "MSHTML.HTMLOBJECTELEMENTCLASS":
							oObject = (MSHTML.HTMLObjectElementClass) o;
							sGotInnerText = oObject.innerText;
							break;
						case "MSHTML.HTMLHRELEMENTCLASS":
							oHR = (MSHTML.HTMLHRElementClass) o;
							sGotInnerText = oHR.innerText;
							break;
						case "MSHTML.HTMLIFRAMECLASS":
							oIFrame = (MSHTML.HTMLIFrameClass) o;
							sGotInnerText = oIFrame.innerText;
							break;
						case "MSHTML.HTMLMAPELEMENTCLASS":
							oMap = (MSHTML.HTMLMapElementClass) o;
							sGotInnerText = oMap.innerText;
							break;
						case "MSHTML.HTMLAREAELEMENTCLASS":
							oArea = (MSHTML.HTMLAreaElementClass) o;
							sGotInnerText = oArea.innerText;
							break;
						case "MSHTML.HTMLLEGENDELEMENTCLASS":
							oLegend = (MSHTML.HTMLLegendElementClass) o;
							sGotInnerText = oLegend.innerText;
							break;
						case "MSHTML.HTMLTABLECAPTIONCLASS":
							oTableCaption = (MSHTML.HTMLTableCaptionClass) o;
							sGotInnerText = oTableCaption.innerText;
							break;
						case "MSHTML.HTMLBLOCKELEMENTCLASS":
							oBlock = (MSHTML.HTMLBlockElementClass) o;
							sGotInnerText = oBlock.innerText;
							break;
						case "MSHTML.HTMLSELECTELEMENTCLASS":
							oSelect = (MSHTML.HTMLSelectElementClass) o;
							sGotInnerText = oSelect.innerText;
							break;
						case "MSHTML.HTMLOPTIONELEMENTCLASS":
							oOption = (MSHTML.HTMLOptionElementClass) o;
							sGotInnerText = oOption.innerText;
							break;
						default:
							// Any element type not listed above is skipped, and the search goes on
							// with the next element.
							continue;
					}
					// Check type -- Limit seach to specified type
					if ((sLimitToClass == "") || (sLimitToClass.ToUpper() == sType)) 
					{
						// Get innerText and see if we found our match
						if ((sInnerText == sGotInnerText) || (sGotInnerText != null && ((sGotInnerText.IndexOf(sInnerText) != -1 && !bExactMatchRequired) || sInnerText == sGotInnerText)))
						{
							// Exact equality always matches. Substring containment matches only
							// when bExactMatchRequired is false. An element whose text is null can
							// match only a null search string. The sLimitToClass filter is
							// compared against the upper-cased type name, so
							// "mshtml.HTMLSpanElementClass" limits the search to spans. Containers
							// come before their contents, so a later match inside the one found
							// replaces it, and the first match outside it ends the search.
							if (oControl != null && !((MSHTML.IHTMLElement)oControl).contains((MSHTML.IHTMLElement)o))
								break;
							// Keeps the most recent match so far: either the first one or a later
							// match nested inside it.
							oControl = o;
						}
					}
				}
			}
			// Null when neither the name or id lookup nor the text scan found anything.
			return oControl;
		}

		/// <summary>
		/// Convenience overload that always waits for the page to finish loading.
		/// </summary>
		private void Navigate(string sURL)
		{
			Navigate(sURL, true);
		}

		/// <summary>
		/// Starts a navigation and, when bWaitTillAppChanges is true, blocks while still pumping
		/// window messages until DocumentComplete sets the flag. There is no time limit, so the
		/// call returns only after that event runs. With false it returns at once and the flag
		/// stays cleared until the page completes.
		/// </summary>
		private void Navigate(string sURL, bool bWaitTillAppChanges)
		{
			object empty;
			// Cleared before the request so the wait below cannot be ended by a completion flag
			// left over from an earlier page.
			m_bDoneLoading = false;
			empty = null;
			// The same null object fills the flags, target frame, post data and headers arguments,
			// so this is a plain GET into the hosted control itself.
			AxWebBrowser.Navigate(sURL, ref empty, ref empty, ref empty, ref empty);
			// Wait for page load to finish if should wait
			while (m_bDoneLoading == false && bWaitTillAppChanges != false)
			{
				// Allow windows event stack to continue processing
				Application.DoEvents();
			}
		}
	}
}
