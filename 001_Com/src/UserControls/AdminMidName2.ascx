<%@ Control Language="C#" AutoEventWireup="false" Inherits="Com.UserControls.AdminMidName2" %>
<%@ Register TagPrefix="uc" TagName="AdminLink" Src="AdminLink.ascx" %>
<uc:AdminLink id="AdminLink1" runat="server" />
<b>二级栏目管理</b>
<asp:DataGrid id="DataGrid1" runat="server" DataKeyField="mid" AutoGenerateColumns="false" Width="100%" CellPadding="3" BorderColor="#dde6f0" OnItemDataBound="myDataGrid_OnItemDataBound">
	<HeaderStyle BackColor="#dde6f0" />
	<Columns>
		<asp:TemplateColumn HeaderText="栏目名称"><ItemTemplate><%# DataBinder.Eval(Container.DataItem,"MidName") %></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="排序"><ItemTemplate><%# DataBinder.Eval(Container.DataItem,"Sort") %></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="类型"><ItemTemplate><%# SetMod(DataBinder.Eval(Container.DataItem,"mid").ToString(),DataBinder.Eval(Container.DataItem,"NoPage").ToString()) %></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="编辑"><ItemTemplate><asp:LinkButton id="LinkButton1" runat="server" CommandName="Edit" CausesValidation="false">编辑</asp:LinkButton></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="删除"><ItemTemplate><asp:LinkButton id="LinkButton2" runat="server" CommandName="Delete" CausesValidation="false">删除</asp:LinkButton></ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<table width="100%" border="0" cellpadding="3" cellspacing="0">
	<tr><td width="80" align="right">栏目名称：</td><td><input id="TabName" type="text" runat="server" />
		<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="TabName" ErrorMessage="请输入栏目名称" /></td></tr>
	<tr><td align="right">排序：</td><td><input id="Sort" type="text" size="4" runat="server" />
		<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="Sort" ErrorMessage="请输入排序" Display="Dynamic" />
		<asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="Sort" ValidationExpression="\d+" ErrorMessage="排序只能是数字" Display="Dynamic" />
		<asp:RequiredFieldValidator id="Requiredfieldvalidator3" runat="server" ControlToValidate="TabName" Display="None" /></td></tr>
	<tr><td></td><td><asp:LinkButton id="okButton" runat="server">保存</asp:LinkButton> | <asp:LinkButton id="Linkbutton3" runat="server" CausesValidation="false">返回</asp:LinkButton></td></tr>
</table>
