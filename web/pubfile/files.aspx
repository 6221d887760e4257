<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="files.aspx.cs" Inherits="pubfile_files" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>文件</title>
    <link href="../Css/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript">
        var currentClassName = "";
        var catOID = "<%= catOID %>";
        function opendlg(url, onclose) {
            var w = window.open(url, "_blank", "width=480,height=260,resizable=yes");
            var t = setInterval(function () {
                if (w.closed) {
                    clearInterval(t);
                    onclose();
                }
            }, 500);
        }
        function postcmd(cmd, arg, val1) {
            document.getElementById("fieldCmd").value = cmd;
            document.getElementById("fieldArg").value = arg;
            document.getElementById("fieldVal1").value = val1;
            document.forms[0].submit();
        }
        function reloadcat() {
            parent.document.getElementById("frmcat").src = "cat.aspx?cat=" + catOID;
        }
        function viewAttach(fid, ext) {
            window.open("getf.aspx?o=" + fid, "_blank");
        }
        function dlattach(fid) {
            document.getElementById("fdl").src = "getf.aspx?o=" + fid;
        }
        function delattach(fid, name) {
            if (confirm("确定删除 " + name + " 吗？"))
                postcmd("del", fid, name);
        }
        function onmodfile(fid) {
            opendlg("modf.aspx?o=" + fid, function () { postcmd("reloadcur", "", ""); });
        }
        function onsort(col) {
            postcmd("sort", col, "");
        }
        function onupload() {
            opendlg("uf.aspx?cat=" + catOID, function () {
                var btn = document.getElementById("btnUpload");
                btn.onclick = null;
                btn.click();
            });
            return false;
        }
        function onnewcat() {
            opendlg("ncat.aspx?cat=" + catOID, reloadcat);
            return false;
        }
        function onrenamecat() {
            opendlg("rcat.aspx?cat=" + catOID, reloadcat);
            return false;
        }
        function onsubcatorders() {
            opendlg("catorder.aspx?cat=" + catOID, reloadcat);
            return false;
        }
    </script>
</head>
<body scroll="no" style="background-color: #FFFFFF;">
    <form id="form1" runat="server">
        <input type="hidden" id="fieldCmd" name="fieldCmd" value="" />
        <input type="hidden" id="fieldArg" name="fieldArg" value="" />
        <input type="hidden" id="fieldVal1" name="fieldVal1" value="" />
        <iframe id="fdl" src="about:blank" style="display: none;"></iframe>
        <table style="width: 100%; height: 100%;" border="0" cellpadding="0" cellspacing="0">
            <tr>
                <td style="height: 30px; font-size: 9pt;">
                    <asp:TextBox ID="txtFileName" runat="server" CssClass="inputbox"></asp:TextBox>
                    <asp:Button ID="btnSearch" runat="server" CssClass="imgbtn" Text="查 询" OnClick="btnSearch_Click" />
                    <asp:Button ID="btnUpload" runat="server" CssClass="imgbtn" Text="上传文件" Visible="false" OnClientClick="return onupload();" OnClick="btnUpload_Click" />
                    <asp:Button ID="btnNewCat" runat="server" CssClass="imgbtn" Text="新建目录" Visible="false" OnClientClick="return onnewcat();" />
                    <asp:Button ID="btnRenameCat" runat="server" CssClass="imgbtn" Text="重命名目录" Visible="false" OnClientClick="return onrenamecat();" />
                    <asp:Button ID="btnSubCatOrders" runat="server" CssClass="imgbtn" Text="子目录顺序" Visible="false" OnClientClick="return onsubcatorders();" />
                    <asp:Button ID="btnDelCat" runat="server" CssClass="imgbtn" Text="删除目录" Visible="false" OnClientClick="return confirm('确定删除当前目录及其中的文件吗？');" OnClick="btnDelCat_Click" />
                </td>
            </tr>
            <tr>
                <td>
                    <div style="width: 100%; height: 100%; overflow: auto;">
                        <%= dsHtmlString %>
                    </div>
                </td>
            </tr>
            <tr>
                <td style="height: 30px; font-size: 9pt; text-align: center; background-color: #EEEEEE;">
                    <asp:Label ID="lbPageTip" runat="server" Text="第0页 / 共0页"></asp:Label>
                    (每页显示<asp:TextBox ID="txtPageSize" runat="server" Text="20" CssClass="inputbox" Width="30px"></asp:TextBox>条记录)
                    <asp:ImageButton ID="imgbtnFirstPage" runat="server" CommandArgument="first" align="absmiddle" ImageUrl="~/Images/pager/frist.gif" OnClick="btnPageButton_Click" />
                    <asp:ImageButton ID="imgbtnPriorPage" runat="server" CommandArgument="previous" align="absmiddle" ImageUrl="~/Images/pager/pageup.gif" OnClick="btnPageButton_Click" />
                    <asp:ImageButton ID="imgbtnNextPage" runat="server" CommandArgument="next" align="absmiddle" ImageUrl="~/Images/pager/pagedown.gif" OnClick="btnPageButton_Click" />
                    <asp:ImageButton ID="imgbtnLastPage" runat="server" CommandArgument="last" align="absmiddle" ImageUrl="~/Images/pager/end.gif" OnClick="btnPageButton_Click" />
                    &nbsp;跳到第<asp:TextBox ID="txtGoToPage" runat="server" CssClass="inputbox" Width="30px"></asp:TextBox>页<asp:ImageButton ID="imgbtnGotoPage" runat="server" CommandArgument="goto" align="absmiddle" ImageUrl="~/Images/pager/submit.gif" OnClick="btnPageButton_Click" />
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
