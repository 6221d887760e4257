<%@ Page Language="C#" AutoEventWireup="true" Inherits="WorkGroupManage_Post_AddUser_Main" CodeBehind="Main.aspx.cs" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head id="Head1" runat="server">
    <title>岗位管理-【控制台】</title>
    <link type="text/css" rel="stylesheet" href="../../../Css/Main.css" />
</head>
<body>
    <form id="PostList" runat="server">
    <table border="0" cellpadding="0" cellspacing="0" style="width: 100%; height: 100%">
        <tr>
            <td style="height: 30px;" align="center">
                <asp:Button ID="btnShowAll" runat="server" Text="显示该机构下所有用户" CssClass="ButtonCss"
                    Visible="false" onclick="btnShowAll_Click" />
            </td>
        </tr>
        <tr>
            <td>
                <div style="width: 100%; height: 100%; overflow: auto;">
                    <asp:CheckBoxList ID="chkUsers" runat="server">
                    </asp:CheckBoxList>
                </div>
            </td>
        </tr>
        <tr>
            <td style="height: 50px;">
                <asp:Label ID="TipInfo" runat="server" Width="90%" ForeColor="Red"></asp:Label><br />
                &nbsp;&nbsp;<asp:Button ID="btnOk" runat="server" Text="确　定" CssClass="ButtonCss" onclick="btnOk_Click" />&nbsp;
                <asp:Button ID="btnCancle" runat="server" CssClass="ButtonCss" OnClientClick="javascript:window.close();"
                    Text="关　闭" />
            </td>
        </tr>
    </table>
    </form>
</body>
</html>
