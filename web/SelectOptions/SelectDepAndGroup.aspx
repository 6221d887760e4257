<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SelectDepAndGroup.aspx.cs" Inherits="SelectOptions_SelectDepAndGroup" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>选择部门</title>
    <base target="_self" />
    <link href="../Css/Left.css" type="text/css" rel="stylesheet" />
</head>
<body class="leftMenubg">
    <form id="form1" runat="server">
        <asp:TreeView ID="CtrlTree" runat="server" ShowLines="True" Width="90%" ExpandDepth="0" EnableClientScript="false" PopulateNodesFromClient="false" OnTreeNodePopulate="CtrlTree_TreeNodePopulate">
            <SelectedNodeStyle CssClass="TreeSelect" Font-Bold="True" />
            <NodeStyle ImageUrl="~/Images/TreeTop/Cert.gif" />
        </asp:TreeView>
    </form>
</body>
</html>
