<%@ Page Language="C#" AutoEventWireup="false" Inherits="Com.index" %>
<html><body><asp:Label id="page" runat="server" /></body></html>
