<%@ Page Language="C#" AutoEventWireup="false" Inherits="Com.MyPage" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title><%= SiteName %></title>
</head>
<body>
<form id="Form1" method="post" runat="server" enctype="multipart/form-data">
<table width="900" align="center" border="0" cellpadding="4" cellspacing="0">
	<tr><td colspan="2"><iframe src="Com/Logo/Logo.aspx" width="100%" height="60" frameborder="0" scrolling="no"></iframe></td></tr>
	<tr><td colspan="2"><%= name %></td></tr>
	<tr><td colspan="2" bgcolor="#dde6f0">
		<asp:DataList id="Link1" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
			<ItemTemplate><a href="Index.aspx?mid=<%# DataBinder.Eval(Container.DataItem,"mid") %>"><%# DataBinder.Eval(Container.DataItem,"MidName") %></a>&nbsp;|&nbsp;</ItemTemplate>
		</asp:DataList>
	</td></tr>
	<tr>
		<td width="160" valign="top">
			<asp:DataList id="Link2" runat="server">
				<ItemTemplate><a href="Index.aspx?mid=<%# DataBinder.Eval(Container.DataItem,"mid") %>&cid=<%# DataBinder.Eval(Container.DataItem,"Pid") %>"><%# DataBinder.Eval(Container.DataItem,"MidName") %></a></ItemTemplate>
			</asp:DataList>
		</td>
		<td valign="top"><asp:PlaceHolder id="PlaceHolder1" runat="server" /></td>
	</tr>
	<tr><td colspan="2">友情链接：
		<asp:DataList id="Link3" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
			<ItemTemplate><a href="<%# DataBinder.Eval(Container.DataItem,"Content") %>" target="_blank"><%# DataBinder.Eval(Container.DataItem,"Title") %></a>&nbsp;</ItemTemplate>
		</asp:DataList>
	</td></tr>
	<tr><td colspan="2" align="center"><%= Copyright %><br>
		<a href="mailto:<%= SiteMail %>"><%= SiteMail %></a> | <a href="Manage.aspx">管理登录</a></td></tr>
</table>
</form>
</body>
</html>
