using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;
using System.Web.UI.Design;
using System.Web.UI.HtmlControls;
namespace WebControlForCalderia
{
	#region 枚举值


	/// <summary>
	/// This enum is stored as a byte. Its values count up from zero in the order they are declared.
	/// </summary>
	public enum PagingButtonType:byte
	{
		Text,
		Image
	}

	
	
	public enum ShowInputBox:byte
	{
		Never,
		Auto,
		Always
	}

	public enum ShowCustomInfoSection:byte
	{
		Never,
		Left,
		Right

	}


	/// <summary>
	/// These values are explicit, 0 to 2. TextVerPosition uses the same numbering.
	/// </summary>
	public enum TextPosition
	{
		Left=0,
		Center=1,
		Right=2
	}

	public enum TextVerPosition
	{
		Top=0,
		Center=1,
		Bottom=2
	}
	#endregion

     //自定义委托
    public delegate void PageChangedEventHandler(object src, PageChangedEventArgs e);

}
