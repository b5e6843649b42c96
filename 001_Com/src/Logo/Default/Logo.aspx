<%@ Page Language="C#" AutoEventWireup="false" Inherits="Com.Logo" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"></head>
<body style="margin:0">
<table width="100%" border="0"><tr>
<td width="110"><img src="mod.jpg" width="100" height="50"></td>
<td><b><%= SiteName %></b><br><%= Copyright %></td>
</tr></table>
</body>
</html>
