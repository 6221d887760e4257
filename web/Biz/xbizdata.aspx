<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Biz_xbizdata.aspx.cs" Inherits="Biz_xbizdata" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>业务数据</title>
    <link href="../Css/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript" src="../Js/ModalDialog.js"></script>
    <script type="text/javascript">
        var qs = location.search.replace(/^\?/, "");
        function getarg(name) {
            var m = new RegExp("(^|&)" + name + "=([^&]*)").exec(qs);
            return m ? m[2] : "";
        }
        function opendlg(page, postbackid) {
            var w = window.open(page + "?tb=" + getarg("name") + "&_sk=" + getarg("_sk"), "_blank", "width=700,height=420,resizable=yes");
            var t = setInterval(function () {
                if (w.closed) {
                    clearInterval(t);
                    __doPostBack(postbackid, "");
                }
            }, 300);
            return false;
        }
        // A shortened value: its whole text (in the hidden text area id) shown in a dialog.
        function wkcomm_viewvaluebyid(caption, id) {
            var dlg = createMDIWindow(caption, 480, 300);
            dlg.setURL("../common/showtxt.aspx?nobt=1&title=" + encodeURIComponent(caption)
                + "&valcode=" + encodeURIComponent("parent.document.getElementById('" + id + "').value"));
            dlg.show();
        }
        function onexport(n) {
            window.open("xbizexport.aspx?type=" + getarg("type") + "&_sk=" + getarg("_sk") + "&cnname=" + getarg("cnname") + "&utf8=1");
            return false;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:LinkButton ID="lnkbtnFilters" runat="server" Text="筛选" OnClientClick="return opendlg('xbizfilter.aspx', 'lnkbtnFilters')" OnClick="lnkbtnFilters_Click" />
        <asp:LinkButton ID="lnkbtnSort" runat="server" Text="排序" OnClientClick="return opendlg('xbizsort.aspx', 'lnkbtnSort')" OnClick="lnkbtnSort_Click" />
        <asp:LinkButton ID="lnkbtnExport" runat="server" Text="导出" />
        <asp:Label ID="lbPageTip" runat="server" />
        <asp:ImageButton ID="imgbtnFirstPage" runat="server" ImageUrl="~/Images/pager/frist.gif" CommandArgument="first" OnClick="btnPageButton_Click" />
        <asp:ImageButton ID="imgbtnPriorPage" runat="server" ImageUrl="~/Images/pager/pageup.gif" CommandArgument="previous" OnClick="btnPageButton_Click" />
        <asp:ImageButton ID="imgbtnNextPage" runat="server" ImageUrl="~/Images/pager/pagedown.gif" CommandArgument="next" OnClick="btnPageButton_Click" />
        <asp:ImageButton ID="imgbtnLastPage" runat="server" ImageUrl="~/Images/pager/end.gif" CommandArgument="last" OnClick="btnPageButton_Click" />
        <asp:TextBox ID="txtGoToPage" runat="server" Width="40px" />
        <asp:ImageButton ID="imgbtnGotoPage" runat="server" ImageUrl="~/Images/pager/submit.gif" CommandArgument="goto" OnClick="btnPageButton_Click" />
        <%= dsHtmlString %>
    </form>
</body>
</html>
