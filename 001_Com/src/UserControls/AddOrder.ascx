<%@ Control Language="C#" AutoEventWireup="false" Inherits="Com.UserControls.AddOrder" %>
<b>订单管理</b>
<asp:DataGrid id="DataGrid1" runat="server" DataKeyField="OrderID" AutoGenerateColumns="false" AllowPaging="true" PageSize="10" Width="100%" CellPadding="3" BorderColor="#dde6f0" OnItemDataBound="myDataGrid_OnItemDataBound">
	<HeaderStyle BackColor="#dde6f0" />
	<PagerStyle Mode="NumericPages" />
	<Columns>
		<asp:TemplateColumn HeaderText="公司名称"><ItemTemplate><%# DataBinder.Eval(Container.DataItem,"CompanyName") %></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="产品"><ItemTemplate><%# DataBinder.Eval(Container.DataItem,"ProductName") %></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="时间"><ItemTemplate><%# DataBinder.Eval(Container.DataItem,"AddTime") %></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="状态"><ItemTemplate><%# GetIsTrue(DataBinder.Eval(Container.DataItem,"IsTrue").ToString()) %></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="查看"><ItemTemplate><asp:LinkButton id="LinkButton1" runat="server" CommandName="Edit">查看</asp:LinkButton></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="删除"><ItemTemplate><asp:LinkButton id="LinkButton2" runat="server" CommandName="Delete">删除</asp:LinkButton></ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<asp:Panel id="Panel1" runat="server">
<table width="100%" border="0" cellpadding="3" cellspacing="0">
	<tr><td width="80" align="right">公司名称：</td><td><input id="name" type="text" size="40" runat="server" /></td></tr>
	<tr><td align="right">地址：</td><td><input id="addess" type="text" size="40" runat="server" /></td></tr>
	<tr><td align="right">邮箱：</td><td><input id="mail" type="text" size="40" runat="server" /></td></tr>
	<tr><td align="right">电话：</td><td><input id="tel" type="text" size="40" runat="server" /></td></tr>
	<tr><td align="right">产品：</td><td><input id="proname" type="text" size="40" runat="server" /></td></tr>
	<tr><td align="right">价格：</td><td><input id="price" type="text" size="40" runat="server" /></td></tr>
	<tr><td align="right" valign="top">内容：</td><td><textarea id="Content" cols="60" rows="6" runat="server"></textarea></td></tr>
	<tr><td></td><td><asp:LinkButton id="okButton" runat="server">标记为已处理</asp:LinkButton> | <asp:LinkButton id="noButton" runat="server">标记为未处理</asp:LinkButton></td></tr>
</table>
</asp:Panel>
