<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MB_ManageHistory.aspx.cs" Inherits="PersonalAssistant_MBManageHistory" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>手机短信</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Panel ID="Panel1" runat="server" Width="100%"></asp:Panel>
        <asp:Panel ID="Panel2" runat="server" Width="100%">
            <asp:RadioButtonList ID="radMessageType" runat="server" RepeatDirection="Horizontal">
                <asp:ListItem Value="1000" Selected="True">全部</asp:ListItem>
            </asp:RadioButtonList>
            <asp:RadioButtonList ID="RadRecType" runat="server" RepeatDirection="Horizontal">
                <asp:ListItem Value="1" Selected="True">收到的短信</asp:ListItem>
                <asp:ListItem Value="2">发出的短信</asp:ListItem>
            </asp:RadioButtonList>
            <asp:RadioButtonList ID="RadioButtonList1" runat="server" RepeatDirection="Horizontal" AutoPostBack="True" OnSelectedIndexChanged="RadList_Date_SelectedIndexChanged">
                <asp:ListItem Value="3" Selected="True">三天之内</asp:ListItem>
                <asp:ListItem Value="7">七天之内</asp:ListItem>
                <asp:ListItem Value="0">自定义</asp:ListItem>
            </asp:RadioButtonList>
            <asp:Label ID="Lab_Start" runat="server" Text="从" Visible="False"></asp:Label>
            <asp:TextBox ID="txtStartTime" runat="server" CssClass="TEXT" Width="81px" Visible="False"></asp:TextBox>
            <asp:Label ID="Lab_End" runat="server" Text="到" Visible="False"></asp:Label>
            <asp:TextBox ID="txtEndTime" runat="server" CssClass="TEXT" Width="81px" Visible="False"></asp:TextBox>
            <asp:Button ID="btnArcSearch" runat="server" CssClass="ButtonCss" Text="查  询" OnClick="btnArcSearch_Click" />
        </asp:Panel>
        <asp:Panel ID="Panel5" runat="server" Width="100%"></asp:Panel>
        <asp:Panel ID="Panel6" runat="server" Width="100%">
            <asp:GridView ID="CtrlGrid" runat="server" CssClass="GVBody" Width="100%" CellSpacing="1" CellPadding="3" BorderWidth="0px"
                AutoGenerateColumns="False" PageSize="10" OnRowDataBound="CtrlGrid_RowDataBound">
                <AlternatingRowStyle CssClass="GVAlertRow" />
                <RowStyle CssClass="GVRow" HorizontalAlign="Center" />
                <HeaderStyle CssClass="GVHeader" />
                <Columns>
                    <asp:BoundField DataField="typename" HeaderText="短信类型" />
                    <asp:TemplateField HeaderText="短信内容">
                        <ItemTemplate>
                            <asp:HyperLink ID="hlNR" runat="server"></asp:HyperLink>
                        </ItemTemplate>
                        <ItemStyle HorizontalAlign="Left" />
                    </asp:TemplateField>
                    <asp:BoundField DataField="sendtime" HeaderText="发送时间" DataFormatString="{0:yy-MM-dd HH:mm}" />
                    <asp:BoundField DataField="name" HeaderText="发送人" />
                    <asp:BoundField DataField="receivername" HeaderText="接收人" />
                    <asp:BoundField DataField="receivermobile" HeaderText="手机号码" />
                </Columns>
                <EmptyDataTemplate>
                    <span class="GVEmptyTemplate">没有手机短信</span>
                </EmptyDataTemplate>
            </asp:GridView>
            <div id="CustomPager" runat="server" align="right">
                <asp:Label ID="lblPageNavigate" runat="server"></asp:Label>
                <asp:ImageButton ID="btnFirstPage" runat="server" align="absmiddle" ImageUrl="~/Images/pager/frist.gif" OnClick="btnPageButton_Click" />
                <asp:ImageButton ID="btnPriorPage" runat="server" align="absmiddle" ImageUrl="~/Images/pager/pageup.gif" OnClick="btnPageButton_Click" />
                <asp:ImageButton ID="btnNextPage" runat="server" align="absmiddle" ImageUrl="~/Images/pager/pagedown.gif" OnClick="btnPageButton_Click" />
                <asp:ImageButton ID="btnLastPage" runat="server" align="absmiddle" ImageUrl="~/Images/pager/end.gif" OnClick="btnPageButton_Click" />
                跳转到第<input id="txtGoToPage" runat="server" type="text" class="TEXT" style="width: 40px" />页
                <asp:ImageButton ID="btnGotoPage" runat="server" align="absmiddle" ImageUrl="~/Images/pager/submit.gif" OnClick="btnPageButton_Click" />
            </div>
        </asp:Panel>
    </form>
</body>
</html>
