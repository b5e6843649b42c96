/*
 * An ImageButton that asks the browser for confirmation before it submits. ConfirmMessage is
 * escaped into a single-quoted JavaScript string and rendered as an onclick handler that returns
 * confirm(), so Cancel prevents the image click from posting back.
 */
using System;
using System.Web.UI;
namespace WebControlForCalderia
{
    /// <summary>
    /// ConfirmationButton 的摘要说明
    /// </summary>
    [ToolboxData("<{0}:ConfirmImageButton runat=server></{0}:ConfirmImageButton>")]

    public class ConfirmImageButton : System.Web.UI.WebControls.ImageButton
    {
	
	private string confirmMessage;

	/// <summary>
    /// confirmMessage属性，确认框信息
    /// </summary>
	[System.ComponentModel.Bindable(true),
    System.ComponentModel.DefaultValue("确定信息"),
    System.ComponentModel.Category("Appearance"),
    System.ComponentModel.Description("返回的消息内容")]
    public string ConfirmMessage
		{
		get {return confirmMessage;}
		set {confirmMessage = value;}
		}

    /// <summary>
    /// 添加弹出确认框
    /// </summary>
    /// <param name="writer"></param>
    protected override void AddAttributesToRender(System.Web.UI.HtmlTextWriter writer)
    {
        // Backslashes are doubled first and single quotes escaped second, so the escape for ' is
        // not itself doubled: it's becomes it\'s. A null message produces an empty confirm text.
        string message = confirmMessage == null ? "" : confirmMessage.Replace("\\", "\\\\").Replace("'", "\\'");
        writer.AddAttribute("onclick", "return confirm('" + message + "');");//输出绑定事件
        base.AddAttributesToRender(writer);
    }


}
}
