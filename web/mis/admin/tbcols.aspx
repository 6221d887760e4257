<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="tbcols.aspx.cs" Inherits="mis_admin_tbcols" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>mis_admin_tbcols</title>
</head>
<body>
    <form id="form1" runat="server">
        <input type="hidden" id="fieldArg" name="fieldArg" />
        <input type="hidden" id="fieldCmd" name="fieldCmd" />
        <input type="hidden" id="modcolname" name="modcolname" />
        <%= dsHtmlString %>
    </form>
</body>
</html>
