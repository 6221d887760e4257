<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="err.aspx.cs" Inherits="mis_admin_err" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>错误</title>
</head>
<body>
    <form id="form1" runat="server">
        <div style="padding: 10px; font-size: 10pt; color: red;"><%= errMsg %></div>
    </form>
</body>
</html>
