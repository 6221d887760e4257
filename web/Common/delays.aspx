<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="delays.aspx.cs" Inherits="common_delays" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>延时统计</title>
    <link href="../css/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript" src="../Js/CurWork/wkcomm.js"></script>
    <script type="text/javascript" src="../Js/CurWork/wkprocs.js"></script>
    <script type="text/javascript">
    function showdetail(oid, bizoid, subject) {
        if ("<%= candetail %>" == "1")
            wkcomm_showprocui(oid, 'delays', 0, <%= NewAssistant.n_isInECOS %>);
    }
    function refreshme() { docmd("refresh", ""); }
    function docmd(cmd, arg) {
        form1.fieldCmd.value = cmd;
        form1.fieldArg.value = arg;
        form1.submit();
    }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <input id="fieldCmd" name="fieldCmd" type="hidden" />
    <input id="fieldArg" name="fieldArg" type="hidden" />
    <table width="100%">
        <tr>
            <td style="padding-left: 5px; font-size: 9pt;">
                <span>工作主题：</span><asp:TextBox ID="txtSubject" runat="server" CssClass="inputbox" Width="200px" MaxLength="40" autocomplete="off" />
                <asp:RadioButtonList ID="rdlistStates" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
                    <asp:ListItem Value="-1">全部</asp:ListItem>
                    <asp:ListItem Value="2" Selected="True">运行中</asp:ListItem>
                    <asp:ListItem Value="10">已结束</asp:ListItem>
                </asp:RadioButtonList>
                &nbsp;&nbsp;<asp:Button ID="btnSearch" runat="server" Text=" 查 询 " CssClass="imgbtn" OnClick="btnSearch_Click" />
            </td>
        </tr>
        <tr>
            <td>
                <div id="divList"><%= dsHtmlString %></div>
            </td>
        </tr>
        <tr>
            <td style="height: 35px;" align="center">
                <div style="height: 100%; overflow: hidden; font-size: 9pt; padding: 8px;">
                    <asp:Label ID="lbPageTip" runat="server" Text="第0页 / 共0页" />
                    <asp:ImageButton ID="imgbtnFirstPage" runat="server" CommandArgument="first" align="absmiddle" ImageUrl="~/Images/pager/frist.gif" OnClick="btnPageButton_Click" />&nbsp;
                    <asp:ImageButton ID="imgbtnPriorPage" runat="server" CommandArgument="previous" align="absmiddle" ImageUrl="~/Images/pager/pageup.gif" OnClick="btnPageButton_Click" />&nbsp;
                    <asp:ImageButton ID="imgbtnNextPage" runat="server" CommandArgument="next" align="absmiddle" ImageUrl="~/Images/pager/pagedown.gif" OnClick="btnPageButton_Click" />&nbsp;
                    <asp:ImageButton ID="imgbtnLastPage" runat="server" CommandArgument="last" align="absmiddle" ImageUrl="~/Images/pager/end.gif" OnClick="btnPageButton_Click" />
                    &nbsp;跳到第<asp:TextBox ID="txtGoToPage" runat="server" CssClass="inputbox" Width="20px" />页<asp:ImageButton ID="imgbtnGotoPage" runat="server" CommandArgument="goto" align="absmiddle" ImageUrl="~/Images/pager/submit.gif" OnClick="btnPageButton_Click" />
                    <input type="hidden" id="hidPageCount" runat="server" />
                    <input type="hidden" id="hidPageNumber" runat="server" />
                </div>
            </td>
        </tr>
    </table>
    </form>
</body>
</html>
