/*
 * TextBox that renders inside a hidden span. When AutoScrollBack is true, it registers one startup
 * script per page. That script declares benctrl holding this box's ClientID and then appends a
 * fixed encoded script block.
 */
using System;
using System.ComponentModel;
using System.Security.Permissions;
using System.Web;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace WebControlForCalderia
{
	[ToolboxData("<{0}:WebPostBackScroll runat=server></{0}:WebPostBackScroll>")]
	public class WebPostBackScroll : TextBox
	{
		/// <summary>
		/// Defaults to true, which matches the DefaultValue attribute.
		/// </summary>
		private bool _AutoScrollBack = true;

		[Browsable(true),
		 Bindable(true),
		 Category("Behavior"),
		 Description("是否自动滚回 PostBack 前的位置"),
		 DefaultValue(true)]
		public bool AutoScrollBack
		{
			get
			{
				return _AutoScrollBack;
			}
			set
			{
				_AutoScrollBack = value;
			}
		}

		/// <summary>
		/// The hidden span opens before the base tag, so the text box is rendered but not
		/// displayed.
		/// </summary>
		public override void RenderBeginTag(HtmlTextWriter writer)
		{
			writer.Write("<span style=\"display:none;\">");
			base.RenderBeginTag (writer);
		}
		
		public override void RenderEndTag(HtmlTextWriter writer)
		{
			writer.Write("</span>");
			base.RenderEndTag (writer);
		}


		//将 JavaScript 代码注册在外挂到此控件页面上
		private string  strMainScript = "<script language=\"JScript.Encode\">#@~^cQEAAA==~@#@&W!x1YkKx,8+\tsrx9ZGUDDVvb@#@&\t@#@&7.+DEMx~NG^!:nxD o\u007FY3s\u007F:+UO~X(Nv8\u007Fx^DD^#i@#@&)@#@&SkUNKh G\t/mMGV^P',W;x1YbWU`b`@#@&74\u007FUsbx[/KxY.sv# \\ms!+~{P9Wm!:\u007FUYc4GNHRd^MWV^PWaidi7@#@&)di@#@&NG^!:nxD W\tDnC9X/OCD+^tmUT+~{P6Ex1YbGxv#`@#@&d-CMP\\msP{P4\u007FUok\tN;WUY.sv# \\msE\u007Fi~@#@&dkWc9W^Esn\tY M+mNXUYmO+,'xPrmGhaV+DnJ*@#@&i7[W1Es+UY 8KNzRk^DKVsPKwPx~al./\u007F(\tYc7l^#iidi7d@#@&NP@#@&77imG8AAA==^#~@</script>";

		/// <summary>
		/// {0} is filled with ClientID by string.Format in OnPreRender.
		/// </summary>
		private string strScript = "\r\n\t\t\t<script language=javascript>\t\t\t\r\n\t\t\tvar benctrl = \"{0}\";\r\n\t\t\t</script>\r\n\t\t";


		protected override void OnPreRender(EventArgs e)
		{
			if (this.AutoScrollBack)
			{
				string script = string.Format(strScript, ClientID) + strMainScript;
				string strKeyName = "WebPostBackScrollScript";

				// The key is constant, so only the first instance on a page registers; later
				// instances' ClientIDs never reach benctrl.
				if (!Page.IsStartupScriptRegistered(strKeyName))
					Page.RegisterStartupScript(strKeyName, script);
			}
			
			base.OnPreRender(e);
		}
	}
}
