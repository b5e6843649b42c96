<%@ Control Language="C#" AutoEventWireup="false" Inherits="Com.UserControls.AddLink" %>
<%@ Register TagPrefix="uc" TagName="AdminLink" Src="AdminLink.ascx" %>
<uc:AdminLink id="AdminLink1" runat="server" />
<b>友情链接</b>
<asp:DataGrid id="DataGrid1" runat="server" DataKeyField="DateTime" AutoGenerateColumns="false" Width="100%" CellPadding="3" BorderColor="#dde6f0">
	<HeaderStyle BackColor="#dde6f0" />
	<Columns>
		<asp:TemplateColumn HeaderText="名称"><ItemTemplate><%# DataBinder.Eval(Container.DataItem,"Title") %></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="网址"><ItemTemplate><%# DataBinder.Eval(Container.DataItem,"Content") %></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="编辑"><ItemTemplate><asp:LinkButton id="LinkButton3" runat="server" CommandName="Edit" CausesValidation="false">编辑</asp:LinkButton></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="删除"><ItemTemplate><asp:LinkButton id="LinkButton2" runat="server" CommandName="Delete" CausesValidation="false" OnClientClick="return confirm('是否要删除该纪录吗?');">删除</asp:LinkButton></ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<table width="100%" border="0" cellpadding="3" cellspacing="0">
	<tr><td width="80" align="right">名称：</td><td><input id="Title" type="text" size="40" runat="server" />
		<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="Title" ErrorMessage="请输入名称" /></td></tr>
	<tr><td align="right">网址：</td><td><input id="Content" type="text" size="40" value="http://" runat="server" />
		<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="Content" ErrorMessage="请输入网址" Display="Dynamic" />
		<asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="Content" ValidationExpression="https?://.+" ErrorMessage="网址以http://开头" Display="Dynamic" /></td></tr>
	<tr><td></td><td><asp:LinkButton id="LinkButton1" runat="server">保存</asp:LinkButton> | <asp:LinkButton id="Rebutton" runat="server" CausesValidation="false">返回</asp:LinkButton></td></tr>
</table>
