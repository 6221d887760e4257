<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Menu.aspx.cs" Inherits="Common_GetOnLineUser_Menu" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>左侧菜单页</title>
    <link href="../../CSS/Tree.css" type="text/css" rel="stylesheet" />
</head>
<body>
    <form id="form2" runat="server">
        <table>
            <tr>
                <td>
                    <div>
                        <asp:TreeView ID="CtrlTree" runat="server" ShowLines="True" ExpandDepth="0" OnTreeNodePopulate="CtrlTree_TreeNodePopulate">
                            <SelectedNodeStyle CssClass="TreeSelect" />
                        </asp:TreeView>
                    </div>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
