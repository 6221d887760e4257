<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="cat.aspx.cs" Inherits="pubfile_cat" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>分类</title>
    <link href="../Css/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript">
        var selnd = null;
        function selcat(oid, namepath) {
            if (selnd) selnd.className = "ndnormal";
            selnd = document.getElementById("nd" + oid);
            if (selnd) selnd.className = "ndselected";
            parent.selcat(oid, namepath);
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <table border="0" cellpadding="0" cellspacing="0" class="tbfill">
        <tr>
            <td>
                <div style="width: 100%; height: 100%; padding: 2px; overflow: auto;">
                    <asp:TreeView ID="theTree" runat="server" ShowLines="true" ExpandDepth="1">
                    </asp:TreeView>
                </div>
            </td>
        </tr>
    </table>
    </form>
</body>
</html>
