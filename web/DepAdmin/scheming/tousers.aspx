<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="tousers.aspx.cs" Inherits="DepAdmin_scheming_tousers" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <base target="_self" />
    <title>设置接收人</title>
    <script type="text/javascript" src="../../js/util.js"></script>
    <script type="text/javascript" src="../../Js/ModalDialog.js"></script>
    <script type="text/javascript">
        var picked = false;
        function onadd() {
            if (picked) { picked = false; return true; }
            var dlg = createMDIWindow("选择用户", 600, 420);
            dlg.setURL("../../Common/UserControl/SelectUser/Index.aspx?DEPOID=<%= norviNia.Web.Common.SysBizInfo.SysBizString.Instance.DepRoot %>");
            dlg.setCloseHandler(function (d, v) { if (v) { document.getElementById("txtHideArg").value = v.split(",").length < 3 ? v + "," : v; picked = true; document.getElementById("btnAdd").click(); } });
            dlg.show();
            return false;
        }
    </script>
    <link href="./edit.css" type="text/css" rel="stylesheet" />
</head>
<body>
    <form id="form1" runat="server">
    <div class="panelLine">
        <span style="float: left; padding-top: 3px;">接收人：</span>
        <div style="float: right">
            <asp:Button ID="btnAdd" runat="server" ToolTip="添加" OnClientClick="return onadd()" CssClass="minibuttoncss" Text="+" OnClick="btnAdd_Click" /><asp:Button ID="btnRemove" runat="server" ToolTip="移除" CssClass="minibuttoncss" Text="-" OnClick="btnRemove_Click" /><asp:Button ID="btnClear" runat="server" ToolTip="移除全部" CssClass="minibuttoncss" Text="C" OnClick="btnClear_Click" />
        </div>
    </div>
    <div class="panelLine">
        <input id="txtHideArg" name="txtHideArg" type="hidden" />
        <asp:ListBox ID="listCtrl" runat="server" Rows="25" Font-Size="9pt" Width="99%"></asp:ListBox>
    </div>
    <div class="panelLine" style="text-align: center; padding-top: 5px;">
        <asp:Button ID="btnOK" runat="server" CssClass="buttoncss" Width="50px" Text="确 定" OnClick="btnOK_Click" />
        &nbsp;&nbsp;
        <input type="button" value="取 消" class="buttoncss" style="width: 50px;" onclick="window.close()" />
    </div>
    </form>
</body>
</html>
