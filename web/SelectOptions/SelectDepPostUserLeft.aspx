<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SelectDepPostUserLeft.aspx.cs" Inherits="SelectOptions_SelectDepPostUserLeft" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>组织机构树</title>
    <link href="../Css/Left.css" type="text/css" rel="stylesheet" />
</head>
<body class="leftMenubg">
    <form id="form1" runat="server">
        <table id="tableIsup" runat="server">
            <tr>
                <td><asp:LinkButton ID="lkAll" runat="server" OnClick="lkAll_Click">全部</asp:LinkButton>
                    <asp:LinkButton ID="lklevel2" runat="server" OnClick="lklevel2_Click">二级机构</asp:LinkButton></td>
            </tr>
        </table>
        <asp:TreeView ID="CtrlTree" runat="server" ShowLines="True" OnTreeNodePopulate="CtrlTree_TreeNodePopulate">
            <SelectedNodeStyle CssClass="TreeSelect" Font-Bold="True" />
        </asp:TreeView>
    </form>
</body>
</html>
