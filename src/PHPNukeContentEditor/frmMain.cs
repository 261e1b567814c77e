/*
 * Shows HTML typed into a text box as a rendered page in a hosted WebBrowser ActiveX control
 * beside it. Each edit navigates the browser to a blank page, waits by pumping the message loop
 * until the DocumentComplete handler sets m_bDoneLoading, and then writes the whole text into the
 * new document. That flag is the shared state: Navigate clears it, DocumentComplete sets it, and
 * the text change handler ignores edits while it is false. Toolbar button states follow the
 * browser's CommandStateChange notifications, and requests for new windows are refused. Helper
 * methods search the loaded page for an element by its text, polling until a deadline.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MSHTML;

namespace PHPNukeContentEditor  
{
	/// <summary>
	/// Summary description for frmMain.
	/// </summary>
	public class frmMain : System.Windows.Forms.Form
	{
		protected void barStatus_DrawItem(object sender, StatusBarDrawItemEventArgs sbdevent)
		{
		}

		protected void barStatus_PanelClick(object sender, StatusBarPanelClickEventArgs e)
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

		protected void AxWebBrowser_NewWindow2(object sender, AxSHDocVw.DWebBrowserEvents2_NewWindow2Event e)
        {
            // Setting cancel refuses every request from the page to open a new browser window.
            e.cancel=true;
        }

		protected void AxWebBrowser_NavigateComplete2(object sender, AxSHDocVw.DWebBrowserEvents2_NavigateComplete2Event e)
		{
			MSHTML.IHTMLDocument4 doc = (MSHTML.IHTMLDocument4) AxWebBrowser.Document;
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

		protected void AxWebBrowser_DocumentComplete(object sender, AxSHDocVw.DWebBrowserEvents2_DocumentCompleteEvent e)
		{
			// This ends the wait loop in Navigate and lets txtHTML_TextChanged act on edits again.
			m_bDoneLoading = true;
		}

		/// <summary>
		/// True when no navigation is pending. It starts true so the first edit is rendered.
		/// Navigate sets it false and DocumentComplete sets it back, and both Navigate's wait loop
		/// and txtHTML_TextChanged read it.
		/// </summary>
		private bool m_bDoneLoading = true;

		protected void AxWebBrowser_CommandStateChange(object sender, AxSHDocVw.DWebBrowserEvents2_CommandStateChangeEvent e)
		{
			// Back and Forward are enabled or disabled directly from the flag the browser reports
			// for history in that direction.
			if (e.command.Equals((int)SHDocVw.CommandStateChangeConstants.CSC_NAVIGATEBACK))
				this.TbBack.Enabled = e.enable;
        
			if (e.command.Equals((int)SHDocVw.CommandStateChangeConstants.CSC_NAVIGATEFORWARD))
				this.TbForward.Enabled = e.enable;
        
			if (e.command.Equals((int)SHDocVw.CommandStateChangeConstants.CSC_UPDATECOMMANDS))
			{
				// The expected status is the two flags combined: SUPPORTED (1) plus ENABLED (2),
				// giving 3.
				int nCommandEnableValue = 
					Convert.ToInt32(SHDocVw.OLECMDF.OLECMDF_SUPPORTED)+
					Convert.ToInt32(SHDocVw.OLECMDF.OLECMDF_ENABLED);
				// Equality rather than a bit test means a command counts as available only when
				// its status is exactly 3. A status of 1 (supported but disabled), or one carrying
				// an extra flag such as 7, leaves the buttons disabled.
				bool bEnabled = (nCommandEnableValue.Equals(
					(int)AxWebBrowser.QueryStatusWB(
						SHDocVw.OLECMDID.OLECMDID_REFRESH)));
				// Refresh, Mail and Edit all follow the refresh command's status.
				this.TbRefresh.Enabled = bEnabled;
				this.TbMail.Enabled = bEnabled;
				this.TbEdit.Enabled = bEnabled;

				// Stop is enabled only while the browser reports a navigation or download in
				// progress.
				this.TbStop.Enabled = AxWebBrowser.Busy;
				this.TbPrint.Enabled = (nCommandEnableValue.Equals(
					(int)AxWebBrowser.QueryStatusWB(
					SHDocVw.OLECMDID.OLECMDID_PRINT)));
			} 
		}

		protected void AxWebBrowser_ClientToHostWindow(object sender, AxSHDocVw.DWebBrowserEvents2_ClientToHostWindowEvent e)
		{
		}

		protected void AxWebBrowser_BeforeNavigate2(object sender, AxSHDocVw.DWebBrowserEvents2_BeforeNavigate2Event e)
		{
		}

		/// <summary>
		/// Creates the browser, toolbar buttons and text box. It subscribes the browser's
		/// StatusTextChange, CommandStateChange, TitleChange, DocumentComplete and NewWindow2
		/// events and the text box's TextChanged event. The browser's saved ActiveX state comes
		/// from the form's resources, and Back and Forward start disabled until CommandStateChange
		/// enables them.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmMain));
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
			this.txtHTML = new System.Windows.Forms.TextBox();
			((System.ComponentModel.ISupportInitialize) (this.AxWebBrowser)).BeginInit();
			this.SuspendLayout();
			// 
			// AxWebBrowser
			// 
			this.AxWebBrowser.Enabled = true;
			this.AxWebBrowser.Location = new System.Drawing.Point(8, 8);
			this.AxWebBrowser.OcxState = ((System.Windows.Forms.AxHost.State) (resources.GetObject("AxWebBrowser.OcxState")));
			this.AxWebBrowser.Size = new System.Drawing.Size(576, 528);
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
			// txtHTML
			// 
			this.txtHTML.Location = new System.Drawing.Point(592, 8);
			this.txtHTML.Multiline = true;
			this.txtHTML.Name = "txtHTML";
			this.txtHTML.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtHTML.Size = new System.Drawing.Size(248, 528);
			this.txtHTML.TabIndex = 2;
			this.txtHTML.Text = "";
			this.txtHTML.TextChanged += new System.EventHandler(this.txtHTML_TextChanged);
			// 
			// frmMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(848, 541);
			this.Controls.Add(this.txtHTML);
			this.Controls.Add(this.AxWebBrowser);
			this.Name = "frmMain";
			this.Text = "PHP-Nuke Content Editor";
			this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
			((System.ComponentModel.ISupportInitialize) (this.AxWebBrowser)).EndInit();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Hosted ActiveX browser that renders the text box's HTML; the methods below cast its
		/// Document to MSHTML types.
		/// </summary>
		private AxSHDocVw.AxWebBrowser AxWebBrowser;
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
		private System.Windows.Forms.ToolBarButton TbBack;
		/// <summary>
		/// Multiline source box; every change to its text re-renders the page.
		/// </summary>
		private System.Windows.Forms.TextBox txtHTML;

		public frmMain()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.AxWebBrowser.BeginInit();
			this.AxWebBrowser.BeginInit();
			this.AxWebBrowser.EndInit();
			// Registers the control as a browser window and as a drop target, and leaves Silent
			// off so the control may show its own dialogs, such as script errors.
			this.AxWebBrowser.RegisterAsBrowser=true;
			//This line allows web pages to recieve .droptarget event
			this.AxWebBrowser.RegisterAsDropTarget=true;
			this.AxWebBrowser.Silent=false;
			// ExecWB takes its input and output arguments by reference, so one null object is
			// passed for both.
			object noObject = null;
			// Asks the browser to update its command states without prompting the user.
			this.AxWebBrowser.ExecWB(SHDocVw.OLECMDID.OLECMDID_UPDATECOMMANDS,SHDocVw.OLECMDEXECOPT.OLECMDEXECOPT_DONTPROMPTUSER,ref noObject,ref noObject);
		}

		private void txtHTML_TextChanged(object sender, System.EventArgs e)
		{
			MSHTML.HTMLDocumentClass d = null;

			// A change made while the blank page loads is left to the call that waits for it, which
			// writes the text as it is once the page has loaded.
			if (m_bDoneLoading == false)
				return;

			// The wait cursor covers the blocking navigation below, which pumps messages until the
			// blank page finishes loading.
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

			// The single-argument Navigate waits for DocumentComplete, so the document read on the
			// next line is the fresh blank one.
			Navigate("about:blank"); //To clear out the old document
			d = (MSHTML.HTMLDocumentClass) AxWebBrowser.Document;
			// The whole text is written in one call, as the single element of the array that write
			// expects.
			d.IHTMLDocument2_write(new object[] { this.txtHTML.Text });
			//Write the source into the browser

			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
		}

		/// <summary>
		/// Sends the zoom command with nNewSize as its input argument and ignores the output
		/// argument. The browser decides which sizes it accepts; nothing is checked here.
		/// </summary>
		private void SetFontSize(int nNewSize)
		{
			object HTML_Size=null;
			object nSize = nNewSize;
			this.AxWebBrowser.ExecWB(SHDocVw.OLECMDID.OLECMDID_ZOOM,SHDocVw.OLECMDEXECOPT.OLECMDEXECOPT_DONTPROMPTUSER,ref nSize,ref HTML_Size);
		}

		/// <summary>
		/// Runs the same search as the overload below, with table cells excluded.
		/// </summary>
		private object GetControlWait(string sInnerText, double nNumMinutesToWait, bool bExactMatchRequired, string sLimitToClass)
		{
			return (this.GetControlWait(sInnerText, nNumMinutesToWait, false, bExactMatchRequired, sLimitToClass));
		}

		/// <summary>
		/// Polls GetControlByInnerText until it returns an element or nNumMinutesToWait elapses,
		/// and returns null on timeout. Example: 0.5 sets a deadline 30 seconds ahead. A zero or
		/// negative wait returns null without searching even once.
		/// </summary>
		private object GetControlWait(string sInnerText,	double nNumMinutesToWait,	bool bCheckTableCells,	bool bExactMatchRequired,	string sLimitToClass)
		{
			DateTime dateLaterTime = DateTime.Now;
			object objToFind = null;
			dateLaterTime = dateLaterTime.AddMinutes(nNumMinutesToWait);
			while(objToFind==null && dateLaterTime  > DateTime.Now)
			{
				objToFind = this.GetControlByInnerText(sInnerText, bCheckTableCells,bExactMatchRequired, sLimitToClass);
				// After each miss, 50 rounds of DoEvents let the page keep loading and the window
				// stay responsive before the next search.
				for (int i=0; i<50 && objToFind==null; i++)
					Application.DoEvents();
			}
			return objToFind;
		}


		/// <summary>
		/// Returns the first element matching sInnerText, or the innermost match inside it, or null.
		/// sLimitToClass is either empty or a full type name such as mshtml.HTMLAnchorElementClass,
		/// compared without regard to case.
		/// </summary>
		private object GetControlByInnerText(string sInnerText, bool bCheckTableCells, bool bExactMatchRequired, string sLimitToClass)
		{
			object objToFind = null;
			string className="";
			string sText="";
			MSHTML.HTMLDocumentClass d = null;

			d = (MSHTML.HTMLDocumentClass) AxWebBrowser.Document;

			// First tries the collection's item lookup, which matches an element whose id or name
			// equals sInnerText. The text scan below runs only when that fails. This fast path
			// ignores bCheckTableCells, bExactMatchRequired and sLimitToClass.
			objToFind = d.all.item(sInnerText, 0);
			if (objToFind==null)
			{
				//now check going anchor by anchor see if we find it
				foreach(object o in d.all)
				{
					// Upper-cased so the names below match whether the type is reported under
					// MSHTML or mshtml. Any element type missing from the list is skipped.
					className=(o.GetType().ToString()).ToUpper();

					// Each recognised element type has its innerText read through its own class.
					// Table cells give empty text unless bCheckTableCells is set, so otherwise
					// they match only an empty search.
					if (className=="MSHTML.HTMLCommentElementClass".ToUpper())
						sText = ((MSHTML.HTMLCommentElementClass)o).innerText;
					else if (className=="mshtml.HTMLCommentElementClass".ToUpper())
						sText = ((MSHTML.HTMLCommentElementClass)o).innerText;
					else if (className=="mshtml.HTMLHtmlElementClass".ToUpper())
						sText = ((MSHTML.HTMLHtmlElementClass)o).innerText;
					else if (className=="mshtml.HTMLHeadElementClass".ToUpper())
						sText = ((MSHTML.HTMLHeadElementClass)o).innerText;
					else if (className=="mshtml.HTMLTitleElementClass".ToUpper())
						sText = ((MSHTML.HTMLTitleElementClass)o).innerText;
					else if (className=="mshtml.HTMLStyleElementClass".ToUpper())
						sText = ((MSHTML.HTMLStyleElementClass)o).innerText;
					else if (className=="mshtml.HTMLLinkElementClass".ToUpper())
						sText = ((MSHTML.HTMLLinkElementClass)o).innerText;
					else if (className=="mshtml.HTMLParaElementClass".ToUpper())
						sText = ((MSHTML.HTMLParaElementClass)o).innerText;
					else if (className=="mshtml.HTMLSpanElementClass".ToUpper())
						sText = ((MSHTML.HTMLSpanElementClass)o).innerText;
					else if (className=="mshtml.HTMLDivElementClass".ToUpper())
						sText = ((MSHTML.HTMLDivElementClass)o).innerText;
					else if (className=="mshtml.HTMLScriptElementClass".ToUpper())
						sText = ((MSHTML.HTMLScriptElementClass)o).innerText;
					else if (className=="mshtml.HTMLBodyClass".ToUpper())
						sText = ((MSHTML.HTMLBodyClass)o).innerText;
					else if (className=="mshtml.HTMLImgClass".ToUpper())
						sText = ((MSHTML.HTMLImgClass)o).innerText;
					else if (className=="mshtml.HTMLMetaElementClass".ToUpper())
						sText = ((MSHTML.HTMLMetaElementClass)o).innerText;
					else if (className=="mshtml.HTMLHeaderElementClass".ToUpper())
						sText = ((MSHTML.HTMLHeaderElementClass)o).innerText;
					else if (className=="MSHTML.HTMLInputElementClass".ToUpper())
						sText = ((MSHTML.HTMLInputElementClass)o).innerText;
					else if (className=="mshtml.HTMLFormElementClass".ToUpper())
						sText = ((MSHTML.HTMLFormElementClass)o).innerText;
					else if (className=="mshtml.HTMLTableClass".ToUpper())
						sText = ((MSHTML.HTMLTableClass)o).innerText;
					else if (className=="mshtml.HTMLTableSectionClass".ToUpper())
						sText = ((MSHTML.HTMLTableSectionClass)o).innerText;
					else if (className=="mshtml.HTMLLabelElementClass".ToUpper())
						sText = ((MSHTML.HTMLLabelElementClass)o).innerText;
					else if (className=="mshtml.HTMLTableCellClass".ToUpper())
						if (bCheckTableCells)
							sText = ((MSHTML.HTMLTableCellClass)o).innerText;
						else
							sText = "";
					else if (className=="mshtml.HTMLTableRowClass".ToUpper())
						sText = ((MSHTML.HTMLTableRowClass)o).innerText;
					else if (className=="mshtml.HTMLBRElementClass".ToUpper())
						sText = ((MSHTML.HTMLBRElementClass)o).innerText;
					else if (className=="mshtml.HTMLLIElementClass".ToUpper())
						sText = ((MSHTML.HTMLLIElementClass)o).innerText;
					else if (className=="mshtml.HTMLUListElementClass".ToUpper())
						sText = ((MSHTML.HTMLUListElementClass)o).innerText;
					else if (className=="mshtml.HTMLNoShowElementClass".ToUpper())
						sText = ((MSHTML.HTMLNoShowElementClass)o).innerText;
					else if (className=="mshtml.HTMLPhraseElementClass".ToUpper())
						sText = ((MSHTML.HTMLPhraseElementClass)o).innerText;
					else if (className=="mshtml.HTMLAnchorElementClass".ToUpper())
						sText = ((MSHTML.HTMLAnchorElementClass)o).innerText;
					else if (className=="mshtml.HTMLButtonElementClass".ToUpper())
						sText = ((MSHTML.HTMLButtonElementClass)o).innerText;
					else if (className=="mshtml.HTMLBaseElementClass".ToUpper())
						sText = ((MSHTML.HTMLBaseElementClass)o).innerText;
					else if (className=="mshtml.HTMLFieldSetElementClass".ToUpper())
						sText = ((MSHTML.HTMLFieldSetElementClass)o).innerText;
					else if (className=="mshtml.HTMLFontElementClass".ToUpper())
						sText = ((MSHTML.HTMLFontElementClass)o).innerText;
					else if (className=="mshtml.HTMLUnknownElementClass".ToUpper())
						sText = ((MSHTML.HTMLUnknownElementClass)o).innerText;
					else if (className=="mshtml.HTMLObjectElementClass".ToUpper())
						sText = ((MSHTML.HTMLObjectElementClass)o).innerText;
					else if (className=="mshtml.HTMLHRElementClass".ToUpper())
						sText = ((MSHTML.HTMLHRElementClass)o).innerText;
					else if (className=="mshtml.HTMLIFrameClass".ToUpper())
						sText = ((MSHTML.HTMLIFrameClass)o).innerText;
					else if (className=="mshtml.HTMLMapElementClass".ToUpper())
						sText = ((MSHTML.HTMLMapElementClass)o).innerText;
					else if (className=="mshtml.HTMLAreaElementClass".ToUpper())
						sText = ((MSHTML.HTMLAreaElementClass)o).innerText;
					else if (className=="mshtml.HTMLLegendElementClass".ToUpper())
						sText = ((MSHTML.HTMLLegendElementClass)o).innerText;
					else if (className=="mshtml.HTMLTableCaptionClass".ToUpper())
						sText = ((MSHTML.HTMLTableCaptionClass)o).innerText;
					else if (className=="mshtml.HTMLBlockElementClass".ToUpper())
						sText = ((MSHTML.HTMLBlockElementClass)o).innerText;
					else if (className=="mshtml.HTMLSelectElementClass".ToUpper())
						sText = ((MSHTML.HTMLSelectElementClass)o).innerText;
					else if (className=="mshtml.HTMLOptionElementClass".ToUpper())
						sText = ((MSHTML.HTMLOptionElementClass)o).innerText;
					else  
						continue;
					
					// sLimitToClass is upper-cased here, so it equals className only when it is
					// the full type name.
					if (sLimitToClass == "" || sLimitToClass.ToUpper() == className)
					{
						// Exact equality always matches; a substring match counts only when
						// bExactMatchRequired is false, and IndexOf is case-sensitive. Example:
						// "Log" finds an element whose text is "Login" only when an exact match is
						// not required. Without exact matching, an empty sInnerText matches every
						// element considered.
						if (sInnerText == sText ||
							sText != null && (sText.IndexOf(sInnerText) != -1 && !bExactMatchRequired || sInnerText == sText )
							)
						{
							// all lists elements in document order with containers before their
							// contents, and the HTML and BODY text holds the whole page, so a later
							// match inside the one found replaces it, and the first match outside it
							// ends the search.
							if (objToFind != null && !((MSHTML.IHTMLElement)objToFind).contains((MSHTML.IHTMLElement)o))
								break;
							objToFind = o;
						}
					}
				}
			}
			
			// Null when neither the id or name lookup nor the text scan found anything.
			return objToFind;
		}

		/// <summary>
		/// Navigates and blocks until the page has loaded.
		/// </summary>
		private void Navigate(string sURL)
		{
			this.Navigate(sURL, true);
		}

		private void Navigate(string sURL, bool bWaitTillAppChanges)
		{
			// Navigate's optional flags, target frame, post data and headers are all passed as the
			// same null object.
			object obj=null;
			m_bDoneLoading = false;  //Note this is reset in the DocumentComplete event function
			AxWebBrowser.Navigate(sURL, ref obj,ref obj,ref obj,ref obj);
			// With bWaitTillAppChanges false, this returns at once with m_bDoneLoading still
			// false, so text edits are ignored until DocumentComplete fires. Otherwise DoEvents
			// pumps messages, which is how DocumentComplete gets to run on this thread.
			while (m_bDoneLoading == false && bWaitTillAppChanges != false)
				//Note this is reset in the DocumentComplete event function
				Application.DoEvents();
		}

		/// <summary>
		/// The ActiveX browser control needs a single-threaded apartment.
		/// </summary>
		[STAThread]
		public static void Main(string[] args)
		{
			Application.Run(new frmMain());
		}

	}
}
