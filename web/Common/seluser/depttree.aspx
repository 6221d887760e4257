<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="depttree.aspx.cs" Inherits="Common_seluser_depttree" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>无标题页</title>
    <link href="../../css/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript">
    // A department chosen in the tree: the picker (top) lists its posts and users.
    var oldselnode = null;
    function onseldept(oid, path) {
        top._initdeptoid = oid;
        top._initdeptnamepath = path;
        top.initdept();
    }
    function selthislnk() {
        if (oldselnode) oldselnode.style.fontWeight = "";
        oldselnode = event.srcElement;
        oldselnode.style.fontWeight = "bold";
    }
    </script>
</head>
<body scroll="no">
    <form id="form1" runat="server">
    <table>
        <tr>
            <td>
                <div>
                    <asp:TreeView ID="theTree" runat="server" ExpandDepth="1" Width="95%" ShowLines="True">
                    </asp:TreeView>
                </div>
            </td>
        </tr>
    </table>
    </form>
</body>
</html>
