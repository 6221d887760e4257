<%@ Page Language="C#" AutoEventWireup="true" Inherits="Base" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>部门管理控制台</title>
    <style type="text/css">
        html, body, form { margin: 0; padding: 0; height: 100%; overflow: hidden; }
        iframe { display: block; width: 100%; border: 0; }
    </style>
    <script type="text/javascript">
        // Called by the tree pages once loaded (DEPTBUSINESSCATALOG/left.aspx); the console opens no waiting window.
        function CloseModalWin2() {
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <div style="height: 30px; line-height: 30px; padding-left: 8px; background-color: #2C73AB; color: White; font-weight: bold;">
            部门管理控制台 - <%= GetParaValue("UserNameCn") %>
            <a href="javascript:openWin('../pass.aspx','更改密码','1,4',0);" style="color: White; margin-left: 20px;">修改密码</a>
            <a href="../MngLogin.aspx" target="_top" style="color: White; margin-left: 10px;">退出</a>
        </div>
        <iframe id="MiddleFrame" name="MiddleFrame" src="Frame.aspx" style="height: calc(100% - 30px);"></iframe>
        <% if (GetParaValue("action") == "mod") { %>
        <script type="text/javascript">openWin('../pass.aspx', '更改密码', '1,4', 0);</script>
        <% } %>
    </form>
</body>
</html>
