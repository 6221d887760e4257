<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MainPage.aspx.cs" Inherits="OnlineUser_MainPage" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>在线用户</title>
    

    <script language="javascript" src="../JS/Pager.js" charset="gb2312"></script>

</head>
<body>
    <form id="form1" runat="server">
        <div>
            <div>
                <p>
                    <%= HttpUtility.HtmlEncode(DepName) %>
                </p>
            </div>
        </div>
        <asp:GridView ID="CtrlGrid" runat="server" CssClass="GVBody" Width="98%" AllowSorting="True"
            CellSpacing="1" CellPadding="1" BorderWidth="0px" DataKeyNames="OID" AutoGenerateColumns="False"
            PageSize="15" OnRowDataBound="CtrlGrid_RowDataBound">
            <EmptyDataTemplate>
                <span class="GVEmptyTemplate">暂无在线用户</span>
            </EmptyDataTemplate>
            <AlternatingRowStyle CssClass="GVAlertRow" Wrap="True" />
            <FooterStyle BackColor="#99CCCC" Font-Bold="False" ForeColor="#003399" />
            <RowStyle CssClass="GVRow" HorizontalAlign="Center" VerticalAlign="Middle" Height="20px" />
            <PagerStyle BackColor="#EBF3FF" BorderColor="White" ForeColor="#003399" HorizontalAlign="Center" />
            <HeaderStyle CssClass="GVHeader" HorizontalAlign="Center" Height="20px" />
            <EmptyDataRowStyle HorizontalAlign="Center" VerticalAlign="Middle" CssClass="GVEmptyRow" />
            <Columns>
                <asp:TemplateField HeaderText="在线员工">
                    <ItemTemplate>
                        <%# HttpUtility.HtmlEncode(Eval("NAME").ToString()) %>
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="所在部门">
                    <ItemTemplate>
                        <asp:Label ID="Label1" runat="server" ToolTip='<%# GetDepPath(long.Parse(Eval("oid").ToString())) %>'
                            Text='<%# HttpUtility.HtmlEncode(CutString(GetDepPath(long.Parse(Eval("oid").ToString())), 26)) %>'></asp:Label>
                    </ItemTemplate>
                    <ItemStyle Width="40%" />
                </asp:TemplateField>
                <asp:BoundField DataField="LOGINTIME" HeaderText="登录时间" DataFormatString="{0:yy-MM-dd HH:mm:ss}"
                    HtmlEncode="False">
                    <ItemStyle Width="20%" />
                </asp:BoundField>
                <asp:BoundField DataField="IP" HeaderText="IP">
                    <ItemStyle Width="20%" />
                </asp:BoundField>
            </Columns>
        </asp:GridView>
        <div class="pager" id="CustomPager" runat="server">
            <asp:Label ID="lblPageNavigate" runat="server" Text="当前第0页 / 总共0页" Width="240px"></asp:Label>
            <asp:ImageButton ID="btnFirstPage" runat="server" align="absmiddle" ImageUrl="~/Images/pager/frist.gif"
                OnClick="btnPageButton_Click" />&nbsp;<asp:ImageButton ID="btnPriorPage" runat="server"
                    align="absmiddle" ImageUrl="~/Images/pager/pageup.gif" OnClick="btnPageButton_Click" />&nbsp;<asp:ImageButton
                        ID="btnNextPage" runat="server" align="absmiddle" ImageUrl="~/Images/pager/pagedown.gif"
                        OnClick="btnPageButton_Click" />&nbsp;<asp:ImageButton ID="btnLastPage" runat="server"
                            align="absmiddle" ImageUrl="~/Images/pager/end.gif" OnClick="btnPageButton_Click" />&nbsp;跳转到第
            <input id="txtGoToPage" runat="server" class="TEXT" style="width: 40px" type="text" onkeypress="onlynumber()" />&nbsp;页&nbsp;<asp:ImageButton
                ID="btnGotoPage" runat="server" align="absmiddle" ImageUrl="~/Images/pager/submit.gif"
                OnClick="btnPageButton_Click" /></div>

        <script language="javascript" type="text/javascript">
            LoadCss("../","Main.css");
        </script>

    </form>
</body>
</html>
