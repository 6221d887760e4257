<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="indexbydept.aspx.cs" Inherits="DepAdmin_FixWFManage_indexbydept" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <title>固定流程</title>
    <link href="../../Css/Tree.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript">
        var selectedlnk = null;
        // 加粗所点的部门
        function selthislnk() {
            var e = window.event;
            if (selectedlnk) selectedlnk.style.fontWeight = "";
            selectedlnk = e.srcElement || e.target;
            selectedlnk.style.fontWeight = "bold";
        }
        // 右侧显示该部门的固定流程
        function showdeptflows(oid, name) {
            document.getElementById("flows").src = "Index.aspx?dept=" + oid + "&deptname=" + encodeURIComponent(name);
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" border="0" cellpadding="0" cellspacing="0">
            <tr>
                <td valign="top" style="width: 200px">
                    <asp:TreeView ID="theTreeView" runat="server" ShowLines="True">
                        <SelectedNodeStyle CssClass="TreeSelect" Font-Bold="True" />
                    </asp:TreeView>
                </td>
                <td valign="top">
                    <iframe id="flows" name="flows" width="100%" height="600" frameborder="0"></iframe>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
