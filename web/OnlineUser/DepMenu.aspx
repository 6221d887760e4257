<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DepMenu.aspx.cs" Inherits="OnlineUser_DepMenu" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>部门</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:TreeView ID="CtrlTree" runat="server" ShowLines="true" OnTreeNodePopulate="CtrlTree_TreeNodePopulate">
        </asp:TreeView>
    </form>
</body>
</html>
