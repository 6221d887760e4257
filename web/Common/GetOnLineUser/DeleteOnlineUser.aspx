<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DeleteOnlineUser.aspx.cs" Inherits="GetOnLineUser_DeleteOnlineUser" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>无标题页</title>
</head>
<body>
    <form id="form1" runat="server">
    <div>
    </div>
    </form>
</body>
</html>
