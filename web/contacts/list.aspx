<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="list.aspx.cs" Inherits="contacts_list" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>通讯录</title>
    <link href="../Css/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript">
        var currentClassName = "";
        function ondel(oid, name) {
            if (!confirm("确定删除 " + name + " 吗？"))
                return;
            document.getElementById("fieldCmd").value = "del";
            document.getElementById("fieldArg").value = oid;
            document.forms[0].submit();
        }
        function onedit(oid) {
            window.open("add.aspx?o=" + oid);
        }
        // 新建联系人: the page stays open for the next contact; the list is reloaded when it is closed
        function onadd() {
            var w = window.open("add.aspx");
            var t = setInterval(function () {
                if (w.closed) {
                    clearInterval(t);
                    document.getElementById("fieldCmd").value = "reload";
                    document.forms[0].submit();
                }
            }, 500);
        }
    </script>
</head>
<body scroll="no" style="background-color: #FFFFFF;">
    <form id="form1" runat="server">
        <input type="hidden" id="fieldCmd" name="fieldCmd" value="" />
        <input type="hidden" id="fieldArg" name="fieldArg" value="" />
        <table style="width: 100%; height: 100%;" border="0" cellpadding="0" cellspacing="0">
            <tr>
                <td style="height: 30px;">
                    <div>
                        <div style="float: left; font-size: 9pt;">
                            <asp:DropDownList ID="ddlLXRBM" runat="server">
                            </asp:DropDownList>
                            <asp:TextBox ID="txtLXRXM" runat="server" CssClass="inputbox"></asp:TextBox>
                                            </div>
                                            <div style="float: left; font-size: 9pt;">
                                                &nbsp;<asp:Button ID="btnSearch" runat="server" CssClass="imgbtn" Text="查 询" OnClick="btnSearch_Click" />
                                                <input type="button" class="imgbtn" value="新建联系人" onclick="onadd();" />
                        </div>
                    </div>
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
                    (每页显示<asp:TextBox ID="txtPageSize" runat="server" Text="100" CssClass="inputbox" Width="30px"></asp:TextBox>条记录)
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
