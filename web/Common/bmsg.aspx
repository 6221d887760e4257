<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="bmsg.aspx.cs" Inherits="Common_bmsg" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>系统广播</title>
    <link href="../CSS/Main.css" rel="stylesheet" type="text/css" />
    <script language="javascript" type="text/javascript" src="../Js/Calendar.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table>
            <tr>
                <td>广播内容：<asp:Label ID="lbTip" runat="server"></asp:Label></td>
            </tr>
            <tr>
                <td><asp:TextBox ID="txtMsg" runat="server" TextMode="MultiLine" Rows="8" Width="500px"></asp:TextBox></td>
            </tr>
            <tr>
                <td>
                    截止时间：<asp:TextBox ID="txtExpireDate" runat="server" CssClass="TEXT" Width="100px"></asp:TextBox>
                    <asp:TextBox ID="txtExpireTime" runat="server" CssClass="TEXT" Width="50px"></asp:TextBox>
                    <asp:Button ID="btnSave" runat="server" CssClass="ButtonCss" Text="保  存" OnClick="btnSave_Click" />
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
