<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Menu.aspx.cs" Inherits="Archives_Menu" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>左侧菜单页</title>
    <link href="../CSS/Tree.css" type="text/css" rel="stylesheet" />
</head>
<body class="monitorandstastic">
    <form id="form1" runat="server">
        <div class="BorderDiv">
            <div class="TableTitle">
                组织机构列表</div>
            <div id="TreeDiv" style="height:484px; width: 200px; overflow: auto; text-align: left;">
                <asp:TreeView ID="CtrlTree" runat="server" ShowLines="true" Width="90%" ExpandDepth="0" EnableClientScript="false"
                    PopulateNodesFromClient="false" OnTreeNodePopulate="CtrlTree_TreeNodePopulate">
                    <SelectedNodeStyle CssClass="TreeSelect" Font-Bold="true" />
                </asp:TreeView>
            </div>
        </div>
    </form>
</body>
</html>
