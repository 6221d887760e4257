<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="tbusers.aspx.cs" Inherits="DepAdmin_BusinessPlan_Catalog_tbusers" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>授权用户</title>
    <base target="_self" />
    <link href="../../../Css/grid.css" type="text/css" rel="stylesheet" />
    <link href="../../../Css/formds.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript">
        var currentClassName;
        function openModal(url, title, w, h) { return window.showModalDialog(url, title, 'dialogWidth:' + w + 'px;dialogHeight:' + h + 'px'); }
        function setfieldCmd(cmd) { document.forms[0].fieldCmd.value = cmd; }
        function onclear() {
            return confirm("确定要清空所有授权用户吗？");
        }
        function onadd() {
            var b = openModal("../../../Common/org/SelectUsers.aspx?s=0", "选择用户", 400, 600);
            if (b) {
                document.forms[0].fieldArg.value = b.value;
                return true;
            }
            return false;
        }
        function ondept(oid, username, deptoid) {
            var url = "../../../Common/org/SetDataAuthDept.aspx?s=0&wfoid=0&useroid=" + oid + "&departmentoid=" + deptoid + "&title=" + username;
            var ret = openModal(url, "设置数据权限", 900, 500);
            if (ret) {
                document.forms[0].fieldArg.value = oid + "," + username + "," + ret.value + "," + ret.label;
                setfieldCmd("adddept");
                document.forms[0].submit();
            }
        }
        function onrowfilter(oid) {
            document.forms[0].fieldArg.value = oid + "," + ((event.srcElement || event.target).checked ? "1" : "0");
            setfieldCmd("rowfilter");
            document.forms[0].submit();
        }
        function ondel(oid, cn) {
            if (!confirm("确定要删除用户 '" + cn + "' 授权吗？")) return;
            document.forms[0].fieldArg.value = oid + "," + cn;
            setfieldCmd("del");
            document.forms[0].submit();
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <input type="hidden" id="fieldCmd" name="fieldCmd" />
    <input type="hidden" id="fieldArg" name="fieldArg" />
    <div>
        <div style="float: left; font-size: 10pt;"><%= Server.HtmlEncode(cnname) %>(<%= Server.HtmlEncode(xbizName) %>)</div>
        <div style="float: right; font-size: 10pt; padding-right: 5px;">
            <asp:LinkButton ID="lnkbtnAdd" runat="server" OnClientClick="return onadd()" OnClick="lnkbtnAdd_Click">添加</asp:LinkButton>
            <asp:LinkButton ID="lnkbtnClear" runat="server" OnClientClick="return onclear()" OnClick="lnkbtnClear_Click">清空</asp:LinkButton>
        </div>
    </div>
    <div style="clear: both; padding: 5px;">
        <%= dsHtmlString %>
    </div>
    </form>
</body>
</html>
