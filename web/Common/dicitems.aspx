<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="common_dicitems.aspx.cs" Inherits="common_dicitems" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>码表维护</title>
    <link href="../CSS/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript" src="../Js/ModalDialog.js"></script>
    <script type="text/javascript">
        var currentClassName = "";
        function postcmd(cmd, arg, val2) {
            document.getElementById("fieldCmd").value = cmd;
            document.getElementById("fieldArg").value = arg;
            document.getElementById("fieldVal2").value = val2;
            document.forms[0].submit();
        }
        // The item editor in a dialog; onvalue gets what it hands back.
        function opendicitem(item, pitem, onvalue) {
            var dlg = createMDIWindow("数据项", 360, 180);
            dlg.setURL("adddicitem.aspx?name=" + encodeURIComponent(document.getElementById("ddlDicNames").value) + "&item=" + item + "&pitem=" + pitem);
            dlg.setMask(true);
            dlg.setCloseHandler(function (d, ret) { if (typeof (ret) != "undefined" && ret != null) onvalue(ret); });
            dlg.show();
        }
        function onadddic() {
            var name = prompt("请输入码表名称：", "");
            if (name == null || name.replace(/^\s+|\s+$/g, "") == "")
                return false;
            document.getElementById("fieldArg").value = name;
            return true;
        }
        function ondeldic(name) {
            return confirm("确定要删除码表 " + name + " 及其全部数据项吗？");
        }
        function onadddicitem(pitem, again) {
            opendicitem("", pitem, function (ret) { postcmd(again ? "afteradd" : "", ret, ""); });
        }
        function oneditdicitem(item, pitem) {
            opendicitem(item, pitem, function (ret) { postcmd("editdicitem", ret, ""); });
        }
        function ondeldicitem(item) {
            item = decodeURIComponent(item);
            if (confirm("确定要删除数据项 " + item + " 及其下级数据项吗？"))
                postcmd("deldicitem", item, "");
        }
        function onchangecolorder(item, pitem, up) {
            postcmd("changecolorder", decodeURIComponent(item), up);
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <input type="hidden" id="fieldCmd" name="fieldCmd" value="" />
    <input type="hidden" id="fieldArg" name="fieldArg" value="" />
    <input type="hidden" id="fieldVal2" name="fieldVal2" value="" />
    <table cellpadding="4" cellspacing="0" border="0" style="width: 100%;">
        <tr>
            <td style="font-size: 9pt;">
                码表：<asp:DropDownList ID="ddlDicNames" runat="server" AutoPostBack="True" OnSelectedIndexChanged="ddlDicNames_SelectedIndexChanged"></asp:DropDownList>
                <asp:Button ID="btnAddDic" runat="server" CssClass="imgbtn" Text="添加码表" OnClientClick="return onadddic()" OnClick="btnAddDic_Click" />
                <asp:Button ID="btnDelDic" runat="server" CssClass="imgbtn" Text="删除码表" OnClick="btnDelDic_Click" />
                <asp:Button ID="btnAddDicItem" runat="server" CssClass="imgbtn" Text="添加数据项" OnClick="btnAddDicItem_Click" />
            </td>
        </tr>
        <tr>
            <td>
                <%= dsHtmlString %>
            </td>
        </tr>
    </table>
    </form>
</body>
</html>
