<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DepAdmin_BusinessPlan_Catalog_czxforms.aspx.cs" Inherits="DepAdmin_BusinessPlan_Catalog_czxforms" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>定制表单</title>
    <link href="../../../Css/formds.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript" src="../../../Js/ModalDialog.js"></script>
    <script type="text/javascript">
        var currentClassName;
        function post(cmd, arg) {
            var f = document.forms[0];
            f.fieldCmd.value = cmd; f.fieldArg.value = arg;
            f.submit();
        }
        function openForm(q) {
            var d = createMDIWindow('定制表单', 500, 400);
            d.setURL('addczxforms.aspx?' + q);
            d.setMask(true);
            d.setCloseHandler(function (d, v) { if (v) post('editok', ''); });
            d.show();
            return false;
        }
        function addit() { return openForm('catalog=<%= catalogOID %>'); }
        function editit(oid) { openForm('xform=' + oid); }
        function delit(oid, cn) { if (confirm('确认要删除【' + cn + '】吗?')) post('del', oid); }
        function onshq(oid, cn) { window.open('xrptusers.aspx?oid=' + oid + '&cnname=' + encodeURIComponent(cn)); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <input type="hidden" name="fieldCmd" /><input type="hidden" name="fieldArg" />
    <div>
        <div><%= Server.HtmlEncode(codeName) %>&nbsp;下的定制表单</div>
        <div style="float:right; padding-right:30px">
            <asp:Button ID="btnAdd" runat="server" Text="添  加" CssClass="ButtonCss" OnClientClick="return addit();" OnClick="btnAdd_Click" />
            <asp:Button ID="btnReturn" runat="server" Text="返  回" CssClass="ButtonCss" OnClick="btnReturn_Click" />
        </div>
    </div>
    <div id="divDataSet" style="width: 95%; margin: 10px; padding: 3px 10px 10px 10px">
        <%= dsHtmlString %>
    </div>
    </form>
</body>
</html>
