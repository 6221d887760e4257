<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Main.aspx.cs" Inherits="UserControl_SelectUpPost_Main" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>岗位管理-【控制台】</title>
    <link href="../../../Css/Main.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="PostList" runat="server">
        <table border="0" cellpadding="0" cellspacing="0">
            <tr>
                <td valign="top" height="500px;" align="left">
                    <br />
                    &nbsp;&nbsp;&nbsp;<asp:Button ID="btnShowAll" runat="server" Text="显示所有机构下岗位" CssClass="ButtonCss" OnClick="btnShowAll_Click" /><br />
                    <div style="height:95%; overflow:auto">
                    <asp:RadioButtonList ID="rbl" runat="server" DataTextField="Name" DataValueField="OID" />
                    </div>
                </td>
            </tr>
        </table>
        <br />
        <asp:Button ID="btnOk" runat="server" Text="确　定" CssClass="ButtonCss" OnClick="btnOk_Click" />&nbsp;
        <asp:Button ID="btnCancle" runat="server" Text="取　消" CssClass="ButtonCss" OnClientClick="javascript:window.close();" />
    </form>
</body>
</html>
