<%@ Control Language="C#" AutoEventWireup="false" Inherits="Com.UserControls.AdminMod" %>
<%@ Register TagPrefix="uc" TagName="AdminLink" Src="AdminLink.ascx" %>
<uc:AdminLink id="AdminLink1" runat="server" />
<b>网站模版</b>
<asp:DataList id="DataList1" runat="server" RepeatColumns="4" CellPadding="6">
	<ItemTemplate>
		<%# DataBinder.Eval(Container.DataItem,"pic") %><br>
		<asp:Label id="modname" runat="server" Text='<%# DataBinder.Eval(Container.DataItem,"modname") %>' />
		<asp:LinkButton id="LinkButton1" runat="server" CommandName="Sel">选择</asp:LinkButton>
	</ItemTemplate>
</asp:DataList>
