<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="seldept.aspx.cs" Inherits="Biz_seldept" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>机构选择</title>
    <base target="_self" />
    <link href="../css/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript">
    function setSelDept(oid, path, name) {
        window.returnValue = [oid, path, name];
        window.close();
    }
    function selme() {
        var deptOID = parseInt('<%= NewAssistant.CurrentUserDeptOID %>', 10);
        setSelDept(deptOID, '<%= HttpUtility.JavaScriptStringEncode(NewAssistant.CurrentUserDeptPathName) %>', '<%= HttpUtility.JavaScriptStringEncode(NewAssistant.CurrentUserDeptName) %>');
    }
    </script>
</head>
<body style="background-color: #EDF5FC;" scroll="no">
    <form id="form1" runat="server">
    <table width="100%" cellpadding="0" cellspacing="0" border="0">
        <tr>
            <td>
                <asp:TreeView ID="theTree" runat="server" ExpandDepth="1">
                    <SelectedNodeStyle CssClass="treeSelectedNode" />
                </asp:TreeView>
            </td>
        </tr>
        <tr>
            <td align="center">
                <input class="imgbtn" style="display: <%= selmeButtonDisplay %>;" type="button" value="选择自己所属机构" onclick="selme()" />&nbsp;<input class="imgbtn" style="display: <%= clearButtonDisplay %>;" type="button" value="清除选择" onclick="setSelDept('', '', '')" />&nbsp;<input class="imgbtn" type="button" value="关 闭" onclick="setSelDept(null, null, null)" />
            </td>
        </tr>
    </table>
    </form>
</body>
</html>
