<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Left.aspx.cs" Inherits="SelectOptions_SelectBulletinNotice_Left" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>单位</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:TreeView ID="CtrlTree" runat="server" ShowLines="true" OnTreeNodePopulate="CtrlTree_TreeNodePopulate">
        </asp:TreeView>
    </form>
</body>
</html>
