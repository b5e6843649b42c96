/*
 * Checks the home page's title, first section, welcome text and timing footer. It also checks that
 * a section holding an Order module ends its page with the footer, while each WebResource.axd
 * script that page references is served without it.
 */
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

namespace Com.Tests
{
	[Collection("Site")]
	public class HomeTests
	{
		private readonly SiteFixture site;

		public HomeTests(SiteFixture site)
		{
			this.site = site;
		}

		[Fact]
		public void P1_HomeShowsStarterSectionCompanyAndMenu()
		{
			string html = site.NewBrowser().Get("");
			Assert.Contains("<title>企业网站</title>", html);
			Assert.Contains("Index.aspx?mid=1\">公司简介</a>", html);
			Assert.Contains("_Title\">公司简介</span>", html);
			Assert.Contains("欢迎访问本公司网站。", html);
			Assert.Contains("页面执行耗时", html);
		}

		[Fact]
		public void P1_APageWithValidatorsEndsWithTheFooterAndItsScriptsComeWithout()
		{
			int[] s = site.AddSection("Order", "Order");
			Browser b = site.NewBrowser();
			b.UserAgent = Browser.Firefox;
			string html = b.Get("Index.aspx?mid=" + s[0]);
			Assert.EndsWith("秒<font></td></tr></table>", html);
			// Script URLs sit HTML-encoded in src attributes, so each one is decoded before it is
			// fetched.
			MatchCollection scripts = Regex.Matches(html, "src=\"([^\"]*WebResource.axd[^\"]*)\"");
			Assert.NotEmpty(scripts);
			foreach (Match m in scripts)
				Assert.DoesNotContain("页面执行耗时", b.Get(HttpUtility.HtmlDecode(m.Groups[1].Value)));
		}
	}
}
