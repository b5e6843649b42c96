/*
 * Pager control that keeps the record count, page size and 1-based current page in ViewState and
 * renders a summary line followed by first, previous, numbered, next and last links. Each link
 * posts back with its page number as the argument, and RaisePostBackEvent turns that into a
 * PageChanged event. Neither RaisePostBackEvent nor OnPageChanged changes CurrentPageIndex, so it
 * stays as it was unless a PageChanged handler sets it.
 */
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;
using System.Web.UI.Design;
using System.Web.UI.HtmlControls;
namespace WebControlForCalderia
{
	#region 枚举值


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

	/// <summary>
	/// 分页控件：RecordCount、PageSize、CurrentPageIndex(从1开始)保存在ViewState中，
	/// 页码链接回发并引发PageChanged事件
	/// </summary>
	[DefaultEvent("PageChanged"),
	ToolboxData("<{0}:AspNetPager runat=server></{0}:AspNetPager>")]
	public class AspNetPager : WebControl, IPostBackEventHandler
	{
		public event PageChangedEventHandler PageChanged;

		/// <summary>
		/// Defaults apply only while nothing is stored in ViewState: 0 records, 10 per page, page
		/// 1.
		/// </summary>
		public int RecordCount
		{
			get { object o = ViewState["RecordCount"]; return (o == null) ? 0 : (int)o; }
			set { ViewState["RecordCount"] = value; }
		}

		public int PageSize
		{
			get { object o = ViewState["PageSize"]; return (o == null) ? 10 : (int)o; }
			set { ViewState["PageSize"] = value; }
		}

		public int CurrentPageIndex
		{
			get { object o = ViewState["CurrentPageIndex"]; return (o == null) ? 1 : (int)o; }
			set { ViewState["CurrentPageIndex"] = value; }
		}

		//总页数，没有记录时为1
		public int PageCount
		{
			// Rounds up by integer division, so 25 records at 10 per page gives (25+9)/10 = 3
			// pages.
			get { return (RecordCount <= 0) ? 1 : (RecordCount + PageSize - 1) / PageSize; }
		}

		/// <summary>
		/// The argument is the page number string written by RenderLink; Convert.ToInt32 throws if
		/// it is not numeric.
		/// </summary>
		public void RaisePostBackEvent(string eventArgument)
		{
			OnPageChanged(new PageChangedEventArgs(System.Convert.ToInt32(eventArgument)));
		}

		protected virtual void OnPageChanged(PageChangedEventArgs e)
		{
			if (PageChanged != null)
				PageChanged(this, e);
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			writer.Write("共" + RecordCount + "条 第" + CurrentPageIndex + "/" + PageCount + "页 ");
			RenderLink(writer, 1, "首页");
			// On page 1 this asks for page 0, which RenderLink's range check turns into plain
			// text; "下一页" behaves the same way on the last page.
			RenderLink(writer, CurrentPageIndex - 1, "上一页");
			// Every page number is rendered, with no window around the current page.
			for (int i = 1; i <= PageCount; i++)
				RenderLink(writer, i, i.ToString());
			RenderLink(writer, CurrentPageIndex + 1, "下一页");
			RenderLink(writer, PageCount, "尾页");
		}

		//当前页与不存在的页只显示文字
		private void RenderLink(HtmlTextWriter writer, int index, string text)
		{
			// A link is written only for an existing page other than the current one, so a click
			// always requests a different valid page.
			if (index < 1 || index > PageCount || index == CurrentPageIndex)
				writer.Write(text + " ");
			else
				writer.Write("<a href=\"" + Page.ClientScript.GetPostBackClientHyperlink(this, index.ToString()) + "\">" + text + "</a> ");
		}
	}

	/// <summary>
	/// Carries the requested page as a read-only value set once in the constructor.
	/// </summary>
	public class PageChangedEventArgs : System.EventArgs
	{
		private readonly int _newPageIndex;

		public PageChangedEventArgs(int newPageIndex)
		{
			_newPageIndex = newPageIndex;
		}

		public int NewPageIndex
		{
			get { return _newPageIndex; }
		}
	}

     //自定义委托
    public delegate void PageChangedEventHandler(object src, PageChangedEventArgs e);

}
