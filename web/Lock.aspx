<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Lock.aspx.cs" Inherits="Lock" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>锁定系统</title>
</head>
<body>
    <form id="lock" runat="server">
        <div style="margin: 30px;">
            系统已锁定，请输入密码解锁：<br />
            <asp:TextBox ID="PWD" runat="server" TextMode="Password" Width="180px"></asp:TextBox>
            <asp:Button ID="btOk" runat="server" Text="解锁" OnClick="btOk_Click" />
        </div>
    </form>
</body>
</html>
