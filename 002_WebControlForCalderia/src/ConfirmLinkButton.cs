/*
 * LinkButton that adds an onclick attribute calling the browser's confirm with ConfirmMessage.
 * When the user cancels, the handler returns false and the link's click action does not run.
 */
using System;
using System.ComponentModel;
using System.Web.UI.WebControls;
using System.Web.UI;

namespace WebControlForCalderia
{
	[ToolboxData("<{0}:ConfirmLinkButton runat=server></{0}:ConfirmLinkButton>")]
	public class ConfirmLinkButton : LinkButton
	{
        private string confirmMessage;

        [Description("返回的消息内容")]
        [Category("Appearance")]
        [DefaultValue("确定信息")]
        [Bindable(true)]        
        public string ConfirmMessage
        {
            get { return confirmMessage; }
            set { confirmMessage = value; }
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            // Backslashes are doubled before quotes are escaped, so the added escapes are not
            // doubled again; It's becomes It\'s inside the single-quoted script literal, and null
            // gives an empty message.
            string message = (confirmMessage == null) ? "" : confirmMessage.Replace("\\", "\\\\").Replace("'", "\\'");
            writer.AddAttribute ("onclick" ,"return confirm('" + message + "');");
            base.AddAttributesToRender(writer);
        }


   	}
}
