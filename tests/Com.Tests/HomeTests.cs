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
	}
}
