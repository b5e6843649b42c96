<%@ Control Language="C#" AutoEventWireup="false" Inherits="Com.UserControls.AdminKey" %>
<%@ Register TagPrefix="uc" TagName="AdminConfig" Src="AdminConfig.ascx" %>
<table width="100%" border="0" cellpadding="4" cellspacing="0">
	<tr><td><b>欢迎进入网站管理</b></td></tr>
	<tr><td>栏目与模块在“栏目管理”中设置；各栏目的内容在前台页面标题栏的添加、编辑图标处管理。</td></tr>
</table>
<uc:AdminConfig id="AdminConfig1" runat="server" />
