<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="pplans.aspx.cs" Inherits="Customer_pelnelia_pplans" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>物品采购计划</title>
    <link href="./comm.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript" src="../../Js/ModalDialog.js"></script>
    <script type="text/javascript">
    // Adding and editing a row open pplanedit.aspx in a dialog; the list is shown again when it saved (returnValue 1).
    function oneditrow(url) {
        var dlg = createMDIWindow("物品采购计划", 460, 360);
        dlg.setURL(url);
        dlg.setMask(true);
        dlg.setCloseHandler(function (d, v) { if (v == 1) document.getElementById("form1").submit(); });
        dlg.show();
        return false;
    }
    function onaddnew() { return oneditrow("pplanedit.aspx?assign=<%= assignOID %>"); }
    function onedit(oid) { oneditrow("pplanedit.aspx?assign=<%= assignOID %>&row=" + oid); }
    function ondelete(oid) {
        if (!confirm("确定要删除该行吗？")) return;
        document.getElementById("fieldCmd").value = "delete";
        document.getElementById("fieldArg").value = oid;
        document.getElementById("form1").submit();
    }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <input id="fieldCmd" name="fieldCmd" type="hidden" />
    <input id="fieldArg" name="fieldArg" type="hidden" />
    <div style="font-size: 10pt; color: Silver; text-align: center;">(定制表单示例)<br /><%= desc %></div>
    <table width="100%">
        <tr>
            <td><asp:Button ID="btnNew" runat="server" CssClass="btn" Visible="false" Text="添加" OnClientClick="return onaddnew();" OnClick="btnNew_Click" />
                <span style="font-size: 11pt; font-weight: bold;">物品采购计划(<%= yyyyMM %>)</span></td>
        </tr>
        <tr>
            <td>
                <div style="width: 100%; height: 100%; padding: 5px 5px 5px 5px; overflow: auto;">
                    <%= dsHtmlString %>
                </div>
            </td>
        </tr>
    </table>
    </form>
</body>
</html>
