<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="def.aspx.cs" Inherits="pubfile_def" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title><%= NewAssistant.PublicFileRootText %></title>
    <link href="../Css/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript">
        function selcat(oid, namepath) {
            document.getElementById("catpath").innerText = namepath;
            document.getElementById("frmfiles").src = "files.aspx?cat=" + oid;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <table border="0" cellpadding="0" cellspacing="0" class="tbfill" style="width: 100%; height: 100%;">
        <tr>
            <td class="tdfrmtop" colspan="2" style="height: 24px;">
                <%= NewAssistant.PublicFileRootText %>：<span id="catpath"></span>
            </td>
        </tr>
        <tr>
            <td style="width: 220px;">
                <iframe id="frmcat" name="frmcat" src="cat.aspx" frameborder="0" style="width: 100%; height: 100%;"></iframe>
            </td>
            <td>
                <iframe id="frmfiles" name="frmfiles" src="about:blank" frameborder="0" style="width: 100%; height: 100%;"></iframe>
            </td>
        </tr>
    </table>
    </form>
</body>
</html>
