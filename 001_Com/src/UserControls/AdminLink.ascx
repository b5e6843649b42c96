<%@ Control Language="C#" AutoEventWireup="false" Inherits="Com.UserControls.AdminLink" %>
<table width="100%" border="0" cellpadding="3" cellspacing="0" bgcolor="#dde6f0">
	<tr><td>
		<a href="Index.aspx?p=<%= m.EncryptQueryString("AdminKey") %>&mid=-1">管理首页</a> |
		<a href="Index.aspx?p=<%= m.EncryptQueryString("AdminMidName") %>&mid=-1">栏目管理</a> |
		<a href="Index.aspx?p=<%= m.EncryptQueryString("AdminConfig") %>&mid=-1">网站设置</a> |
		<a href="Index.aspx?mid=0">网站首页</a>
	</td></tr>
</table>
