// Stand-in for the FreeTextBox rich-text editor (FreeTextBoxControls.FreeTextBox), which no
// package registry serves. It is a plain textarea: Text is rendered into it and read back from
// the posted form on postback. No toolbar, no HTML editing, no image gallery.
using System.Collections.Specialized;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace FreeTextBoxControls
{
	public class FreeTextBox : WebControl, IPostBackDataHandler
	{
		public FreeTextBox() : base(HtmlTextWriterTag.Textarea)
		{
		}

		public string Text
		{
			get { return (string)ViewState["Text"] ?? ""; }
			set { ViewState["Text"] = value; }
		}

		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
			writer.AddAttribute(HtmlTextWriterAttribute.Rows, "12");
			writer.AddAttribute(HtmlTextWriterAttribute.Cols, "70");
			base.AddAttributesToRender(writer);
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			writer.Write(HttpUtility.HtmlEncode(Text));
		}

		public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
		{
			string posted = postCollection[postDataKey];
			if (posted == null || posted == Text)
				return false;
			Text = posted;
			return true;
		}

		public void RaisePostDataChangedEvent()
		{
		}
	}
}
