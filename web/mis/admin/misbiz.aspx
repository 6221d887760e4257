<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="mis_admin_misbiz.aspx.cs" Inherits="mis_admin_misbiz" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>mis_admin_misbiz</title>
</head>
<body>
    <form id="form1" runat="server">
        <input type="hidden" id="fieldArg" name="fieldArg" />
        <input type="hidden" id="fieldCmd" name="fieldCmd" />
        <input type="hidden" id="fieldVal1" name="fieldVal1" />
        <%= dsHtmlString %>
    </form>
</body>
</html>
