<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="NewMessagePage.aspx.cs" Inherits="PersonalAssistant_NewMessagePage" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>新消息</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:RadioButtonList ID="radMessageType" runat="server" RepeatDirection="Horizontal" AutoPostBack="True" OnSelectedIndexChanged="radMessageType_SelectedIndexChanged">
            <asp:ListItem Value="00" Selected="True">全部</asp:ListItem>
        </asp:RadioButtonList>
        <asp:GridView ID="WaitIssuedNotice" runat="server" CssClass="margin-5 blockLink" Width="98%" AllowPaging="True" CellSpacing="1" CellPadding="3"
            BorderWidth="0px" BackColor="#67ABE6" AutoGenerateColumns="False" OnRowDataBound="WaitIssuedNotice_RowDataBound">
            <AlternatingRowStyle BackColor="#EBF3FF" Wrap="True" />
            <FooterStyle BackColor="#99CCCC" Font-Bold="False" ForeColor="#003399" />
            <RowStyle BackColor="White" ForeColor="#003399" HorizontalAlign="Center" />
            <HeaderStyle BackColor="#5491DA" Font-Bold="True" ForeColor="White" HorizontalAlign="Center" Font-Size="9pt" />
            <EmptyDataRowStyle HorizontalAlign="Center" VerticalAlign="Middle" />
            <Columns>
                <asp:BoundField DataField="OID" HeaderText="OID" Visible="False" />
                <asp:BoundField DataField="CREATEDATE" HeaderText="消息类型">
                    <ItemStyle Width="10%" />
                </asp:BoundField>
                <asp:TemplateField HeaderText="消息内容">
                    <ItemTemplate>
                        <asp:Label ID="Label1" runat="server" ToolTip="" Text=">"></asp:Label>
                    </ItemTemplate>
                    <ItemStyle Width="60%" />
                </asp:TemplateField>
                <asp:BoundField DataField="CREATEDATE" HeaderText="发送时间">
                    <ItemStyle Width="15%" />
                </asp:BoundField>
                <asp:BoundField DataField="CREATEDATE" HeaderText="发送人">
                    <ItemStyle Width="25%" />
                </asp:BoundField>
            </Columns>
            <EmptyDataTemplate>
                <span style="color: #ff3333">您当前没有任何待发布通知信息</span>
            </EmptyDataTemplate>
        </asp:GridView>
        <div id="CustomPager" runat="server" align="right">
            <asp:Label ID="lblPageNavigate" runat="server" Text="当前第0页 / 总共0页" Width="240px"></asp:Label>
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
