<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PersonalLoginHistory.aspx.cs" Inherits="PersonalAssistant_PersonalLoginHistory" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>登录历史</title>
</head>
<body>
    <form id="form1" runat="server">
        <div>
            从<asp:TextBox ID="txtStartTime" runat="server" CssClass="TEXT" Width="81px"></asp:TextBox>
            到<asp:TextBox ID="txtEndTime" runat="server" CssClass="TEXT" Width="81px"></asp:TextBox>
            <asp:Button ID="btnArcSearch" runat="server" CssClass="ButtonCss" Text="查  询" OnClick="btnArcSearch_Click" />
        </div>
        <asp:GridView ID="CtrlGrid" runat="server" CssClass="GVBody" Width="100%" CellSpacing="1" CellPadding="3" BorderWidth="0px"
            AutoGenerateColumns="False" PageSize="15" OnRowDataBound="CtrlGrid_RowDataBound">
            <AlternatingRowStyle CssClass="GVAlertRow" />
            <RowStyle CssClass="GVRow" HorizontalAlign="Center" />
            <HeaderStyle CssClass="GVHeader" />
            <Columns>
                <asp:BoundField DataField="USERID" HeaderText="登录ID" />
                <asp:BoundField DataField="USERNAME" HeaderText="姓名" />
                <asp:BoundField DataField="IP" HeaderText="IP地址" />
                <asp:BoundField DataField="LOGINTIME" HeaderText="登录时间" DataFormatString="{0:yyyy-MM-dd HH:mm:ss}" />
                <asp:BoundField DataField="LOGOFFTIME" HeaderText="退出时间" DataFormatString="{0:yyyy-MM-dd HH:mm:ss}" />
            </Columns>
            <EmptyDataTemplate>
                <span class="GVEmptyTemplate">没有登录记录</span>
            </EmptyDataTemplate>
        </asp:GridView>
        <div align="right">
            <asp:Label ID="lblPageNavigate" runat="server"></asp:Label>
            <asp:ImageButton ID="btnFirstPage" runat="server" align="absmiddle" ImageUrl="~/Images/pager/frist.gif" OnClick="btnPageButton_Click" />
            <asp:ImageButton ID="btnPriorPage" runat="server" align="absmiddle" ImageUrl="~/Images/pager/pageup.gif" OnClick="btnPageButton_Click" />
            <asp:ImageButton ID="btnNextPage" runat="server" align="absmiddle" ImageUrl="~/Images/pager/pagedown.gif" OnClick="btnPageButton_Click" />
            <asp:ImageButton ID="btnLastPage" runat="server" align="absmiddle" ImageUrl="~/Images/pager/end.gif" OnClick="btnPageButton_Click" />
            跳转到第<input id="txtGoToPage" runat="server" type="text" class="TEXT" style="width: 40px" />页
            <asp:ImageButton ID="btnGotoPage" runat="server" align="absmiddle" ImageUrl="~/Images/pager/submit.gif" OnClick="btnPageButton_Click" />
        </div>
    </form>
</body>
</html>
