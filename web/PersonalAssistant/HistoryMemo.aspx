<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="HistoryMemo.aspx.cs" Inherits="PersonalAssistant_HistoryMemo" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>历史备忘</title>
</head>
<body>
    <form id="form1" runat="server">
        <div>
            日期：<asp:TextBox ID="txtDate" runat="server" CssClass="TEXT" Width="81px"></asp:TextBox>
            标题：<asp:TextBox ID="txtTitle" runat="server" CssClass="TEXT" Width="150px"></asp:TextBox>
            <asp:Button ID="QueryWatch" runat="server" CssClass="ButtonCss" Text="查  询" OnClick="QueryWatch_Click" />
        </div>
        <asp:GridView ID="CtrlGrid" runat="server" CssClass="GVBody" Width="100%" CellSpacing="1" CellPadding="3" BorderWidth="0px"
            AutoGenerateColumns="False" PageSize="10" DataKeyNames="OID" OnRowCreated="CtrlGrid_RowCreated"
            OnRowDataBound="CtrlGrid_RowDataBound" OnRowDeleting="CtrlGrid_RowDeleting">
            <AlternatingRowStyle CssClass="GVAlertRow" />
            <RowStyle CssClass="GVRow" HorizontalAlign="Center" />
            <HeaderStyle CssClass="GVHeader" />
            <Columns>
                <asp:BoundField DataField="EVENTDATE" HeaderText="日期" DataFormatString="{0:yyyy-MM-dd}" />
                <asp:BoundField DataField="STARTTIME" HeaderText="起始时间" />
                <asp:BoundField DataField="ENDTIME" HeaderText="截止时间" />
                <asp:BoundField DataField="TITLE" HeaderText="标题" />
                <asp:TemplateField HeaderText="内容">
                    <ItemTemplate>
                        <asp:Label ID="lbNR" runat="server" Text='<%# Eval("CONTENT") %>'></asp:Label>
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:CommandField HeaderText="删除" DeleteText="删除" ShowDeleteButton="True" />
            </Columns>
            <EmptyDataTemplate>
                <span class="GVEmptyTemplate">没有备忘信息</span>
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
