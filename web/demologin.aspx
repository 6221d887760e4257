<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="demologin.aspx.cs" Inherits="demologin" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>协作门户 - 演示登录</title>
    <script type="text/javascript">
        function seluser(userID, userName) {
            document.getElementById("userID").value = userID;
            document.getElementById("userName").value = userName;
            document.getElementById("ClientScreenWidth").value = screen.width;
            document.getElementById("ClientScreenHeight").value = screen.height;
            document.forms[0].submit();
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <input type="hidden" id="userID" name="userID" value="" />
        <input type="hidden" id="userName" name="userName" value="" />
        <input type="hidden" id="ClientScreenWidth" name="ClientScreenWidth" />
        <input type="hidden" id="ClientScreenHeight" name="ClientScreenHeight" />
        <%= errMsg %>
        <div><a href="javascript:seluser('', 'refreshusers');">刷新</a> <a href="<%= consoleUrl %>">管理控制台</a></div>
        <asp:TreeView ID="theTree" runat="server" ShowLines="True"></asp:TreeView>
    </form>
</body>
</html>
