namespace Com {
	using System;
	using System.ComponentModel;
	using System.Web;
	using System.Web.SessionState;
  
	/// <summary>
	/// Global 的摘要说明。
	/// </summary>
	public class Global : System.Web.HttpApplication
	{
    
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public Global()
		{
			// Creates the designer component container before any event runs.
			InitializeComponent();
		}	

     
    
    
		/// <summary>
		/// 应用程序启动时运行
		/// </summary>
		/// <param name="sender">事件源</param>
		/// <param name="e">事件参数</param>
		protected void Application_Start(Object sender, EventArgs e)
		{

		}
 
		/// <summary>
		/// 会话开始时运行
		/// </summary>
		/// <param name="sender">事件源</param>
		/// <param name="e">事件参数</param>
		protected void Session_Start(Object sender, EventArgs e)
		{}

		/// <summary>
		/// 在应用程序的每一次请求开始时运行
		/// </summary>
		/// <param name="sender">事件源</param>
		/// <param name="e">事件参数</param>
		protected void Application_BeginRequest(Object sender, EventArgs e)
		{
			
      // Record the start of each request; Application_EndRequest reads this item back to work out
      // how long the page took.
      Context.Items["StartTime"]=DateTime.Now;

		}

		/// <summary>
		/// 在应用程序的每一次请求结束时运行
		/// </summary>
		/// <param name="sender">事件源</param>
		/// <param name="e">事件参数</param>
		protected void Application_EndRequest(Object sender, EventArgs e)
		{
	      // The unboxing cast needs the item set in Application_BeginRequest; if it is missing,
	      // the cast throws.
	      DateTime st=(DateTime)Context.Items["StartTime"];
	      DateTime nt=DateTime.Now;
	      // For example, a start of 10:00:00.000 and an end of 10:00:00.250 gives TotalSeconds =
	      // 0.25.
	      TimeSpan ts=nt-st;
			// The footer is added only when the content type equals "text/html" exactly, so
			// images, downloads and other responses are left unchanged.
			if(Response.ContentType=="text/html")
			Response.Write("<table border=0' width='100%'><tr><td align='center' width='100%'><font  color='red'>E网企业2.0版 程序制作：<a href='mailto:author@mail.example'>网站作者</a><br>页面执行耗时："+ts.TotalSeconds+"秒<font></td></tr></table>");
		
		}
		
		/// <summary>
		/// 在试图验证请求时运行
		/// </summary>
		/// <param name="sender">事件源</param>
		/// <param name="e">事件参数</param>
		protected void Application_AuthenticateRequest(Object sender, EventArgs e)
		{

		}
		
		/// <summary>
		/// 在当一个异常抛出时运行。
		/// <para>注意: 当前异常可以通过Server.GetLastError()获得</para>
		/// </summary>
		/// <param name="sender">事件源</param>
		/// <param name="e">事件参数</param>
		protected void Application_Error(Object sender, EventArgs e)
		{

		}

		/// <summary>
		/// 在会话结束时运行
		/// </summary>
		/// <param name="sender">事件源</param>
		/// <param name="e">事件参数</param>
		protected void Session_End(Object sender, EventArgs e)
		{}

		/// <summary>
		/// 在应用程序结束时运行
		/// </summary>
		/// <param name="sender">事件源</param>
		/// <param name="e">事件参数</param>
		protected void Application_End(Object sender, EventArgs e)
		{
			
		}

		#region 方法
		/// <summary>
		/// 返回应用程序的路径(虚拟路径)，结果字符串加上File相对路径即可表述文件
		/// 的绝对路径。
		/// <para>如："/虚拟目录名"(如/S1)，或者""，使用时请留意当应用程序运行于根目录
		/// 下时，本方法返回的字符串是""，即String.Empty，它不等于"/"</para>
		/// </summary>
		/// <param name="request">当前活动请求，使用this.Request传递即可</param>
		/// <returns>返回系统的虚拟路径字符串</returns>
		/// <exception cref="System.Exception">本方法可能抛出Exception异常和子类异常，
		/// 使用时请用户注意。</exception>
		public static string GetApplicationPath(HttpRequest request)
		{
			//申明strReturn变量，用于存放方法的返回值。
			string strReturn = String.Empty;
			try
			{
				// At the site root ApplicationPath is "/", and the method returns "" instead. That
				// way callers that append "/" get "/x" rather than "//x". Under a virtual
				// directory it returns the path unchanged, for example "/S1".
				if (request.ApplicationPath != "/")
					strReturn = request.ApplicationPath;
			}
			catch (System.Exception error)
			{
				throw(error);
			}
			return strReturn;
		}
		#endregion

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.components = new System.ComponentModel.Container();
		}
		#endregion
}
}
