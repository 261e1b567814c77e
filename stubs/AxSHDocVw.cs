// A plain stand-in for AxSHDocVw, the ActiveX web browser control, which Mono has not. It fetches
// nothing: Navigate gives it a new empty MSHTML document, and it paints that document's text.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AxSHDocVw
{
	public delegate void DWebBrowserEvents2_StatusTextChangeEventHandler(object sender, DWebBrowserEvents2_StatusTextChangeEvent e);
	public delegate void DWebBrowserEvents2_CommandStateChangeEventHandler(object sender, DWebBrowserEvents2_CommandStateChangeEvent e);
	public delegate void DWebBrowserEvents2_TitleChangeEventHandler(object sender, DWebBrowserEvents2_TitleChangeEvent e);
	public delegate void DWebBrowserEvents2_DocumentCompleteEventHandler(object sender, DWebBrowserEvents2_DocumentCompleteEvent e);
	public delegate void DWebBrowserEvents2_NewWindow2EventHandler(object sender, DWebBrowserEvents2_NewWindow2Event e);

	/// <summary>
	/// The browser control: a plain Control, since Mono's AxHost throws when its handle is created.
	/// </summary>
	public class AxWebBrowser : Control, ISupportInitialize
	{
		public event DWebBrowserEvents2_StatusTextChangeEventHandler StatusTextChange;
		public event DWebBrowserEvents2_CommandStateChangeEventHandler CommandStateChange;
		public event DWebBrowserEvents2_TitleChangeEventHandler TitleChange;
		public event DWebBrowserEvents2_DocumentCompleteEventHandler DocumentComplete;
		public event DWebBrowserEvents2_NewWindow2EventHandler NewWindow2;

		public AxWebBrowser()
		{
			SetStyle(ControlStyles.ResizeRedraw, true);
		}

		public AxHost.State OcxState { get; set; }

		public bool RegisterAsBrowser { get; set; }

		public bool RegisterAsDropTarget { get; set; }

		public bool Silent { get; set; }

		/// <summary>
		/// Always false: Navigate has loaded its page by the time it returns.
		/// </summary>
		public bool Busy
		{
			get { return false; }
		}

		/// <summary>
		/// The loaded MSHTML.HTMLDocumentClass, or null before the first Navigate.
		/// </summary>
		public object Document { get; private set; }

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		/// <summary>
		/// Loads a new empty document whatever the URL, then raises DocumentComplete and the
		/// command update.
		/// </summary>
		public void Navigate(string URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers)
		{
			MSHTML.HTMLDocumentClass oDocument = new MSHTML.HTMLDocumentClass();
			oDocument.Written += delegate { Invalidate(); };
			Document = oDocument;
			Invalidate();
			if (DocumentComplete != null)
				DocumentComplete(this, new DWebBrowserEvents2_DocumentCompleteEvent());
			UpdateCommands();
		}

		/// <summary>
		/// OLECMDID_UPDATECOMMANDS raises the command update; other commands change nothing.
		/// </summary>
		public void ExecWB(SHDocVw.OLECMDID cmdID, SHDocVw.OLECMDEXECOPT cmdexecopt, ref object pvaIn, ref object pvaOut)
		{
			if (cmdID == SHDocVw.OLECMDID.OLECMDID_UPDATECOMMANDS)
				UpdateCommands();
		}

		/// <summary>
		/// Refresh and Print are enabled while a document is loaded; every command is supported.
		/// </summary>
		public SHDocVw.OLECMDF QueryStatusWB(SHDocVw.OLECMDID cmdID)
		{
			if (Document != null && (cmdID == SHDocVw.OLECMDID.OLECMDID_REFRESH || cmdID == SHDocVw.OLECMDID.OLECMDID_PRINT))
				return SHDocVw.OLECMDF.OLECMDF_SUPPORTED | SHDocVw.OLECMDF.OLECMDF_ENABLED;
			return SHDocVw.OLECMDF.OLECMDF_SUPPORTED;
		}

		private void UpdateCommands()
		{
			if (CommandStateChange != null)
			{
				DWebBrowserEvents2_CommandStateChangeEvent e = new DWebBrowserEvents2_CommandStateChangeEvent();
				e.command = (int)SHDocVw.CommandStateChangeConstants.CSC_UPDATECOMMANDS;
				CommandStateChange(this, e);
			}
		}

		/// <summary>
		/// Paints the document's text black on white in the control's font.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.Clear(Color.White);
			if (Document != null)
				e.Graphics.DrawString(((MSHTML.HTMLDocumentClass)Document).Text, Font, Brushes.Black, ClientRectangle);
		}
	}

	public class DWebBrowserEvents2_BeforeNavigate2Event
	{
	}

	public class DWebBrowserEvents2_ClientToHostWindowEvent
	{
	}

	public class DWebBrowserEvents2_CommandStateChangeEvent
	{
		public int command;
		public bool enable;
	}

	public class DWebBrowserEvents2_DocumentCompleteEvent
	{
	}

	public class DWebBrowserEvents2_FileDownloadEvent
	{
	}

	public class DWebBrowserEvents2_NavigateComplete2Event
	{
	}

	public class DWebBrowserEvents2_NewWindow2Event
	{
		public bool cancel;
	}

	public class DWebBrowserEvents2_OnFullScreenEvent
	{
	}

	public class DWebBrowserEvents2_OnMenuBarEvent
	{
	}

	public class DWebBrowserEvents2_OnStatusBarEvent
	{
	}

	public class DWebBrowserEvents2_OnTheaterModeEvent
	{
	}

	public class DWebBrowserEvents2_OnToolBarEvent
	{
	}

	public class DWebBrowserEvents2_OnVisibleEvent
	{
	}

	public class DWebBrowserEvents2_ProgressChangeEvent
	{
	}

	public class DWebBrowserEvents2_PropertyChangeEvent
	{
	}

	public class DWebBrowserEvents2_SetSecureLockIconEvent
	{
	}

	public class DWebBrowserEvents2_StatusTextChangeEvent
	{
	}

	public class DWebBrowserEvents2_TitleChangeEvent
	{
	}

	public class DWebBrowserEvents2_WindowClosingEvent
	{
	}

	public class DWebBrowserEvents2_WindowSetHeightEvent
	{
	}

	public class DWebBrowserEvents2_WindowSetLeftEvent
	{
	}

	public class DWebBrowserEvents2_WindowSetResizableEvent
	{
	}

	public class DWebBrowserEvents2_WindowSetTopEvent
	{
	}

	public class DWebBrowserEvents2_WindowSetWidthEvent
	{
	}
}
