<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SelectMultipyDep.aspx.cs" Inherits="SelectOptions_SelectBulletinNotice_SelectMultipyDep" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>选择通知公告阅读单位</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:TreeView ID="CtrlTree" runat="server" ShowLines="true" ShowCheckBoxes="All"
            OnTreeNodePopulate="CtrlTree_TreeNodePopulate" OnTreeNodeCheckChanged="CtrlTree_TreeNodeCheckChanged">
        </asp:TreeView>
        <p>
            <asp:Button ID="btnOk" runat="server" CssClass="ButtonCss" Text="确　定" OnClick="btnOk_Click" />&nbsp;
            <asp:Button ID="btnCancle" runat="server" CssClass="ButtonCss" Text="取　消" OnClick="btnCancle_Click" />
        </p>
    </form>
</body>
</html>
