<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="def.aspx.cs" Inherits="mis_admin_def" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title><%= NewAssistant.misModuleName %>设置</title>
    <link href="../../Css/grid.css" type="text/css" rel="stylesheet" />
    <link href="../mis.css" type="text/css" rel="stylesheet" />
    <style type="text/css">
        #theTree { white-space: nowrap; }
        #theTree .ndsel { background-color: #316AC5; color: #ffffff; }
    </style>
    <script type="text/javascript">
        var selOID = 0;
        // a folder of the tree: its tables (tbs.aspx) show on the right
        function setSelCat(oid, path) {
            var nd = document.getElementById("nd" + selOID);
            if (nd) nd.className = "ndnormal";
            nd = document.getElementById("nd" + oid);
            if (nd) nd.className = "ndsel";
            selOID = oid;
            document.getElementById("selName").innerText = oid > 0 ? path : "(根目录)";
            document.getElementById("frmcnt").src = "tbs.aspx?cat=" + oid;
        }
    </script>
</head>
<body scroll="no">
    <form id="form1" runat="server">
        <table border="0" cellpadding="0" cellspacing="0" class="tbfill">
            <tr>
                <td class="tdtreetop" style="width: 220px;"><%= NewAssistant.misModuleName %>设置</td>
                <td class="tdtreetop">
                    <img src="../../Images/Treetop/Catalog.gif" align="absmiddle" alt="当前目录" />
                    <span id="selName"><%= selName %></span>
                </td>
            </tr>
            <tr>
                <td style="height: 100%; vertical-align: top;">
                    <div style="overflow: auto; width: 220px; height: 100%;">
                        <asp:TreeView ID="theTree" ShowLines="true" runat="server" ExpandDepth="1" />
                    </div>
                </td>
                <td>
                    <iframe id="frmcnt" name="frmcnt" src="<%= defUrl %>" frameborder="0" style="width: 100%; height: 100%;"></iframe>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
