<%@ page language="C#" autoeventwireup="true" CodeBehind="left.aspx.cs" inherits="UserManage_left" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>用户管理</title>
    <link href="../../Css/Tree.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript">
        // 跟随新增节点: the tree's selected node (the one found) is brought to the top of the tree's area.
        function insertNodeAtTop(follow) {
            var tree = document.getElementById("Tree"), sel = tree.querySelector(".TreeSelect");
            if (follow && sel) tree.scrollTop = sel.offsetTop - tree.offsetTop;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" border="0">
            <tr>
                <td>
                    <input id="isfolovtop" type="checkbox" onclick="javascript: insertNodeAtTop(this.checked);" />&nbsp;跟随新增节点&nbsp;&nbsp;&nbsp;
                    <asp:TextBox ID="txtFindValue" runat="server" Width="150px" CssClass="TEXT"></asp:TextBox>
                    <asp:ImageButton ID="btnFind" runat="server" ImageUrl="~/Images/Search/s_seach.gif"
                        ImageAlign="AbsMiddle" OnClick="btnFind_Click" />&nbsp;
                </td>
            </tr>
            <tr>
                <td valign="top">
                    <div id="Tree" style="height: 100%; margin-left: 0px; overflow: auto;">
                        <asp:TreeView ID="CtrlTree" runat="server" SelectedNodeStyle-CssClass="TreeSelect"
                            SelectedNodeStyle-Font-Bold="True" ShowLines="True" NodeStyle-ImageUrl="~/Images/Tree/hot.gif">
                        </asp:TreeView>
                    </div>
                </td>
            </tr>
        </table>
        <table>
            <tr>
                <td valign="middle">
                        </td>
            </tr>
        </table>
    </form>
</body>
</html>
