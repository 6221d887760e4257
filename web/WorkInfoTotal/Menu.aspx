<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="WorkInfoTotal_Menu.aspx.cs" Inherits="WorkInfoTotal_Menu" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>左侧菜单页</title>
</head>
<body class="monitorandstastic">
    <form id="form1" runat="server">
        <div class="BorderDiv">
            <div class="TableTitle">
                统计机构列表</div>
            <div id="TreeDiv" style="height: 500px; width: 208px; overflow: auto; text-align: left;">
                <asp:TreeView ID="CtrlTree" runat="server" ShowLines="True" Width="90%" ExpandDepth="1"
                    EnableClientScript="false" PopulateNodesFromClient="false" OnTreeNodePopulate="CtrlTree_TreeNodePopulate">
                    <SelectedNodeStyle CssClass="TreeSelect" Font-Bold="True" />
                </asp:TreeView>
            </div>
        </div>
    </form>
</body>
</html>
