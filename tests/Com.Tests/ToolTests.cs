/*
 * Checks Tool's text-to-HTML round trip and Security's query-string and password encryption round
 * trips.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Com.Tests
{
	public class ToolTests
	{
		[Fact]
		public void HtmlToTextIsSafeInSqlLiteralsAndTextToHtmlGivesBackWhatWasTyped()
		{
			string typed = "It's ours\r\nline two";
			string stored = Tool.HtmlToText(typed);
			Assert.DoesNotContain("'", stored);
			Assert.Equal("It&#39;s ours<br>line two", stored);
			// Applying HtmlToText to stored text changes nothing, so saving text twice does not
			// encode it twice.
			Assert.Equal(stored, Tool.HtmlToText(stored));
			Assert.Equal(typed, Tool.TextToHtml(stored));
			Assert.Equal("", Tool.HtmlToText(null));
		}

		[Fact]
		public void QueryStringEncryptionSurvivesAUrl()
		{
			Security m = new Security();
			string p = m.EncryptQueryString("AdminConfig");
			// The output is uppercase hex only, so it can sit in a URL without escaping.
			Assert.Matches(new Regex("^[0-9A-F]+$"), p);
			Assert.Equal("AdminConfig", m.DecryptQueryString(p));
		}

		[Fact]
		public void PassWordEncryptionRoundTrips()
		{
			Security m = new Security();
			string stored = m.EncryptPassWord("admin");
			Assert.NotEqual("admin", stored);
			Assert.Equal("admin", m.DecryptPassWord(stored));
			// A null stored password decrypts to null.
			Assert.Null(new CUserKey().DecryptPassWord(null));
		}
	}
}
