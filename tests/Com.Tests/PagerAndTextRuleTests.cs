/*
 * Unit-checks, without a running site, the pager's page count and rendering, how tab text is
 * encoded, and two Tool string helpers.
 */
using System.IO;
using System.Web.UI;
using WebControlForCalderia;
using Xunit;

namespace Com.Tests
{
	public class PagerAndTextRuleTests
	{
		/// <summary>
		/// The page count rounds up and is at least one. For example, 7 records of 3 make 2 full
		/// pages plus a part page, so 3, and 0 records still give 1.
		/// </summary>
		[Theory]
		[InlineData(0, 10, 1)]
		[InlineData(10, 10, 1)]
		[InlineData(11, 10, 2)]
		[InlineData(7, 3, 3)]
		public void PagerCountsPartPagesAndAtLeastOne(int records, int size, int pages)
		{
			Assert.Equal(pages, new AspNetPager { RecordCount = records, PageSize = size }.PageCount);
		}

		// Renders a control on a page of its own, as the site's pages render it.
		private static string Render(Control control)
		{
			new Page().Controls.Add(control);
			var text = new StringWriter();
			control.RenderControl(new HtmlTextWriter(text));
			return text.ToString();
		}

		[Fact]
		public void PagerOnItsLastPageLinksBackButNotOn()
		{
			string html = Render(new AspNetPager { ID = "p", RecordCount = 11, CurrentPageIndex = 2 });
			Assert.Contains("第2/2页", html);
			Assert.Contains("'1')\">首页</a>", html);
			Assert.Contains("'1')\">上一页</a>", html);
			// On the last page, next and last are plain text, while first and previous link back
			// to page 1.
			Assert.Contains(" 2 下一页 尾页 ", html);
		}

		[Fact]
		public void TabTextIsShownAsText()
		{
			var tab = new WebTab { ID = "t" };
			tab.Items.Add("<b>x</b>");
			// Item text is HTML-encoded, so markup shows as text.
			Assert.Contains(">&lt;b&gt;x&lt;/b&gt;</td>", Render(tab));
		}

		[Fact]
		public void GetStringFormatCutsToLengthAndKeepsShortText()
		{
			Assert.Equal("新闻标", Tool.GetStringFormat("新闻标题", 3));
			Assert.Equal("新闻", Tool.GetStringFormat("新闻", 3));
			Assert.Equal("", Tool.GetStringFormat(null, 3));
		}

		[Fact]
		public void GetPageUrlPartLeftDropsQueryAndLastPart()
		{
			Assert.Equal("http://h/a", Tool.getPageUrlPart("http://h/a/index.aspx?u=/x/y", "left"));
			Assert.Equal("http://h/a", Tool.getPageUrlPart("http://h/a/index.aspx", "left"));
			// A relative URL with no slash before its query gives an empty string, as null does.
			Assert.Equal("", Tool.getPageUrlPart("index.aspx?u=/x", "left"));
			Assert.Equal("", Tool.getPageUrlPart(null, "left"));
		}
	}
}
