<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="list.aspx.cs" Inherits="notice_list" %>
<%@ Register TagPrefix="msp" Namespace="MSPractice.Web.UI.WebControls" Assembly="MSPractice.Web" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>无标题页</title>
    <link href="../Css/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript" src="../Js/ModalDialog.js"></script>
    <script type="text/javascript">
        function onviewntc(oid) {
            var dlg = createMDIWindow("通知公告", 760, 560);
            dlg.setURL("o.aspx?o=" + oid);
            dlg.setMask(true);
            dlg.setCloseHandler(function () { document.getElementById("btnSearch").click(); });
            dlg.show();
        }
        function ondel(oid, title) {
            if (!confirm("确定要删除《" + title + "》吗？")) return;
            document.getElementById("fieldCmd").value = "del";
            document.getElementById("fieldArg").value = oid;
            document.getElementById("fieldVal1").value = title;
            document.forms[0].submit();
        }
    </script>
</head>
<body scroll="no" style="background-color: #FFFFFF;">
    <form id="form1" runat="server">
        <input type="hidden" id="fieldCmd" name="fieldCmd" /><input type="hidden" id="fieldArg" name="fieldArg" /><input type="hidden" id="fieldVal1" name="fieldVal1" />
        <table cellspacing="0" cellpadding="0" style="width: 100%; height: 100%;">
            <tr>
                <td style="height: 30px;">
                    <div style="float: left; font-size: 9pt; padding-top: 5px;">
                        <asp:RadioButtonList ID="rdStates" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
                            <asp:ListItem Value="0" Text="全部"></asp:ListItem>
                            <asp:ListItem Value="1" Text="未发布"></asp:ListItem>
                            <asp:ListItem Value="2" Text="已发布" Selected="True"></asp:ListItem>
                        </asp:RadioButtonList>
                    </div>
                    <div style="float: left; font-size: 9pt; padding-left: 2px; padding-top: 5px;"><%= sblnk %>标题：</div>
                    <div style="float: left; font-size: 9pt;"><asp:TextBox ID="txtTitle" runat="server" CssClass="inputbox"></asp:TextBox></div>
                    <div style="float: left; font-size: 9pt; padding-left: 2px; padding-top: 5px;"><asp:Label ID="lbTimeDesc" runat="server" Font-Size="9pt" Text="时间从："></asp:Label></div>
                    <div style="float: left; font-size: 9pt;"><msp:MspCalendar ID="calStart" runat="server" AutoPosition="true" /></div>
                    <div style="float: left; font-size: 9pt; padding-top: 5px;">到</div>
                    <div style="float: left; font-size: 9pt;"><msp:MspCalendar ID="calEnd" runat="server" AutoPosition="true" /></div>
                    <div style="float: left; font-size: 9pt;">
                        &nbsp;<asp:Button ID="btnSearch" runat="server" CssClass="imgbtn" Text="查 询" OnClick="btnSearch_Click" />
                        &nbsp;<asp:Button ID="btnNew" runat="server" CssClass="imgbtn" Text="新 建" OnClientClick="onviewntc('');return false;" />
                    </div>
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
