<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="deptright.aspx.cs" Inherits="mis_admin_deptright" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>权限设置</title>
    <base target="_self" />
    <link href="../../Css/grid.css" type="text/css" rel="stylesheet" />
    <link href="../mis.css" type="text/css" rel="stylesheet" />
    <script src="../../Js/ModalDialog.js" type="text/javascript"></script>
    <script src="../mis.js" type="text/javascript"></script>
    <script type="text/javascript">
        var currentClassName;
        function post(cmd, deptoid, deptname, val) {
            document.getElementById("fieldVal1").value = deptname;
            document.getElementById("fieldVal2").value = val;
            postCmd(cmd, deptoid);
        }
        function onxxxcheckclicked(col, deptoid, deptname) { post("rt" + col, deptoid, deptname, (event.srcElement || event.target).checked ? "1" : "0"); }
        function delit(deptoid, deptname) { if (confirm("确定要移除【" + deptname + "】吗？")) post("del", deptoid, deptname, ""); }
        // the department picker answers "name:oid"
        function onadd() {
            return misdlg("选择部门", "../../Common/UserControl/DepSelect.aspx", 300, 360, function (v) {
                if (!v) return;
                var arr = v.split(":");
                post("add", arr[1], arr[0], "");
            });
        }
        function onaddall() { post("addall", "", "", ""); }
        function onremoveall() { if (confirm("确定要移除所有部门吗？")) post("removeall", "", "", ""); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <input type="hidden" id="fieldArg" name="fieldArg" />
        <input type="hidden" id="fieldCmd" name="fieldCmd" />
        <input type="hidden" id="fieldVal1" name="fieldVal1" />
        <input type="hidden" id="fieldVal2" name="fieldVal2" />
        <div style="padding: 5px;">
            <input type="button" class="imgbtn" value="添加部门" onclick="onadd();" />
            <input type="button" class="imgbtn" value="添加所有部门" onclick="onaddall();" />
            <input type="button" class="imgbtn" value="移除所有部门" onclick="onremoveall();" />
        </div>
        <div style="padding: 5px;">
            <%= dsHtmlString %>
        </div>
    </form>
</body>
</html>
