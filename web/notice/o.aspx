<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="o.aspx.cs" Inherits="notice_o" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title><%= pageTitle %></title>
    <base target="_self" />
    <link href="../Css/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript" src="../Js/ModalDialog.js"></script>
    <script type="text/javascript">
        // Opens url in a dialog; what it hands back goes to onvalue, and the button btn then posts.
        var picked = false;
        function dlg(title, url, w, h, btn, onvalue) {
            if (picked) { picked = false; return true; }
            var d = createMDIWindow(title, w, h);
            d.setURL(url);
            d.setMask(true);
            d.setCloseHandler(function (d, ret) {
                if (!ret) return;
                onvalue(ret);
                picked = true;
                document.getElementById(btn).click();
            });
            d.show();
            return false;
        }
        function onaddattach() {
            return dlg("添加附件", "uf.aspx?o=<%= ntcOID %>", 460, 200, "btnAddAttach", function (ret) { document.getElementById("txtAttachToAdd").value = ret; });
        }
        function ondlattach() {
            var lst = document.getElementById("listAttach");
            if (lst.selectedIndex < 0) return false;
            window.open("getf.aspx?r=0&o=" + lst.options[lst.selectedIndex].value);
            return false;
        }
        function onrelease() {
            return dlg("发布", "s.aspx?o=<%= ntcOID %>", 720, 420, "btnRelease", function () { });
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <input type="hidden" id="txtAttachToAdd" name="txtAttachToAdd" />
        <table class="dsTable2" border="0" cellpadding="4" cellspacing="0" style="width: 100%;">
            <tr><td nowrap>标题：</td><td><asp:TextBox ID="txtTitle" runat="server" CssClass="inputbox" Width="500px"></asp:TextBox></td></tr>
            <tr><td nowrap>内容：</td><td><asp:TextBox ID="txtBody" runat="server" TextMode="MultiLine" Rows="12" Width="500px"></asp:TextBox></td></tr>
            <tr>
                <td nowrap>附件：</td>
                <td>
                    <asp:ListBox ID="listAttach" runat="server" Rows="4" Width="400px"></asp:ListBox>
                    <asp:Button ID="btnAddAttach" runat="server" Text="添加" OnClientClick="return onaddattach();" OnClick="btnAddAttach_Click" />
                    <asp:Button ID="btnRemoveAttach" runat="server" Text="移除" OnClick="btnRemoveAttach_Click" />
                    <asp:Button ID="btnDownloadAttach" runat="server" Text="下载" OnClientClick="return ondlattach();" />
                    <br />
                    <asp:CheckBox ID="chkOpenLastAttach" runat="server" Text="阅读时自动打开最后一个附件" />
                    <asp:CheckBox ID="chkHideLastAttach" runat="server" Text="在附件列表中隐藏最后一个附件" />
                </td>
            </tr>
            <tr><td nowrap>创建：</td><td><asp:Label ID="lbCREATETIME" runat="server"></asp:Label></td></tr>
            <tr><td nowrap>发布：</td><td><asp:Label ID="lbRELEASETIME" runat="server"></asp:Label></td></tr>
            <tr><td nowrap>接收人：</td><td><%= htmlReceivers %></td></tr>
            <tr>
                <td colspan="2" align="center">
                    <asp:Button ID="btnSave" runat="server" Text="保 存" OnClick="btnSave_Click" />
                    <asp:Button ID="btnRelease" runat="server" Text="发 布" OnClientClick="return onrelease();" OnClick="btnRelease_Click" />
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
