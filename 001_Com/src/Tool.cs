/*
 * Reads site settings and offers shared text helpers. Every setting getter calls GetRow, which
 * loads the whole XML file from the Xml folder under the application's physical path and returns
 * its first row, so each call reads the file again and nothing is cached. HtmlToText and
 * TextToHtml are meant as a pair around saving and editing. The module table is a static name pair
 * list that GetModelType and GetModelName both read.
 */
using System;
using System.Data;
using System.IO;
using System.Web;

namespace Com
{
	/// <summary>
	/// Tool 网站配置的读取与公共的文本处理
	/// </summary>
	public class Tool
	{
		//模块类型：控件名与显示名
		private static string[,] m_Models={{"Info","信息"},{"News","新闻"},{"Pro","产品"},{"Files","文件下载"},{"GB","留言本"},{"Order","订单"},{"Parent","父页面"}};

		public Tool()
		{
		}

		#region 读取Xml配置
		//读取Xml目录下配置文件的第一行
		private static DataRow GetRow(string file)
		{
			DataSet ds=new DataSet();
			// The path is built from the current request, so this works only while an HttpContext
			// exists.
			ds.ReadXml(HttpContext.Current.Request.PhysicalApplicationPath+"Xml\\"+file);
			// A file with no table or no rows throws here instead of returning null.
			return ds.Tables[0].Rows[0];
		}

		//管理员的用户名和密码(加密的)
		public static string[] GetAdmin()
		{
			DataRow dr=GetRow("config.config");
			// The values come back exactly as stored, so the caller gets encrypted text to compare
			// or decrypt.
			return new string[]{dr["User"].ToString(),dr["Pwd"].ToString()};
		}

		//公司名称、页头、页脚、邮箱
		public static string[] GetConfing()
		{
			DataRow dr=GetRow("Com.config");
			// The array order is fixed: name, header, footer, mail.
			return new string[]{dr["ComName"].ToString(),dr["Header"].ToString(),dr["Footer"].ToString(),dr["Mail"].ToString()};
		}

		//当前模版的页面
		public static string GetMb()
		{
			return GetRow("Com.config")["Mb"].ToString();
		}

		public static string GetComName()
		{
			return GetRow("Com.config")["ComName"].ToString();
		}

		public static string GetMail()
		{
			return GetRow("Com.config")["Mail"].ToString();
		}

		public static string GetHeader()
		{
			return GetRow("Com.config")["Header"].ToString();
		}

		public static string GetFooter()
		{
			return GetRow("Com.config")["Footer"].ToString();
		}
		#endregion

		#region 文本处理
		//保存前：单引号与换行换成HTML，可放在SQL字符串中，显示时与输入相同
		public static string HtmlToText(string str)
		{
			if(str==null)
				return "";
			// The CRLF replacement comes first, so "a\r\nb" becomes "a<br>b" with one tag and not
			// two.
			return str.Replace("'","&#39;").Replace("\r\n","<br>").Replace("\n","<br>");
		}

		//编辑前：还原HtmlToText的结果
		public static string TextToHtml(string str)
		{
			if(str==null)
				return "";
			// Every <br> comes back as CRLF, so a stored "x\ny" is restored as "x\r\ny" and not as
			// the bare LF it had on input.
			return str.Replace("<br>","\r\n").Replace("&#39;","'");
		}

		//截取前len个字符
		public static string GetStringFormat(string str,int len)
		{
			if(str==null)
				return "";
			// A len at or above the length returns the string itself, so len 5 on "abc" gives
			// "abc".
			return str.Length>len?str.Substring(0,len):str;
		}

		//日期格式：1年，2年月，3年月日，4年月日时间
		public static string GetDate(string date,int type)
		{
			string[] formats={"yyyy","yyyy-MM","yyyy-MM-dd","yyyy-MM-dd HH:mm:ss"};
			// Type runs from 1 to 4, so type 2 on "2026-01-02" gives "2026-01", and any other type
			// throws IndexOutOfRangeException.
			return Convert.ToDateTime(date).ToString(formats[type-1]);
		}

		//URL去掉查询后最后一个"/"的左边或右边部分
		public static string getPageUrlPart(string url,string part)
		{
			if(url==null)
				return "";
			// The query is cut first, so a "/" inside it cannot be taken as the last slash.
			if(url.IndexOf("?")>-1)
				url=url.Substring(0,url.IndexOf("?"));
			// For "/a/b/c.aspx?x=1", left gives "/a/b" and right gives "c.aspx". With no slash,
			// left gives "" and right gives the whole URL.
			int i=url.LastIndexOf("/");
			if(part=="left")
				return i>-1?url.Substring(0,i):"";
			return url.Substring(i+1);
		}

		//弹出提示框的脚本
		public static string Message(string msg)
		{
			return "<script language=javascript>alert('"+msg+"');</script>";
		}
		#endregion

		//删除文件(存在时)
		public void DelUserFile(string path)
		{
			if(File.Exists(path))
				File.Delete(path);
		}

		#region 模块类型
		public DataTable GetModelType()
		{
			DataTable dt=new DataTable();
			dt.Columns.Add("id");
			dt.Columns.Add("name");
			for(int i=0;i<m_Models.GetLength(0);i++)
				dt.Rows.Add(new object[]{m_Models[i,0],m_Models[i,1]});
			return dt;
		}

		public string GetModelName(string id)
		{
			// The match is exact and case-sensitive, and an unknown id gives "".
			for(int i=0;i<m_Models.GetLength(0);i++)
				if(m_Models[i,0]==id)
					return m_Models[i,1];
			return "";
		}
		#endregion
	}
}
