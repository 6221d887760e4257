<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="tbusers.aspx.cs" Inherits="DepAdmin_BusinessPlan_Catalog_tbusers" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>授权用户</title>
    <base target="_self" />
    <link href="../../../Css/grid.css" type="text/css" rel="stylesheet" />
    <link href="../../../Css/formds.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript" src="../../../Js/ModalDialog.js"></script>
    <script type="text/javascript">
        var currentClassName;
        // Opens url in a dialog; onvalue gets the value it hands back.
        function openModal(url, title, w, h, onvalue) {
            var d = createMDIWindow(title, w, h);
            d.setURL(url);
            d.setMask(true);
            d.setCloseHandler(function (d, v) { if (v) onvalue(v); });
            d.show();
        }
        function setfieldCmd(cmd) { document.forms[0].fieldCmd.value = cmd; }
        function onclear() {
            return confirm("确定要清空所有授权用户吗？");
        }
        function onadd() {
            // the user picker (the administrator's department tree) answers "userOID,name"; lnkbtnAdd posts it in fieldArg
            if (picked) { picked = false; return true; }
            openModal("../../../Common/UserControl/SelectUser/Index.aspx?DEPOID=<%= Session["PostDep"] %>", "选择用户", 600, 480, function (v) {
                document.forms[0].fieldArg.value = v;
                picked = true;
                document.getElementById("lnkbtnAdd").click();
            });
            return false;
        }
        var picked = false;
        function ondept(oid, username, deptoid) {
            // the department picker answers "name:departmentOID"
            openModal("../../../Common/UserControl/DepSelect.aspx", "设置数据权限", 300, 500, function (v) {
                var a = v.split(":");
                document.forms[0].fieldArg.value = oid + "," + username + "," + a[1] + "," + a[0];
                setfieldCmd("adddept");
                document.forms[0].submit();
            });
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
