<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="mine.aspx.cs" Inherits="notice_mine" %>
<%@ Register TagPrefix="msp" Namespace="MSPractice.Web.UI.WebControls" Assembly="MSPractice.Web" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>我的通知公告</title>
    <link href="../Css/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript">
        function onreadntc(oid) {
            window.open("r.aspx?o=" + oid);
        }
    </script>
</head>
<body scroll="no" style="background-color: #FFFFFF;">
    <form id="form1" runat="server">
        <table cellspacing="0" cellpadding="0" style="width: 100%; height: 100%;">
            <tr>
                <td style="height: 30px; font-size: 9pt;">
                    <asp:RadioButtonList ID="rdStates" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
                        <asp:ListItem Value="0" Text="全部" Selected="True"></asp:ListItem>
                        <asp:ListItem Value="1" Text="未读"></asp:ListItem>
                        <asp:ListItem Value="2" Text="已读"></asp:ListItem>
                    </asp:RadioButtonList>
                    标题：<asp:TextBox ID="txtTitle" runat="server" CssClass="inputbox"></asp:TextBox>
                    发布时间从：<msp:MspCalendar ID="calStart" runat="server" AutoPosition="true" />
                    到<msp:MspCalendar ID="calEnd" runat="server" AutoPosition="true" />
                    <asp:Button ID="btnSearch" runat="server" CssClass="imgbtn" Text="查 询" OnClick="btnSearch_Click" />
                </td>
            </tr>
            <tr>
                <td>
                    <div style="width: 100%; overflow: auto;">
                        <%= dsHtmlString %>
                    </div>
                </td>
            </tr>
            <tr>
            <td style="height: 30px; font-size: 9pt; text-align: center; background-color: #EEEEEE;">
                <asp:Label runat="server" ID="lbPageTip" Text="第0页 / 共0页"></asp:Label>
                (每页显示<asp:TextBox ID="txtPageSize" CssClass="inputbox" Text="100" Width="30px" runat="server"></asp:TextBox>条记录)
                <asp:ImageButton CommandArgument="first" ImageUrl="~/Images/pager/frist.gif" ID="imgbtnFirstPage" runat="server" OnClick="btnPageButton_Click" />
                <asp:ImageButton CommandArgument="previous" ImageUrl="~/Images/pager/pageup.gif" ID="imgbtnPriorPage" runat="server" OnClick="btnPageButton_Click" />
                <asp:ImageButton CommandArgument="next" ImageUrl="~/Images/pager/pagedown.gif" ID="imgbtnNextPage" runat="server" OnClick="btnPageButton_Click" />
                <asp:ImageButton CommandArgument="last" ImageUrl="~/Images/pager/end.gif" ID="imgbtnLastPage" runat="server" OnClick="btnPageButton_Click" />
                &nbsp;跳到第<asp:TextBox ID="txtGoToPage" CssClass="inputbox" Width="30px" runat="server"></asp:TextBox>页<asp:ImageButton CommandArgument="goto" ImageUrl="~/Images/pager/submit.gif" ID="imgbtnGotoPage" runat="server" OnClick="btnPageButton_Click" />
            </td>
            </tr>
        </table>
    </form>
</body>
</html>
