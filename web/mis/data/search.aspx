<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="search.aspx.cs" Inherits="mis_data_search" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>搜索</title>
    <link href="../../Css/grid.css" type="text/css" rel="stylesheet" />
    <link href="../mis.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript">
        //重置所有时间筛选控件的值
        function resetctrlvals() {
            document.getElementById("txtSearchDTFrom").value = '';
            document.getElementById("txtSearchDTTo").value = '';
            document.getElementById("ddlStartTimeHH").selectedIndex = 0;
            document.getElementById("ddlStartTimeMM").selectedIndex = 0;
            document.getElementById("ddlEndTimeHH").selectedIndex = 0;
            document.getElementById("ddlEndTimeMM").selectedIndex = 0;
        }
    </script>
    <script src="../mis.js" type="text/javascript"></script>
</head>
<body>
    <form id="form1" runat="server">
    <input type="hidden" id="fieldCmd" name="fieldCmd" /><input type="hidden" id="fieldArg" name="fieldArg" />
    <table class="groupNav" cellspacing="3px" cellpadding="0px" style="width: 100%;height: 100%;">
        <tr>
            <td style="height: 30px;text-align:center;">
            <asp:TextBox runat="server" ID="txtSearchDTFrom" CssClass="inputbox" Width="70px"></asp:TextBox>
                <asp:DropDownList ID="ddlStartTimeHH" runat="server">
                </asp:DropDownList><span>点</span><asp:DropDownList ID="ddlStartTimeMM" runat="server">
                </asp:DropDownList><span>分</span>
                到
                <asp:TextBox runat="server" ID="txtSearchDTTo" CssClass="inputbox" Width="70px"></asp:TextBox>
                <asp:DropDownList ID="ddlEndTimeHH" runat="server">
                </asp:DropDownList><span>点</span><asp:DropDownList ID="ddlEndTimeMM" runat="server">
                </asp:DropDownList><span>分</span>
                字段内容包含
                <asp:TextBox runat="server" ID="txtSearchText" CssClass="inputbox"></asp:TextBox>
                <input type="button" class="imgbtn" onclick="resetctrlvals()" value="重置" />
                <asp:Button ID="btnSearch" CssClass="imgbtn" Text="搜索" runat="server" OnClick="btnSearch_Click" />
                <asp:DropDownList ID="ddlResultTables" runat="server" Enabled="false"
                    AutoPostBack="true" onselectedindexchanged="ddlResultTables_SelectedIndexChanged">
                    <asp:ListItem Selected="True">(请输入搜索条件)</asp:ListItem>
                </asp:DropDownList>
            </td>
        </tr>
        <tr>
            <td>
               <div style="width: 100%;height: 100%; padding:5px;overflow: auto;">
                    <%= dsHtmlString %>
               </div>
            </td>
        </tr>
        <tr >
            <td style="height: 30px;font-size:9pt; text-align:center;background-color:#EEEEEE;">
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
