<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="userright.aspx.cs" Inherits="mis_admin_userright" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>用户权限</title>
    <base target="_self" />
    <link href="../../Css/grid.css" type="text/css" rel="stylesheet" />
    <link href="../mis.css" type="text/css" rel="stylesheet" />
    <script src="../../Js/ModalDialog.js" type="text/javascript"></script>
    <script src="../mis.js" type="text/javascript"></script>
    <script type="text/javascript">
        var currentClassName;
        function post(cmd, useroid, username, val) {
            document.getElementById("fieldVal1").value = username;
            document.getElementById("fieldVal2").value = val;
            postCmd(cmd, useroid);
        }
        function onxxxcheckclicked(col, useroid, username) { post("rt" + col, useroid, username, (event.srcElement || event.target).checked ? "1" : "0"); }
        function delit(useroid, username) { if (confirm("确定要移除【" + username + "】吗？")) post("del", useroid, username, ""); }
        // the user picker answers "oid,name,department oid,department path"
        function onadd() {
            return misdlg("选择用户", "../../Biz/seldeptuser.aspx?rootoid=5000", 400, 380, function (v) {
                if (!v) return;
                var arr = String(v).split(",");
                post("add", arr[0], arr[1], "");
            });
        }
        function onremoveall() { if (confirm("确定要移除所有用户吗？")) post("removeall", "", "", ""); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <input type="hidden" id="fieldArg" name="fieldArg" />
        <input type="hidden" id="fieldCmd" name="fieldCmd" />
        <input type="hidden" id="fieldVal1" name="fieldVal1" />
        <input type="hidden" id="fieldVal2" name="fieldVal2" />
        <div style="padding: 5px; font-size: 10pt;">
            <%= HttpUtility.HtmlEncode(tbCNName) %>(<%= HttpUtility.HtmlEncode(tbName) %>)
            <input type="button" class="imgbtn" value="添加用户" onclick="onadd();" />
            <input type="button" class="imgbtn" value="移除所有用户" onclick="onremoveall();" />
        </div>
        <div style="padding: 5px;">
            <%= dsHtmlString %>
        </div>
    </form>
</body>
</html>
