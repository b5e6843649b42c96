<%@ Control Language="C#" AutoEventWireup="false" Inherits="Com.UserControls.AdminComName" %>
<%@ Register TagPrefix="uc" TagName="AdminLink" Src="AdminLink.ascx" %>
<uc:AdminLink id="AdminLink1" runat="server" />
<table width="100%" border="0" cellpadding="3" cellspacing="0">
	<tr><td colspan="2"><b>公司名称与邮箱</b></td></tr>
	<tr><td width="80" align="right">公司名称：</td><td><input id="ComName" type="text" size="40" runat="server" /></td></tr>
	<tr><td align="right">邮箱：</td><td><input id="Mail" type="text" size="40" runat="server" /></td></tr>
	<tr><td></td><td><asp:LinkButton id="okButton" runat="server">保存</asp:LinkButton> | <asp:LinkButton id="Rebutton" runat="server">取消</asp:LinkButton></td></tr>
</table>
