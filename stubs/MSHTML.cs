// A plain stand-in for MSHTML, the HTML document of the ActiveX web browser, which Mono has not.
// HtmlAgilityPack parses what is written, and all lists the parsed elements as the classes that
// the forms name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using HtmlAgilityPack;

namespace MSHTML
{
	public interface IHTMLDocument4
	{
	}

	public interface IHTMLElement
	{
		bool contains(IHTMLElement pChild);
	}

	/// <summary>
	/// The browser's page; it starts empty, as about:blank leaves it.
	/// </summary>
	public class HTMLDocumentClass : IHTMLDocument4
	{
		private string m_sHTML = "";
		private HtmlDocument m_oParsed = new HtmlDocument();

		/// <summary>
		/// Raised after each write, so that the browser control repaints.
		/// </summary>
		internal event EventHandler Written;

		/// <summary>
		/// Appends the items' text to the page's HTML and parses the whole page again.
		/// </summary>
		public void IHTMLDocument2_write(object[] psarray)
		{
			m_sHTML += string.Concat(psarray);
			m_oParsed = new HtmlDocument();
			m_oParsed.LoadHtml(m_sHTML);
			if (Written != null)
				Written(this, EventArgs.Empty);
		}

		/// <summary>
		/// The page's elements in document order.
		/// </summary>
		public HTMLElementCollection all
		{
			get { return new HTMLElementCollection(m_oParsed.DocumentNode); }
		}

		/// <summary>
		/// The page's words, its text nodes one after another, as the browser control paints them.
		/// </summary>
		internal string Text
		{
			get
			{
				return string.Join(" ", m_oParsed.DocumentNode.Descendants()
					.Where(oNode => oNode.NodeType == HtmlNodeType.Text && oNode.InnerText.Trim() != "")
					.Select(oNode => HtmlEntity.DeEntitize(oNode.InnerText.Trim())));
			}
		}
	}

	/// <summary>
	/// The elements of a page in document order, each as the class for its tag; comments count as
	/// elements, text does not.
	/// </summary>
	public class HTMLElementCollection : IEnumerable
	{
		private static readonly Dictionary<string, Type> m_aClasses = new Dictionary<string, Type>
		{
			{ "html", typeof(HTMLHtmlElementClass) },
			{ "head", typeof(HTMLHeadElementClass) },
			{ "title", typeof(HTMLTitleElementClass) },
			{ "style", typeof(HTMLStyleElementClass) },
			{ "link", typeof(HTMLLinkElementClass) },
			{ "meta", typeof(HTMLMetaElementClass) },
			{ "base", typeof(HTMLBaseElementClass) },
			{ "script", typeof(HTMLScriptElementClass) },
			{ "body", typeof(HTMLBodyClass) },
			{ "p", typeof(HTMLParaElementClass) },
			{ "span", typeof(HTMLSpanElementClass) },
			{ "div", typeof(HTMLDivElementClass) },
			{ "h1", typeof(HTMLHeaderElementClass) },
			{ "h2", typeof(HTMLHeaderElementClass) },
			{ "h3", typeof(HTMLHeaderElementClass) },
			{ "h4", typeof(HTMLHeaderElementClass) },
			{ "h5", typeof(HTMLHeaderElementClass) },
			{ "h6", typeof(HTMLHeaderElementClass) },
			{ "blockquote", typeof(HTMLBlockElementClass) },
			{ "pre", typeof(HTMLBlockElementClass) },
			{ "b", typeof(HTMLPhraseElementClass) },
			{ "i", typeof(HTMLPhraseElementClass) },
			{ "u", typeof(HTMLPhraseElementClass) },
			{ "strong", typeof(HTMLPhraseElementClass) },
			{ "em", typeof(HTMLPhraseElementClass) },
			{ "code", typeof(HTMLPhraseElementClass) },
			{ "small", typeof(HTMLPhraseElementClass) },
			{ "sub", typeof(HTMLPhraseElementClass) },
			{ "sup", typeof(HTMLPhraseElementClass) },
			{ "font", typeof(HTMLFontElementClass) },
			{ "br", typeof(HTMLBRElementClass) },
			{ "hr", typeof(HTMLHRElementClass) },
			{ "a", typeof(HTMLAnchorElementClass) },
			{ "img", typeof(HTMLImgClass) },
			{ "map", typeof(HTMLMapElementClass) },
			{ "area", typeof(HTMLAreaElementClass) },
			{ "object", typeof(HTMLObjectElementClass) },
			{ "iframe", typeof(HTMLIFrameClass) },
			{ "ul", typeof(HTMLUListElementClass) },
			{ "li", typeof(HTMLLIElementClass) },
			{ "table", typeof(HTMLTableClass) },
			{ "caption", typeof(HTMLTableCaptionClass) },
			{ "thead", typeof(HTMLTableSectionClass) },
			{ "tbody", typeof(HTMLTableSectionClass) },
			{ "tfoot", typeof(HTMLTableSectionClass) },
			{ "tr", typeof(HTMLTableRowClass) },
			{ "td", typeof(HTMLTableCellClass) },
			{ "th", typeof(HTMLTableCellClass) },
			{ "form", typeof(HTMLFormElementClass) },
			{ "fieldset", typeof(HTMLFieldSetElementClass) },
			{ "legend", typeof(HTMLLegendElementClass) },
			{ "label", typeof(HTMLLabelElementClass) },
			{ "input", typeof(HTMLInputElementClass) },
			{ "button", typeof(HTMLButtonElementClass) },
			{ "textarea", typeof(HTMLTextAreaElementClass) },
			{ "select", typeof(HTMLSelectElementClass) },
			{ "option", typeof(HTMLOptionElementClass) },
			{ "noscript", typeof(HTMLNoShowElementClass) },
			{ "#comment", typeof(HTMLCommentElementClass) },
		};

		private List<HTMLElement> m_aElements = new List<HTMLElement>();

		internal HTMLElementCollection(HtmlNode oRoot)
		{
			foreach (HtmlNode oNode in oRoot.Descendants().Where(oNode => oNode.NodeType != HtmlNodeType.Text))
			{
				Type oClass;
				if (!m_aClasses.TryGetValue(oNode.Name, out oClass))
					oClass = typeof(HTMLUnknownElementClass);
				HTMLElement oElement = (HTMLElement)Activator.CreateInstance(oClass);
				oElement.innerText = HtmlEntity.DeEntitize(oNode.InnerText);
				oElement.m_oNode = oNode;
				m_aElements.Add(oElement);
			}
		}

		/// <summary>
		/// The index-th element whose id or name attribute is name, counting from 0; null when
		/// there is none.
		/// </summary>
		public object item(object name, object index)
		{
			int nSkip = Convert.ToInt32(index);
			foreach (HTMLElement oElement in m_aElements)
			{
				if (name.Equals(oElement.m_oNode.GetAttributeValue("id", null)) || name.Equals(oElement.m_oNode.GetAttributeValue("name", null)))
				{
					if (nSkip-- == 0)
						return oElement;
				}
			}
			return null;
		}

		public IEnumerator GetEnumerator()
		{
			return m_aElements.GetEnumerator();
		}
	}

	/// <summary>
	/// What every element class holds: the text of the element and all inside it.
	/// </summary>
	public abstract class HTMLElement : IHTMLElement
	{
		public string innerText;
		internal HtmlNode m_oNode;

		/// <summary>
		/// True when pChild is this element or lies inside it.
		/// </summary>
		public bool contains(IHTMLElement pChild)
		{
			return ((HTMLElement)pChild).m_oNode.AncestorsAndSelf().Contains(m_oNode);
		}
	}

	public class HTMLHtmlElementClass : HTMLElement
	{
	}

	public class HTMLHeadElementClass : HTMLElement
	{
	}

	public class HTMLTitleElementClass : HTMLElement
	{
	}

	public class HTMLStyleElementClass : HTMLElement
	{
	}

	public class HTMLLinkElementClass : HTMLElement
	{
	}

	public class HTMLMetaElementClass : HTMLElement
	{
	}

	public class HTMLBaseElementClass : HTMLElement
	{
	}

	public class HTMLScriptElementClass : HTMLElement
	{
	}

	public class HTMLBodyClass : HTMLElement
	{
	}

	public class HTMLParaElementClass : HTMLElement
	{
	}

	public class HTMLSpanElementClass : HTMLElement
	{
	}

	public class HTMLDivElementClass : HTMLElement
	{
	}

	public class HTMLHeaderElementClass : HTMLElement
	{
	}

	public class HTMLBlockElementClass : HTMLElement
	{
	}

	public class HTMLPhraseElementClass : HTMLElement
	{
	}

	public class HTMLFontElementClass : HTMLElement
	{
	}

	public class HTMLBRElementClass : HTMLElement
	{
	}

	public class HTMLHRElementClass : HTMLElement
	{
	}

	public class HTMLAnchorElementClass : HTMLElement
	{
	}

	public class HTMLImgClass : HTMLElement
	{
	}

	public class HTMLMapElementClass : HTMLElement
	{
	}

	public class HTMLAreaElementClass : HTMLElement
	{
	}

	public class HTMLObjectElementClass : HTMLElement
	{
	}

	public class HTMLIFrameClass : HTMLElement
	{
	}

	public class HTMLUListElementClass : HTMLElement
	{
	}

	public class HTMLLIElementClass : HTMLElement
	{
	}

	public class HTMLTableClass : HTMLElement
	{
	}

	public class HTMLTableCaptionClass : HTMLElement
	{
	}

	public class HTMLTableSectionClass : HTMLElement
	{
	}

	public class HTMLTableRowClass : HTMLElement
	{
	}

	public class HTMLTableCellClass : HTMLElement
	{
	}

	public class HTMLFormElementClass : HTMLElement
	{
	}

	public class HTMLFieldSetElementClass : HTMLElement
	{
	}

	public class HTMLLegendElementClass : HTMLElement
	{
	}

	public class HTMLLabelElementClass : HTMLElement
	{
	}

	public class HTMLInputElementClass : HTMLElement
	{
	}

	public class HTMLButtonElementClass : HTMLElement
	{
	}

	public class HTMLTextAreaElementClass : HTMLElement
	{
	}

	public class HTMLSelectElementClass : HTMLElement
	{
	}

	public class HTMLOptionElementClass : HTMLElement
	{
	}

	public class HTMLNoShowElementClass : HTMLElement
	{
	}

	public class HTMLCommentElementClass : HTMLElement
	{
	}

	public class HTMLUnknownElementClass : HTMLElement
	{
	}
}
