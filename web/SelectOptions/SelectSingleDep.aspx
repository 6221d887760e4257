<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SelectSingleDep.aspx.cs" Inherits="SelectOptions_SelectSingleDep" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>单部门选择页</title>
    <link href="../Css/Main.css" type="text/css" rel="stylesheet" />
    <script language="javascript" src="../Js/Pager.js" type="text/javascript" ></script>
</head>
<body scroll="no">
    <form id="form1" runat="server">
        <table width="100%">
            <tr>
                <td>
                <table width="100%">
                    <tr>
                        <td colspan="2"><asp:ListBox ID="LBox_Selected" runat="server" CssClass="InputCSS" Width="100%" Height="156px"></asp:ListBox></td>
                    </tr>
                    <tr>
                        <td style="width: 179px">&nbsp;
                            <asp:Label ID="Lab_Tip" runat="server" ForeColor="Maroon" Visible="False" Width="142px"></asp:Label></td>
                        <td align="right"><asp:Button ID="Btn_Cancle" runat="server" CssClass="ButtonCss" Text="取 消" OnClick="Btn_Cancle_Click" />&nbsp;
                            <asp:Button ID="Btn_Submit" runat="server" CssClass="ButtonCSS" Text="确 定" OnClick="Btn_Submit_Click" /></td>
                    </tr>
                </table>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
