<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="biztree.aspx.cs" Inherits="common_biztree" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>查看业务树</title>
    <link href="../css/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript">
    function showtrace(procOID) {
        window.open("../CurWork/TraceEntryList.aspx?proc=" + procOID, "_blank", "width=1000,height=500,resizable=yes,scrollbars=yes");
    }
    function docmd(cmd, arg, parentoid) {
        var f = document.forms["form1"];
        f.fieldCmd.value = cmd;
        f.fieldArg.value = arg;
        f.parentoid.value = parentoid;
        f.submit();
    }
    function onmodechkclick() {
        document.getElementById("chkspanHasSubOnly").style.display = document.getElementById("chkUseSubMode").checked ? "inline" : "none";
    }
    </script>
</head>
<body style="margin: 5px;">
    <form id="form1" runat="server">
    <input type="hidden" id="fieldCmd" name="fieldCmd" />
    <input type="hidden" id="fieldArg" name="fieldArg" />
    <input type="hidden" id="parentoid" name="parentoid" value="<%= parentOID %>" />
    <input type="hidden" id="hidReason" runat="server" />
    <table border="0" cellpadding="0" cellspacing="0" style="width: 100%;">
        <tr>
            <td style="font-size: 9pt; padding: 5px;">
                工作主题：<asp:TextBox ID="txtSubject" runat="server" CssClass="inputbox" Width="300px" MaxLength="40" autocomplete="off"></asp:TextBox>
                <asp:RadioButtonList ID="rdlistStates" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" CssClass="chkorrdbox">
                    <asp:ListItem Value="-1">全部</asp:ListItem>
                    <asp:ListItem Value="2" Selected="True">运行中</asp:ListItem>
                    <asp:ListItem Value="4">已暂停</asp:ListItem>
                    <asp:ListItem Value="10">已结束</asp:ListItem>
                    <asp:ListItem Value="14">被中止</asp:ListItem>
                </asp:RadioButtonList>
                <asp:Button ID="btnSearch" runat="server" Text=" 查 询 " CssClass="imgbtn" OnClick="btnSearch_Click" />
                <br />
                发起时间：<asp:TextBox ID="txtStartDate" runat="server" Width="80px" CssClass="inputbox" onclick="ShowDateControl(this);"></asp:TextBox>
                <span>到：</span><asp:TextBox ID="txtEndDate" runat="server" Width="80px" CssClass="inputbox" onclick="ShowDateControl(this);"></asp:TextBox>
                <asp:CheckBox ID="chkUseSubMode" runat="server" CssClass="chkorrdbox" Checked="true" Text="使用上下游方式浏览" onclick="onmodechkclick()" />
                <span id="chkspanHasSubOnly" class="chkorrdbox" style="display: <%= chkHasSubOnlyDisplay %>;"><input type="checkbox" id="chkHasSubOnly" name="chkHasSubOnly" <%= hasSubOnly %> /><label for="chkHasSubOnly">只显示有下游流程的</label></span>
            </td>
        </tr>
        <tr>
            <td>
                <div id="dsDiv" style="width: 100%; overflow: auto;">
                    <%= dsHtmlString %>
                </div>
            </td>
        </tr>
        <tr>
            <td style="height: 35px;" align="center">
                <div style="height: 100%; overflow: hidden; font-size: 9pt; padding: 8px;">
                    <asp:Label ID="lbPageTip" runat="server" Text="第0页 / 共0页"></asp:Label>
                    <asp:ImageButton ID="imgbtnFirstPage" runat="server" CommandArgument="first" align="absmiddle" ImageUrl="~/Images/pager/frist.gif" OnClick="btnPageButton_Click" />&nbsp;
                    <asp:ImageButton ID="imgbtnPriorPage" runat="server" CommandArgument="previous" align="absmiddle" ImageUrl="~/Images/pager/pageup.gif" OnClick="btnPageButton_Click" />&nbsp;
                    <asp:ImageButton ID="imgbtnNextPage" runat="server" CommandArgument="next" align="absmiddle" ImageUrl="~/Images/pager/pagedown.gif" OnClick="btnPageButton_Click" />&nbsp;
                    <asp:ImageButton ID="imgbtnLastPage" runat="server" CommandArgument="last" align="absmiddle" ImageUrl="~/Images/pager/end.gif" OnClick="btnPageButton_Click" />
                    &nbsp;跳到第<asp:TextBox ID="txtGoToPage" runat="server" Width="20px"></asp:TextBox>页<asp:ImageButton ID="imgbtnGotoPage" runat="server" CommandArgument="Goto" align="absmiddle" ImageUrl="~/Images/pager/submit.gif" OnClick="btnPageButton_Click" />
                    <input type="hidden" id="hidPageCount" runat="server" />
                    <input type="hidden" id="hidPageNumber" runat="server" />
                </div>
            </td>
        </tr>
    </table>
    </form>
</body>
</html>
