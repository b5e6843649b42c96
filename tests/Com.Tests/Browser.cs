/*
 * Acts as a minimal browser over HttpWebRequest, keeping the last page's URL and HTML so the next
 * call can act on it. Get loads a page. PostBack and Submit rebuild the current page's form with
 * FormFields, set the clicked control, overlay the caller's fields, and hand everything to
 * PostForm, which encodes it as multipart and posts it to the form's action. Send follows
 * redirects and shares one cookie container across all requests. A page must be loaded before
 * posting, since every form step reads Html.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace Com.Tests
{
	/// <summary>
	/// A small browser: keeps cookies, sends Referer, follows redirects, and posts the current
	/// page's form back with every field a browser would send.
	/// </summary>
	public class Browser
	{
		private readonly string baseUrl;
		private readonly CookieContainer cookies = new CookieContainer();
		public string Url = "";
		public string Html = "";
		public int Status;
		public byte[] Body = new byte[0];
		/// <summary>Sent when set: a browser's, such as Firefox, makes the site render the validators' client script.</summary>
		public string UserAgent;
		public const string Firefox = "Mozilla/5.0 (X11; Linux x86_64; rv:128.0) Gecko/20100101 Firefox/128.0";

		public Browser(string baseUrl)
		{
			this.baseUrl = baseUrl;
		}

		public string Get(string url)
		{
			return Send(url, null, null);
		}

		/// <summary>Clicks a LinkButton (or anything that calls __doPostBack) whose id ends with idEnd.</summary>
		public string PostBack(string idEnd, string argument = "", IDictionary<string, string> fields = null, string fileField = null, string fileName = null, byte[] file = null)
		{
			// The id may be quoted with a plain quote, &#39; or &quot;, and the first postback
			// whose id ends with idEnd wins.
			Match m = Regex.Match(Html, @"__doPostBack\((?:'|&#39;|&quot;)([^'&]*" + Regex.Escape(idEnd) + @")(?:'|&#39;|&quot;)");
			if (!m.Success) throw new Exception("no postback for " + idEnd + " in " + Url);
			var form = FormFields();
			form["__EVENTTARGET"] = m.Groups[1].Value;
			form["__EVENTARGUMENT"] = argument;
			return PostForm(form, fields, fileField, fileName, file);
		}

		/// <summary>Clicks a submit button whose name ends with nameEnd.</summary>
		public string Submit(string nameEnd, IDictionary<string, string> fields = null, string fileField = null, string fileName = null, byte[] file = null)
		{
			var form = FormFields();
			foreach (Match m in Regex.Matches(Html, @"<input[^>]*>", RegexOptions.IgnoreCase))
			{
				string name = Attr(m.Value, "name");
				// Names are matched by their ending because the page adds container prefixes to
				// control names.
				if (name != null && name.EndsWith(nameEnd) && Regex.IsMatch(m.Value, "type=\"?(submit|image)", RegexOptions.IgnoreCase))
				{
					form[name] = Attr(m.Value, "value") ?? "";
					// Image buttons also send click coordinates as name.x and name.y.
					if (Attr(m.Value, "type") == "image") { form[name + ".x"] = "1"; form[name + ".y"] = "1"; }
					return PostForm(form, fields, fileField, fileName, file);
				}
			}
			throw new Exception("no submit button " + nameEnd + " in " + Url);
		}

		/// <summary>The name of the form field whose name ends with nameEnd.</summary>
		public string Field(string nameEnd)
		{
			foreach (Match m in Regex.Matches(Html, @"<(input|textarea|select)[^>]*>", RegexOptions.IgnoreCase))
			{
				string name = Attr(m.Value, "name");
				if (name != null && name.EndsWith(nameEnd)) return name;
			}
			throw new Exception("no field " + nameEnd + " in " + Url);
		}

		private string PostForm(Dictionary<string, string> form, IDictionary<string, string> fields, string fileField, string fileName, byte[] file)
		{
			if (fields != null)
				foreach (var f in fields) form[f.Key.Contains("$") || form.ContainsKey(f.Key) ? f.Key : Field(f.Key)] = f.Value;
			Match action = Regex.Match(Html, "<form[^>]*action=\"([^\"]*)\"", RegexOptions.IgnoreCase);
			// The action is HTML-decoded, since &amp; in the attribute would otherwise reach the
			// server literally. Without a form, the post goes back to the current URL.
			string target = action.Success ? HttpUtility.HtmlDecode(action.Groups[1].Value) : Url;
			// A new GUID per post gives a boundary that the field values are unlikely to contain.
			string boundary = "----b" + Guid.NewGuid().ToString("N");
			var body = new MemoryStream();
			Action<string> write = s => { byte[] b = Encoding.UTF8.GetBytes(s); body.Write(b, 0, b.Length); };
			foreach (var f in form)
				write("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + f.Key + "\"\r\n\r\n" + f.Value + "\r\n");
			if (fileField != null)
			{
				// The file part uses fileField as is if the form already has that name, and
				// otherwise the file input whose name ends with it.
				write("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + (form.ContainsKey(fileField) ? fileField : FileFieldName(fileField)) + "\"; filename=\"" + fileName + "\"\r\nContent-Type: application/octet-stream\r\n\r\n");
				body.Write(file, 0, file.Length);
				write("\r\n");
			}
			// The closing boundary with its trailing "--" ends the multipart body.
			write("--" + boundary + "--\r\n");
			return Send(target, "multipart/form-data; boundary=" + boundary, body.ToArray());
		}

		private string FileFieldName(string nameEnd)
		{
			foreach (Match m in Regex.Matches(Html, @"<input[^>]*type=""?file[^>]*>", RegexOptions.IgnoreCase))
			{
				string name = Attr(m.Value, "name");
				if (name != null && name.EndsWith(nameEnd)) return name;
			}
			throw new Exception("no file field " + nameEnd + " in " + Url);
		}

		/// <summary>The fields a browser sends with this page's form, buttons left out.</summary>
		public Dictionary<string, string> FormFields()
		{
			var form = new Dictionary<string, string>();
			foreach (Match m in Regex.Matches(Html, @"<input[^>]*>", RegexOptions.IgnoreCase))
			{
				string name = Attr(m.Value, "name"), type = (Attr(m.Value, "type") ?? "text").ToLower();
				// Buttons and file inputs are left out. Only the clicked button is added later, by
				// Submit or PostBack.
				if (name == null || type == "submit" || type == "button" || type == "image" || type == "file" || type == "reset") continue;
				// Unchecked checkboxes and radios are not sent, just as in a browser.
				if ((type == "checkbox" || type == "radio") && !Regex.IsMatch(m.Value, @"\schecked", RegexOptions.IgnoreCase)) continue;
				// A checkbox without a value attribute posts "on".
				form[name] = Attr(m.Value, "value") ?? (type == "checkbox" ? "on" : "");
			}
			foreach (Match m in Regex.Matches(Html, @"<textarea([^>]*)>(.*?)</textarea>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
			{
				string name = Attr(m.Groups[1].Value, "name");
				// One leading newline is dropped because HTML ignores a newline right after
				// <textarea>, so the posted text matches what a browser shows.
				if (name != null) form[name] = HttpUtility.HtmlDecode(m.Groups[2].Value.StartsWith("\n") ? m.Groups[2].Value.Substring(1) : m.Groups[2].Value);
			}
			foreach (Match m in Regex.Matches(Html, @"<select([^>]*)>(.*?)</select>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
			{
				string name = Attr(m.Groups[1].Value, "name");
				Match opt = Regex.Match(m.Groups[2].Value, @"<option[^>]*selected[^>]*>", RegexOptions.IgnoreCase);
				// The selected option is used, or the first option when none is marked selected.
				if (!opt.Success) opt = Regex.Match(m.Groups[2].Value, @"<option[^>]*>", RegexOptions.IgnoreCase);
				if (name != null && opt.Success) form[name] = Attr(opt.Value, "value") ?? "";
			}
			return form;
		}

		private static string Attr(string tag, string name)
		{
			// Handles double-quoted, single-quoted and unquoted values. The leading \s keeps
			// "name" from matching inside a longer attribute name.
			Match m = Regex.Match(tag, @"\s" + name + @"\s*=\s*(?:""([^""]*)""|'([^']*)'|([^\s>]+))", RegexOptions.IgnoreCase);
			if (!m.Success) return null;
			return HttpUtility.HtmlDecode(m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Value);
		}

		private string Send(string url, string contentType, byte[] body)
		{
			// Relative URLs resolve against the current page, or against baseUrl before the first
			// request.
			Uri uri = new Uri(new Uri(Url == "" ? baseUrl : Url), url);
			// Referer is the page the request started from, and it stays the same across redirect
			// hops.
			string referer = Url;
			for (int hops = 0; ; hops++)
			{
				var req = (HttpWebRequest)WebRequest.Create(uri);
				req.CookieContainer = cookies;
				// Redirects are followed in this loop so every hop uses the same cookies and
				// Referer.
				req.AllowAutoRedirect = false;
				req.Timeout = 120000;
				if (referer != "") req.Referer = referer;
				if (UserAgent != null) req.UserAgent = UserAgent;
				if (body != null)
				{
					req.Method = "POST";
					req.ContentType = contentType;
					using (Stream s = req.GetRequestStream()) s.Write(body, 0, body.Length);
				}
				HttpWebResponse resp;
				try { resp = (HttpWebResponse)req.GetResponse(); }
				catch (WebException e) when (e.Response != null) { resp = (HttpWebResponse)e.Response; }
				using (resp)
				{
					Status = (int)resp.StatusCode;
					var mem = new MemoryStream();
					resp.GetResponseStream().CopyTo(mem);
					Body = mem.ToArray();
					string location = resp.Headers["Location"];
					// Up to ten redirects are followed, and after that the redirect response
					// itself becomes the page.
					if (Status >= 300 && Status < 400 && location != null && hops < 10)
					{
						uri = new Uri(uri, location);
						// Each hop after a redirect is sent as a GET with no body.
						body = null;
						continue;
					}
				}
				Url = uri.ToString();
				// The body is always decoded as UTF-8, whatever charset the response declares.
				Html = Encoding.UTF8.GetString(Body);
				return Html;
			}
		}
	}
}
