<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="frm.aspx.cs" Inherits="custbizdata_frm" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>业务数据统计</title>
    <link href="../Css/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript">
        function setSelCat(catoid, catoids, catpath) {
            document.getElementById("frmMain").src = "logs.aspx?cats=" + catoids;
        }
        function setSelLeaf(oid, catpath, name) {
            document.getElementById("frmMain").src = "st.aspx?o=" + oid + "&_a1ts=" + new Date().getTime();
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table border="0" cellpadding="2" cellspacing="0" style="width: 100%; height: 100%">
            <tr>
                <td style="width: 240px; vertical-align: top;">
                    <asp:TreeView ID="theTree" runat="server" ShowLines="true" ExpandDepth="1" />
                </td>
                <td style="vertical-align: top;">
                    <iframe id="frmMain" name="frmMain" style="width: 100%; height: 100%;" frameborder="0"></iframe>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
