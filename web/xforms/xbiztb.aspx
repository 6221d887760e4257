<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="xbiztb.aspx.cs" Inherits="xforms_xbiztb" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head>
    <title>xbiztb</title>
    <link href="../css/grid.css" type="text/css" rel="stylesheet" />
    <script src="../Js/util.js" type="text/javascript"></script>
    <script type="text/javascript">
    // The record page (xbizrec.aspx) opens in the frame frmreccard below the list: to add a row, or to change the row of a key.
    function showrec(url) {
        var f = document.getElementById("frmreccard");
        f.src = url + "&_ts=" + new Date().getTime();
        f.style.display = "block";
    }
    function onadd() {
        showrec("xbizrec.aspx?xbiz=<%= xbizName %>&assign=<%= assignOID %>&post=<%= performerPostOID %>");
    }
    function onedit(pks) {
        showrec("xbizrec.aspx?xbiz=<%= xbizName %>&assign=<%= assignOID %>&post=<%= performerPostOID %>&pks=" + encodeURIComponent(pks));
    }
    function oncardedit() {
        onedit(document.getElementById("hdCardPKFilter").value);
    }
    // Commands posted back with their argument: delete a row, switch the view.
    function docmd(cmd, arg) {
        document.getElementById("fieldCmd").value = cmd;
        document.getElementById("fieldArg").value = arg;
        document.forms[0].submit();
    }
    function ondel(pks) {
        if (confirm("确定删除此记录吗？")) docmd("delete", pks);
    }
    function oncarddel() {
        ondel(document.getElementById("hdCardPKFilter").value);
    }
    function onswitchview(n) {
        docmd("switchview", n);
    }
    function clearclientcmd() {
        document.getElementById("fieldCmd").value = "";
        document.getElementById("fieldArg").value = "";
    }
    // The record page saved a row: the list is shown again.
    function onreload() {
        document.getElementById("frmreccard").style.display = "none";
        docmd("", "");
    }
    function onreccancel() {
        document.getElementById("frmreccard").style.display = "none";
    }
    // The rows are downloaded when there are not more than the site allows.
    function ondl() {
        clearclientcmd();
        var maxRows = parseInt('<%= NewAssistant.maxExportRows %>', 10);
        var recCount = parseInt('<%= TotalRecordCount %>', 10);
        if (maxRows > 0 && recCount > maxRows) {
            alert("数据超过" + maxRows + "条，不能下载。");
            return false;
        }
        return true;
    }
    </script>
</head>
<body scroll="no">
    <form id="form1" runat="server">
    <input id="fieldCmd" name="fieldCmd" type="hidden" />
    <input id="fieldArg" name="fieldArg" type="hidden" />
    <asp:HiddenField ID="hdCardPKFilter" runat="server" />
    <table cellpadding="0" cellspacing="0" border="0" style="width: 100%;">
        <tr>
            <td style="height: 30px;">
                <div style="float: left; font-size: 9pt; padding-left: 5px; padding-top: 6px;">
                <% if (assignOID > 0 && uisource == "wkitem") if (canAdd) if (alreadyHasData == false) { %>
                    <a href="javascript:onadd()"><span class="ops_add">添加</span></a>
                <% } %>
                <% if (assignOID > 0 && uisource == "wkitem") if (uiType != 0) if (cardCanEdit) { %>
                    <a href="javascript:oncardedit()"><span class="ops_edit">修改</span></a>
                <% } %>
                <% if (assignOID > 0 && uisource == "wkitem") if (uiType != 0) if (cardCanDelete) { %>
                    <a href="javascript:oncarddel()"><span class="ops_del">删除</span></a>
                <% } %>
                <% if (TotalRecordCount > 0) { %>
                    <asp:LinkButton ID="lnkbtnExport" runat="server" CssClass="dllinkbtn" OnClientClick="return ondl()" OnClick="lnkbtnExport_Click">下载</asp:LinkButton>
                <% } %>
                </div>
                <div style="float: left; padding-left: 10px; padding-top: 2px;">
                    <asp:DropDownList ID="ddlProcFlag" runat="server" Font-Size="9pt" AutoPostBack="true" Visible="false" OnSelectedIndexChanged="ddlProcFlag_SelectedIndexChanged">
                        <asp:ListItem Selected="True" Value="0">列出全部数据</asp:ListItem>
                        <asp:ListItem Value="1">列出当前业务的数据</asp:ListItem>
                        <asp:ListItem Value="2">列出非当前业务的数据</asp:ListItem>
                    </asp:DropDownList>
                </div>
            <% if (TotalRecordCount == 1) { %>
                <div style="float: right; font-size: 9pt; overflow: hidden; padding-right: 5px; padding-top: 6px;">
                    <a href="javascript:onswitchview(0)"><span class="<%= viewbtnclass0 %>">列表</span></a>
                    <a href="javascript:onswitchview(1)"><span class="<%= viewbtnclass1 %>">卡片(1列)</span></a>
                    <a href="javascript:onswitchview(2)"><span class="<%= viewbtnclass2 %>">卡片(2列)</span></a>
                    <a href="javascript:onswitchview(3)"><span class="<%= viewbtnclass3 %>">卡片(3列)</span></a>
                </div>
                <div style="float: right; font-size: 9pt; overflow: hidden; padding-top: 8px;">视图：</div>
            <% } else { %>
                <div style="float: right">&nbsp;</div>
            <% } %>
            </td>
        </tr>
        <tr>
            <td>
                <div id="cntdiv" style="width: 100%; height: 100%; padding: 5px; overflow: auto;<%= carddivcenter %>">
                    <table id="tbCard" runat="server" class="inputTable2" border="0" cellpadding="4" cellspacing="0"></table>
                    <%= dsHtmlString %>
                </div>
                <iframe id="frmreccard" name="frmreccard" frameborder="0" style="display: none; width: 100%; height: 260px;"></iframe>
            </td>
        </tr>
        <tr style="display: <%= pagerDisplay %>">
            <td style="height: 30px; background-color: #E0E0E0;">
                <div style="float: left; overflow: hidden; font-size: 9pt; padding: 3px 5px 0px 5px;">
                    每页显示<asp:TextBox ID="txtPageSize" runat="server" CssClass="inputbox" Width="35px" Text="15" />条数据
                </div>
                <div style="float: right; overflow: hidden; font-size: 9pt; padding-top: 5px; padding-right: 3px;">
                    <asp:Label ID="lbPageTip" runat="server" Text="第0页 / 共0页" />
                    <asp:ImageButton ID="imgbtnFirstPage" runat="server" OnClientClick="clearclientcmd()" CommandArgument="first" align="absmiddle" ImageUrl="~/Images/pager/frist.gif" OnClick="btnPageButton_Click" />
                    <asp:ImageButton ID="imgbtnPriorPage" runat="server" OnClientClick="clearclientcmd()" CommandArgument="previous" align="absmiddle" ImageUrl="~/Images/pager/pageup.gif" OnClick="btnPageButton_Click" />
                    <asp:ImageButton ID="imgbtnNextPage" runat="server" OnClientClick="clearclientcmd()" CommandArgument="next" align="absmiddle" ImageUrl="~/Images/pager/pagedown.gif" OnClick="btnPageButton_Click" />
                    <asp:ImageButton ID="imgbtnLastPage" runat="server" OnClientClick="clearclientcmd()" CommandArgument="last" align="absmiddle" ImageUrl="~/Images/pager/end.gif" OnClick="btnPageButton_Click" />
                    &nbsp;跳到第<asp:TextBox ID="txtGoToPage" runat="server" CssClass="inputbox" Width="20px" />页<asp:ImageButton ID="imgbtnGotoPage" runat="server" OnClientClick="clearclientcmd()" CommandArgument="goto" align="absmiddle" ImageUrl="~/Images/pager/submit.gif" OnClick="btnPageButton_Click" />
                </div>
            </td>
        </tr>
    </table>
    </form>
    <script type="text/javascript">
    // The session key of the table's columns, for the work page to release when it closes.
    var tmps1 = ";" + top.rmvsskeys + ";";
    var tmps2 = "<%= SchemasSSkeyname %>";
    if (tmps1.indexOf(";" + tmps2 + ";") < 0) {
        if (top.rmvsskeys == "" || top.rmvsskeys == undefined) top.rmvsskeys = tmps2; else top.rmvsskeys += ";" + tmps2;
    }
    </script>
</body>
</html>
