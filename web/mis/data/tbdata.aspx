<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="tbdata.aspx.cs" Inherits="mis_data_tbdata" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title><%= pageTitle %></title>
    <link href="../../Css/grid.css" type="text/css" rel="stylesheet" />
    <link href="../mis.css" type="text/css" rel="stylesheet" />
    <script src="../../Js/CurWork/Include_Script0.js" type="text/javascript"></script>
    <script src="../../Js/ModalDialog.js" type="text/javascript"></script>
    <script src="../mis.js" type="text/javascript"></script>
    <script type="text/javascript">
        var currentClassName;
        var tb = '<%= HttpUtility.JavaScriptStringEncode(tb) %>';
        // a new record (details.aspx) and rows from an Excel file (imp.aspx): both answer "1" when they saved,
        // and the list then shows all rows again
        function onadd() {
            return misdlg('添加数据', 'details.aspx?tb=' + encodeURIComponent(tb) + '&o=0', 700, 500, function (v) {
                if (v == '1') __doPostBack('lnkbtnAdd', '');
            });
        }
        function onimport() {
            return misdlg('导入数据', 'imp.aspx?tb=' + encodeURIComponent(tb), 400, 200, function (v) {
                if (v == '1') __doPostBack('lnkbtnImport', '');
            });
        }
        // the rows of the list (with its filter) as an Excel file
        function onexport(count) {
            window.open('exp.aspx?tb=' + encodeURIComponent(tb));
            return false;
        }
        function ondelall() {
            return confirm('<%= delAllCfmMsg %>');
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <input type="hidden" id="fieldCmd" name="fieldCmd" /><input type="hidden" id="fieldArg" name="fieldArg" />
    <table class="groupNav" cellspacing="3px" cellpadding="0px" style="width: 100%; height: 100%;">
        <tr>
            <td style="height: 30px; font-size: 9pt;">
                录入时间
                <asp:TextBox runat="server" ID="txtSearchDTFrom" CssClass="inputbox" Width="70px"></asp:TextBox>
                <asp:DropDownList ID="ddlStartTimeHH" runat="server">
                </asp:DropDownList><span>点</span><asp:DropDownList ID="ddlStartTimeMM" runat="server">
                </asp:DropDownList><span>分</span>
                到
                <asp:TextBox runat="server" ID="txtSearchDTTo" CssClass="inputbox" Width="70px"></asp:TextBox>
                <asp:DropDownList ID="ddlEndTimeHH" runat="server">
                </asp:DropDownList><span>点</span><asp:DropDownList ID="ddlEndTimeMM" runat="server">
                </asp:DropDownList><span>分</span>
                关键数据项包含
                <asp:TextBox runat="server" ID="txtSearchText" CssClass="inputbox"></asp:TextBox>
                <asp:Button ID="btnSearch" CssClass="imgbtn" Text="查询" runat="server" OnClick="btnSearch_Click" />
                &nbsp;
                <asp:LinkButton ID="lnkbtnAdd" runat="server" Text="添加" OnClientClick="return onadd()" OnClick="lnkbtnAdd_Click" />
                <asp:LinkButton ID="lnkbtnExport" runat="server" Text="导出" />
                <asp:LinkButton ID="lnkbtnImport" runat="server" Text="导入" OnClientClick="return onimport()" OnClick="lnkbtnImport_Click" />
                <asp:LinkButton ID="lnkbtnDelAll" runat="server" Text="删除全部" OnClick="lnkbtnDelAll_Click" />
            </td>
        </tr>
        <tr>
            <td style="vertical-align: top;">
               <div style="width: 100%; height: 100%; padding: 5px; overflow: auto;">
                    <%= dsHtmlString %>
               </div>
            </td>
        </tr>
        <tr>
            <td style="height: 30px; font-size: 9pt; text-align: center; background-color: #EEEEEE;">
              <asp:Label runat="server" ID="lbPageTip" Text="第0页 / 共0页"></asp:Label>
             (每页显示<asp:TextBox ID="txtPageSize" CssClass="inputbox" Text="100" 
                    Width="30px" runat="server"></asp:TextBox>条记录)
              <asp:ImageButton CommandArgument="first" align="absmiddle" ImageUrl="~/Images/pager/frist.gif" ID="imgbtnFirstPage"
                        runat="server" OnClick="btnPageButton_Click" />
              <asp:ImageButton CommandArgument="previous" align="absmiddle" ImageUrl="~/Images/pager/pageup.gif"
                        ID="imgbtnPriorPage" runat="server" OnClick="btnPageButton_Click"/>
               <asp:ImageButton CommandArgument="next" align="absmiddle" ImageUrl="~/Images/pager/pagedown.gif" ID="imgbtnNextPage"
                        runat="server" OnClick="btnPageButton_Click"/>
                 <asp:ImageButton CommandArgument="last" align="absmiddle" ImageUrl="~/Images/pager/end.gif" ID="imgbtnLastPage"
                      runat="server" OnClick="btnPageButton_Click"/>
                &nbsp;跳到第<asp:TextBox ID="txtGoToPage" CssClass="inputbox" Width="30px" runat="server"></asp:TextBox>页<asp:ImageButton CommandArgument="goto" align="absmiddle" ImageUrl="~/Images/pager/submit.gif" ID="imgbtnGotoPage" runat="server" OnClick="btnPageButton_Click"/>
            </td>
        </tr>
    </table>
    </form>
</body>
</html>
