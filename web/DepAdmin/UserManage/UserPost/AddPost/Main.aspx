<%@ Page Language="C#" AutoEventWireup="true" Inherits="UserManage_UserPost_AddPost_Main" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>岗位管理-【控制台】</title>
    <link href="../../../../Css/Main.css" type="text/css" rel="stylesheet" />
</head>
<body>
    <form id="PostList" runat="server">
    <table border="0" cellpadding="0" cellspacing="0" style="width: 100%; height: 100%">
        <tr>
            <td style="height: 25px; padding-left: 5px;">
                <asp:Button ID="btnShowAll" runat="server" Text="显示所有岗位" CssClass="ButtonCss" Visible="false" OnClick="btnShowAll_Click" />
                <%=deptname%>
            </td>
        </tr>
        <tr>
            <td>
                <div style="width: 100%; height: 100%; overflow: auto;">
                    <asp:RadioButtonList ID="rdoPost" runat="server" DataTextField="Name" DataValueField="OID">
                    </asp:RadioButtonList>
                </div>
            </td>
        </tr>
        <tr>
            <td style="height: 50px;">
                <asp:Label ID="TipInfo" runat="server" Width="90%" ForeColor="Red"></asp:Label><br />
                &nbsp;&nbsp;<asp:Button ID="btnOk" runat="server" Text="确　定" CssClass="ButtonCss" OnClick="btnOk_Click" />&nbsp;
                <asp:Button ID="btnCancle" runat="server" Text="取　消" CssClass="ButtonCss" OnClientClick="javascript:window.close();" />
            </td>
        </tr>
    </table>
    </form>
</body>
</html>
