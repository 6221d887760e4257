<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Common_WorkDateSet_wktimes.aspx.cs" Inherits="Common_WorkDateSet_wktimes" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>工作时间设置</title>
    <link href="../../CSS/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript" src="../../Js/ModalDialog.js"></script>
    <script type="text/javascript">
        var currentClassName = "";
        function openwktime(url) {
            var dlg = createMDIWindow("工作时间", 480, 200);
            dlg.setURL("addwktime.aspx" + url);
            dlg.setMask(true);
            dlg.setCloseHandler(function (d, ret) { if (ret == "1") document.forms[0].submit(); });
            dlg.show();
        }
        function onadd() {
            openwktime("");
            return false;
        }
        function onmod(f, t) {
            openwktime("?f=" + f + "&t=" + t);
        }
        function ondel(f, t) {
            if (!confirm("确定要删除 " + f + " 至 " + t + " 的工作时间吗？"))
                return;
            document.getElementById("fieldCmd").value = "del";
            document.getElementById("fieldArg").value = f;
            document.getElementById("fieldVal1").value = t;
            document.forms[0].submit();
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <input type="hidden" id="fieldCmd" name="fieldCmd" value="" />
    <input type="hidden" id="fieldArg" name="fieldArg" value="" />
    <input type="hidden" id="fieldVal1" name="fieldVal1" value="" />
    <table cellpadding="4" cellspacing="0" border="0" style="width: 100%;">
        <tr>
            <td style="font-size: 9pt;">
                <a href="settings.aspx">工作日设置</a>&nbsp;
                <asp:Button ID="btnAdd" runat="server" CssClass="imgbtn" Text="添 加" OnClientClick="return onadd()" OnClick="btnAdd_Click" />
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
