<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="WorkDraft.aspx.cs" Inherits="CurWork_WorkDraft" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head id="Head1" runat="server">
    <title>工作草稿</title>
    <link href="../Css/Main.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript">
    var newassign = "<%= newassign %>";
    function winopen(AssignOID) {
        window.open("main.aspx?assign=" + AssignOID + "&source=wkitem", "_blank");
    }
    function opennewassign() {
        if (newassign != "") winopen(newassign);
    }
    function refreshme() {
        document.getElementById("btnRefresh").click();
    }
    function CheckAll() {
        var all = document.getElementById("chkAll").checked;
        var inputs = document.getElementsByTagName("input");
        for (var i = 0; i < inputs.length; i++)
            if (inputs[i].type == "checkbox" && inputs[i].id.indexOf("ckbs") >= 0) inputs[i].checked = all;
    }
    function CheckSelected(action) {
        var inputs = document.getElementsByTagName("input");
        for (var i = 0; i < inputs.length; i++)
            if (inputs[i].type == "checkbox" && inputs[i].id.indexOf("ckbs") >= 0 && inputs[i].checked)
                return confirm("确定要" + action + "选中的草稿吗？");
        alert("请在需要" + action + "的记录前打勾");
        return false;
    }
    window.setTimeout(opennewassign, 100);
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <table style="margin-bottom: 4px" cellspacing="0" cellpadding="0" width="98%" border="0">
        <tr>
            <td class="sbg34" align="left">
                工作主题：<asp:TextBox ID="txtSubject" runat="server" CssClass="TEXT" Width="237px" MaxLength="40" />
                工作紧急程度：<asp:DropDownList ID="ddlWorkImportance" runat="server" Font-Size="9pt">
                    <asp:ListItem Value="-1" Selected="true">全部</asp:ListItem>
                    <asp:ListItem Value="0">一般</asp:ListItem>
                    <asp:ListItem Value="1">紧急</asp:ListItem>
                    <asp:ListItem Value="2">非常紧急</asp:ListItem>
                </asp:DropDownList>
                <asp:Button ID="btnSearch" runat="server" CssClass="ButtonCss" Text=" 查  询 " OnClick="btnSearch_Click" />&nbsp;
                <asp:Button ID="btnRefresh" runat="server" CssClass="ButtonCss" Text=" 刷  新 " OnClick="btnRefresh_Click" />
            </td>
            <td class="sbg34" align="right">
                <asp:Button ID="btnNew" runat="server" CssClass="ButtonCss" Text=" 拟  办 " OnClientClick="window.location.href='NewBizWork.aspx';return false;" />&nbsp;
                <asp:Button ID="btnDelete" runat="server" CssClass="ButtonCss" Text=" 删  除 " OnClientClick="return CheckSelected('删除')" OnClick="btnDelete_Click" />
            </td>
        </tr>
    </table>
    <div align="left" style="width:98%" class="margin-5">
    <asp:Menu ID="MenuPost" runat="server" Orientation="Horizontal" OnMenuItemClick="MenuPost_MenuItemClick">
        <StaticMenuItemStyle CssClass="Tabon0" />
        <StaticSelectedStyle CssClass="Tabno0" />
        <StaticHoverStyle CssClass="Tabno0" />
    </asp:Menu></div>
    <asp:GridView ID="CtrlGrid" runat="server" Width="98%" AutoGenerateColumns="False" CssClass="GVBody" BorderWidth="0px"
        CellPadding="3" CellSpacing="1" DataKeyNames="AssignOID" AllowSorting="True" PageSize="15" OnRowDataBound="CtrlGrid_RowDataBound">
        <AlternatingRowStyle CssClass="GVAlertRow" Wrap="True" />
        <RowStyle CssClass="GVRow" HorizontalAlign="Center" />
        <HeaderStyle CssClass="GVHeader" HorizontalAlign="Center" />
        <EmptyDataTemplate>
            <span class="GVEmptyTemplate">暂无草稿</span>
        </EmptyDataTemplate>
        <Columns>
            <asp:TemplateField HeaderText='<input name="chkAll" type="checkbox" id="chkAll" onclick="CheckAll()" value="checkbox">'>
                <ItemTemplate><asp:CheckBox ID="ckbs" runat="server" /></ItemTemplate>
                <ItemStyle Width="3%" />
            </asp:TemplateField>
            <asp:TemplateField HeaderText="业务性质" Visible="False">
                <ItemTemplate>
                    <asp:Label ID="labXZ" runat="server" Text='<%# Eval("BizCharacter") %>' ToolTip='<%# Bind("TagUser") %>'></asp:Label>
                </ItemTemplate>
                <ItemStyle Width="8%" />
            </asp:TemplateField>
            <asp:BoundField DataField="SecrecyLevel" HeaderText="密" HtmlEncode="False">
                <ItemStyle Width="6%" />
            </asp:BoundField>
            <asp:TemplateField HeaderText="工作主题">
                <ItemTemplate>
                    <asp:HyperLink ID="hlSubject" runat="server"></asp:HyperLink>
                    <asp:Label ID="labErrMsg" runat="server" Text='<%# Bind("ErrorMsg") %>' Visible="False"></asp:Label>
                </ItemTemplate>
                <ItemStyle HorizontalAlign="Left" />
            </asp:TemplateField>
            <asp:BoundField DataField="ProcessStartTime" HeaderText="建立时间" DataFormatString="{0:yy-MM-dd HH:mm}" HtmlEncode="False">
                <ItemStyle Width="15%" />
            </asp:BoundField>
            <asp:TemplateField HeaderText="状态">
                <ItemTemplate>
                    <asp:LinkButton ID="lkbError" runat="server" CausesValidation="False" Visible="False" ForeColor="Red" Text="异常"
                        ToolTip='<%# Bind("ErrorMsg") %>' OnClientClick="alert(this.title);return false;"></asp:LinkButton>
                </ItemTemplate>
                <ItemStyle Width="15%" HorizontalAlign="Left" />
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <div id="CustomPager" runat="server" class="pager">
        <asp:Label ID="lblPageNavigate" runat="server" Text="第0页 / 共0页" Width="240px"></asp:Label>
        <asp:ImageButton ID="btnFirstPage" runat="server" CommandArgument="first" OnClick="btnPageButton_Click" ImageUrl="~/Images/pager/frist.gif" />&nbsp;
        <asp:ImageButton ID="btnPriorPage" runat="server" CommandArgument="previous" OnClick="btnPageButton_Click" ImageUrl="~/Images/pager/pageup.gif" />&nbsp;
        <asp:ImageButton ID="btnNextPage" runat="server" CommandArgument="next" OnClick="btnPageButton_Click" ImageUrl="~/Images/pager/pagedown.gif" />&nbsp;
        <asp:ImageButton ID="btnLastPage" runat="server" CommandArgument="last" OnClick="btnPageButton_Click" ImageUrl="~/Images/pager/end.gif" />&nbsp;跳转到第
        <input id="txtGoToPage" runat="server" class="TEXT" style="WIDTH: 20px" type="text" />&nbsp;页&nbsp;
        <asp:ImageButton ID="btnGotoPage" runat="server" CommandArgument="Goto" OnClick="btnPageButton_Click" ImageUrl="~/Images/pager/submit.gif" />
        <input type="hidden" id="hidPageCount" runat="server" />
        <input type="hidden" id="hidPageNumber" runat="server" />
    </div>
    </form>
</body>
</html>
