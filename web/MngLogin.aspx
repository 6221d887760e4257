<%@ Page Language="C#" AutoEventWireup="true" Inherits="MNGLogin" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>管理控制台</title>
</head>
<body>
    <form id="form1" runat="server">
        <input type="hidden" id="ClientScreenWidth" name="ClientScreenWidth" />
        <input type="hidden" id="ClientScreenHeight" name="ClientScreenHeight" />
        <table style="margin: 120px auto 0 auto;">
            <tr>
                <td>登录ID：</td>
                <td><asp:TextBox ID="txtUserName" runat="server" Width="160px"></asp:TextBox></td>
            </tr>
            <tr>
                <td>密　码：</td>
                <td><asp:TextBox ID="txtPwd" runat="server" TextMode="Password" Width="160px"></asp:TextBox></td>
            </tr>
            <tr>
                <td></td>
                <td><asp:Button ID="btnLogin" runat="server" Text="登录" OnClick="btnLogin_Click"
                    OnClientClick="document.getElementById('ClientScreenWidth').value = screen.width; document.getElementById('ClientScreenHeight').value = screen.height;" /></td>
            </tr>
            <tr>
                <td colspan="2"><%= idtip %><br /><asp:Label ID="lbError" runat="server" ForeColor="Red"></asp:Label></td>
            </tr>
        </table>
        <div><%= LogRDArea %></div>
        <div><%= LogCRArea %></div>
    </form>
</body>
</html>
