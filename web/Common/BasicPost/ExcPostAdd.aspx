<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ExcPostAdd.aspx.cs" Inherits="BasicPost_ExcPostAdd" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>添加互斥岗位</title>
    <link href="../../CSS/Main.css" type="text/css" rel="stylesheet" />
</head>
<body>
    <form id="form1" runat="server">
        <table border="0" cellpadding="0" cellspacing="0" style="width: 100%">
            <tr>
                <td>
                    <asp:Label ID="lblNavigate" runat="server"></asp:Label>
                    <%= Server.HtmlEncode(basicPostName) %>
                    <br />
                    <asp:Label ID="TipInfo" runat="server" ForeColor="Red" Width="80%"></asp:Label><br />
        <table border="0" cellpadding="0" cellspacing="0" style="width: 60%">
            <tr>
                <td>
                    <asp:ListBox ID="lstLeftExcPost" runat="server" Height="300px" Width="160px" SelectionMode="Multiple"></asp:ListBox>
                </td>
                <td style="width: 79px">
                    <asp:Button ID="btnSendToRight" runat="server" Text=">>>>" CssClass="ButtonCss" Height="24px" Width="81px" OnClick="btnSendToRight_Click" />
                    <br />
                    <br />
                    <asp:Button ID="BtnSendToLeft" runat="server" Text="<<<<" CssClass="ButtonCss" Height="24px" Width="81px" OnClick="BtnSendToLeft_Click" />
                </td>
                <td style="width: 218px">
                    &nbsp;<asp:ListBox ID="lstRightExcPost" runat="server" Height="300px" Width="160px" SelectionMode="Multiple"></asp:ListBox></td>
            </tr>
                        <tr>
                            <td colspan="3" valign ="middle" height ="40px" style="padding-left:140px; text-align:left;">
                                <asp:Button ID="btnSave" runat="server" Text="确　定" CssClass="ButtonCss" Height="24px" Width="61px" OnClick="btnSave_Click" />
                                &nbsp;
                                <asp:Button ID="btnReturn" runat="server" Text="返  回" CssClass="ButtonCss" Height="24px" Width="61px" OnClick="btnReturn_Click" /></td>
                       </tr>
        </table>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
