<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AddDown.aspx.cs" Inherits="ActualPost_AddDown" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>添加直接下级实体岗位</title>
    <link href="../../Css/Main.css" type="text/css" rel="stylesheet" />
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%">
            <tr>
                <td><%= HttpUtility.HtmlEncode(shortName) %>：添加直接下级实体岗位</td>
                <td align="right">
                    <asp:Button ID="btnSave" runat="server" Text="保存" CssClass="ButtonCssTop" OnClick="btnSave_Click" />
                    <asp:Button ID="btnReturn" runat="server" Text="返回" CssClass="ButtonCssTop" OnClick="btnReturn_Click" />
                </td>
            </tr>
        </table>
        <table>
            <tr>
                <td>基础岗位<br /><asp:ListBox ID="lstLeftBasicPost" runat="server" SelectionMode="Multiple" Rows="20" Width="220px"></asp:ListBox></td>
                <td>
                    <asp:Button ID="btnSendToRight" runat="server" Text="&gt;&gt;" CssClass="ButtonCss" OnClick="btnSendToRight_Click" /><br /><br />
                    <asp:Button ID="BtnSendToLeft" runat="server" Text="&lt;&lt;" CssClass="ButtonCss" OnClick="BtnSendToLeft_Click" />
                </td>
                <td>要添加的岗位<br /><asp:ListBox ID="lstRightBasicPost" runat="server" SelectionMode="Multiple" Rows="20" Width="220px"></asp:ListBox></td>
            </tr>
        </table>
        <asp:Label ID="TipInfo" runat="server" ForeColor="Red"></asp:Label>
    </form>
</body>
</html>
