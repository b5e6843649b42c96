/*
 * An HTTP module that runs on every request. It rewrites any request whose path contains "index",
 * in any letter case, to the URL that Tool.GetMb returns.
 */
using System; 
using System.Web; 

namespace Com 
{ 
	public class UrlRewrite : IHttpModule 
	{ 

		public void Init(HttpApplication context) 
		{ 
			context.BeginRequest += new EventHandler(context_BeginRequest); 
		} 

		public void Dispose() 
		{ 
		} 
		private void context_BeginRequest(object sender, EventArgs e) 
		{ 
			HttpContext context = ((HttpApplication)sender).Context; 

			string path=context.Request.Path.ToLower(); 		
			
			//重写url 
			if (path.IndexOf("index")>-1)
			{
				string mburl=Tool.GetMb();
				context.RewritePath(mburl); 
                
			}

		} 
 
	} 
} 
