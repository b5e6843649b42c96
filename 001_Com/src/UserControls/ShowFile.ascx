<%@ Control Language="C#" AutoEventWireup="false" Inherits="Com.UserControls.ShowFile" %>
<table width="100%" border="0" cellpadding="5" cellspacing="0">
	<tr><td align="center"><b><asp:Label id="Title" runat="server" /></b></td></tr>
	<tr><td align="center" bgcolor="#dde6f0">日期：<asp:Label id="AddTime" runat="server" />&nbsp;大小：<asp:Label id="FileSize" runat="server" /></td></tr>
	<tr><td><div style="white-space:pre-line"><asp:Label id="Content" runat="server" /></div></td></tr>
	<tr><td align="center"><asp:LinkButton id="DownLoad" runat="server">下载</asp:LinkButton></td></tr>
</table>
