<%@ Control Language="C#" AutoEventWireup="false" Inherits="Com.UserControls.AdminConfig" %>
<table width="100%" border="0" cellpadding="4" cellspacing="1" bgcolor="#dde6f0">
	<tr bgcolor="#ffffff"><td><b>网站设置</b></td></tr>
	<tr bgcolor="#ffffff"><td>
		<a href="Index.aspx?p=<%= m.EncryptQueryString("AdminMidName") %>&mid=-1">栏目管理</a> |
		<a href="Index.aspx?p=<%= m.EncryptQueryString("AdminComName") %>&mid=-1">公司名称与邮箱</a> |
		<a href="Index.aspx?p=<%= m.EncryptQueryString("AdminHeader") %>&mid=-1">页头</a> |
		<a href="Index.aspx?p=<%= m.EncryptQueryString("AdminFooter") %>&mid=-1">页脚</a> |
		<a href="Index.aspx?p=<%= m.EncryptQueryString("AdminPwd") %>&mid=-1">管理员密码</a> |
		<a href="Index.aspx?p=<%= m.EncryptQueryString("AddLink") %>&mid=-1">友情链接</a> |
		<a href="Index.aspx?p=<%= m.EncryptQueryString("AdminMod") %>&mid=-1">网站模版</a> |
		<a href="Index.aspx?p=<%= m.EncryptQueryString("AdminFlash") %>&mid=-1">标志模版</a> |
		<asp:LinkButton id="OutButton" runat="server" CausesValidation="false">退出管理</asp:LinkButton>
	</td></tr>
</table>
