<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="deptmsg.aspx.cs" Inherits="mis_admin_deptmsg" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>mis_admin_deptmsg</title>
</head>
<body>
    <form id="form1" runat="server">
        <input type="hidden" id="fieldArg" name="fieldArg" />
        <input type="hidden" id="fieldCmd" name="fieldCmd" />
        <%= dsHtmlString %>
    </form>
</body>
</html>
