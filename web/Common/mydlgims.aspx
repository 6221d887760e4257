<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="mydlgims.aspx.cs" Inherits="common_mydlgims" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>已发消息</title>
    <base target="_self" />
    <link href="../css/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript">
        function ondel(oid) {
            if (!confirm("删除这条消息吗？")) return;
            var f = document.forms[0], i = document.createElement("input");
            i.type = "hidden"; i.name = "deloid"; i.value = oid;
            f.appendChild(i); f.submit();
        }
        function ondelall() { return confirm("删除列出的全部消息吗？"); }
    </script>
</head>
<body scroll="no">
    <form id="form1" runat="server">
    <table style="width: 100%; height: 100%;" cellpadding="0" cellspacing="0">
        <tr>
            <td>
                <asp:DropDownList ID="ddlState" runat="server" AutoPostBack="True" OnSelectedIndexChanged="ddlState_SelectedIndexChanged">
                    <asp:ListItem Selected="True" Value="">全部消息</asp:ListItem>
                    <asp:ListItem Value="0">对方未收消息</asp:ListItem>
                    <asp:ListItem Value="1">对方已收消息</asp:ListItem>
                </asp:DropDownList>
                <asp:Button ID="btnDel" runat="server" CssClass="imgbtn" OnClientClick="return ondelall();" Text="删除" OnClick="btnDel_Click" />
            </td>
        </tr>
        <tr>
            <td>
                <div style="width: 100%; height: 100%; padding: 5px; overflow: auto;">
                    <%= dsHtmlString %>
                </div>
            </td>
        </tr>
        <tr>
            <td style="height: 30px; font-size: 9pt; background-color: #EEEEEE;" align="center">
                <asp:Label ID="lbPageTip" runat="server" Text="第0页 / 共0页"></asp:Label><asp:ImageButton ID="imgbtnFirstPage" runat="server" CommandArgument="first" align="absmiddle" ImageUrl="~/Images/pager/frist.gif" OnClick="btnPageButton_Click" />
                <asp:ImageButton ID="imgbtnPriorPage" runat="server" CommandArgument="previous" align="absmiddle" ImageUrl="~/Images/pager/pageup.gif" OnClick="btnPageButton_Click" />
                <asp:ImageButton ID="imgbtnNextPage" runat="server" CommandArgument="next" align="absmiddle" ImageUrl="~/Images/pager/pagedown.gif" OnClick="btnPageButton_Click" />
                <asp:ImageButton ID="imgbtnLastPage" runat="server" CommandArgument="last" align="absmiddle" ImageUrl="~/Images/pager/end.gif" OnClick="btnPageButton_Click" />
                &nbsp;跳到第<asp:TextBox ID="txtGoToPage" runat="server" CssClass="inputbox" Width="20px"></asp:TextBox>页<asp:ImageButton ID="imgbtnGotoPage" runat="server" CommandArgument="goto" align="absmiddle" ImageUrl="~/Images/pager/submit.gif" OnClick="btnPageButton_Click" />
            </td>
        </tr>
    </table>
    </form>
</body>
</html>
