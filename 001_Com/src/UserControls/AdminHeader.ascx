<%@ Control Language="C#" AutoEventWireup="false" Inherits="Com.UserControls.AdminHeader" %>
<%@ Register TagPrefix="uc" TagName="AdminLink" Src="AdminLink.ascx" %>
<%@ Register TagPrefix="FTB" Namespace="FreeTextBoxControls" Assembly="FreeTextBox" %>
<uc:AdminLink id="AdminLink1" runat="server" />
<table width="100%" border="0" cellpadding="3" cellspacing="0">
	<tr><td><b>页头</b></td></tr>
	<tr><td><FTB:FreeTextBox id="FreeTextBox1" runat="server" Width="100%" Height="200px" /></td></tr>
	<tr><td><asp:LinkButton id="okButton" runat="server">保存</asp:LinkButton> | <asp:LinkButton id="Rebutton" runat="server">取消</asp:LinkButton></td></tr>
</table>
