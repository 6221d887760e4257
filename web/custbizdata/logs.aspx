<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="custbizdata_logs.cs" Inherits="custbizdata_logs" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>统计结果</title>
    <link href="../Css/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript">
        function onview(oid) {
            window.open("logdetail.aspx?o=" + oid, "_blank", "width=900,height=600,resizable=yes,scrollbars=yes");
        }
        function ondel(oid) {
            if (!confirm("确定要删除吗？")) return;
            document.getElementById("fieldCmd").value = "del";
            document.getElementById("fieldArg").value = oid;
            document.forms[0].submit();
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <input type="hidden" id="fieldCmd" name="fieldCmd" />
        <input type="hidden" id="fieldArg" name="fieldArg" />
        <asp:Label ID="lbPageTip" runat="server" Text="第0页 / 共0页" />
        每页 <asp:TextBox ID="txtPageSize" runat="server" Text="100" Width="40px" />
        <asp:ImageButton ID="imgbtnFirstPage" runat="server" ImageUrl="~/Images/pager/frist.gif" CommandArgument="first" ImageAlign="AbsMiddle" OnClick="btnPageButton_Click" />
        <asp:ImageButton ID="imgbtnPriorPage" runat="server" ImageUrl="~/Images/pager/pageup.gif" CommandArgument="previous" ImageAlign="AbsMiddle" OnClick="btnPageButton_Click" />
        <asp:ImageButton ID="imgbtnNextPage" runat="server" ImageUrl="~/Images/pager/pagedown.gif" CommandArgument="next" ImageAlign="AbsMiddle" OnClick="btnPageButton_Click" />
        <asp:ImageButton ID="imgbtnLastPage" runat="server" ImageUrl="~/Images/pager/end.gif" CommandArgument="last" ImageAlign="AbsMiddle" OnClick="btnPageButton_Click" />
        <asp:TextBox ID="txtGoToPage" runat="server" Width="40px" />
        <asp:ImageButton ID="imgbtnGotoPage" runat="server" ImageUrl="~/Images/pager/submit.gif" CommandArgument="goto" ImageAlign="AbsMiddle" OnClick="btnPageButton_Click" />
        <%= dsHtmlString %>
    </form>
</body>
</html>
