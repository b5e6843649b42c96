<%@ Control Language="C#" AutoEventWireup="false" Inherits="Com.UserControls.ShowPro" %>
<table width="100%" border="0" cellpadding="5" cellspacing="0">
	<tr><td align="center"><img id="img" runat="server" border="0"></td></tr>
	<tr><td align="center" bgcolor="#dde6f0"><b><asp:Label id="ProductName" runat="server" /></b></td></tr>
	<tr><td align="center"><asp:Label id="Price" runat="server" /></td></tr>
	<tr><td><div style="white-space:pre-line"><asp:Label id="Content" runat="server" /></div></td></tr>
</table>
