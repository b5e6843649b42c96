<%@ Control Language="C#" AutoEventWireup="false" Inherits="Com.UserControls.AddPro" %>
<%@ Register TagPrefix="cc1" Namespace="WebControlForCalderia" Assembly="WebControlForCalderia" %>
<table width="100%" border="0" cellpadding="3" cellspacing="0">
	<tr><td colspan="2" bgcolor="#dde6f0"><b>编辑产品</b></td></tr>
	<tr><td width="60" align="right">名称：</td><td><input id="t1" type="text" size="40" runat="server" />
		<asp:RequiredFieldValidator id="Requiredfieldvalidator1" runat="server" ControlToValidate="t1" ErrorMessage="请输入产品名称" /></td></tr>
	<tr><td align="right" valign="top">图片：</td><td><asp:ImageButton id="img" runat="server" CausesValidation="false" /><br>
		<cc1:AspUpImage id="AspUpImage1" runat="server" FileProperty="jpg,jpeg,gif,png,bmp" /></td></tr>
	<tr><td align="right" valign="top">介绍：</td><td><textarea id="Content" cols="60" rows="10" runat="server"></textarea>
		<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="Content" ErrorMessage="请输入产品介绍" />
		<asp:RequiredFieldValidator id="Requiredfieldvalidator3" runat="server" ControlToValidate="t1" Display="None" /></td></tr>
	<tr><td></td><td><asp:LinkButton id="AddButton" runat="server">保存</asp:LinkButton> |
		<asp:LinkButton id="DelButton" runat="server" CausesValidation="false" OnClientClick="return confirm('是否要删除该产品?');">删除</asp:LinkButton> |
		<asp:LinkButton id="CancelButton" runat="server" CausesValidation="false">取消</asp:LinkButton></td></tr>
</table>
