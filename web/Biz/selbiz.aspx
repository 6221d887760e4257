<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="selbiz.aspx.cs" Inherits="Biz_selbiz" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>选择固定流程</title>
    <base target="_self" />
    <link href="../css/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript">
    function setSelBiz(oid, name, path, deptOID, deptName) {
        window.returnValue = oid == null ? null : [oid, name, path, deptOID, deptName];
        window.close();
    }
    </script>
</head>
<body scroll="no">
    <form id="form1" runat="server">
    <table width="100%" cellpadding="0" cellspacing="0" border="0">
        <tr>
            <td>
                <asp:TreeView ID="theTree" runat="server" ExpandDepth="0" ShowLines="true">
                    <SelectedNodeStyle CssClass="treeSelectedNode" />
                </asp:TreeView>
            </td>
        </tr>
        <tr>
            <td align="center">
                <input class="imgbtn" style="display: <%= selallButtonDisplay %>;" type="button" value="全 部" onclick="setSelBiz(-1, '(全部)', '', 0, '')" />&nbsp;<input class="imgbtn" type="button" value="关 闭" onclick="setSelBiz(null, null, null, null, null)" />
            </td>
        </tr>
    </table>
    </form>
</body>
</html>
