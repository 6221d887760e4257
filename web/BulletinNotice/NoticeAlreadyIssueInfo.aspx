<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="NoticeAlreadyIssueInfo.aspx.cs" Inherits="BulletinNotice_NoticeAlreadyIssueInfo" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>已发布通知公告</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server">
        </asp:ScriptManager>
        <asp:Panel ID="Panel1" runat="server" Width="100%">
            <p>标题：<asp:Label ID="LabTitle" runat="server"></asp:Label></p>
            <p><asp:TextBox ID="TxtContent" runat="server" TextMode="MultiLine" ReadOnly="true" Width="98%" Rows="10"></asp:TextBox></p>
        </asp:Panel>
        <iframe id="attaches" src="../CurWork/attches.aspx?source=notice&archive=<%=archiveOID%>" width="100%" height="120px" frameborder="0"></iframe>
        <asp:Panel ID="Panel2" runat="server" Width="100%">
            <asp:GridView ID="NoticeReadLog" runat="server" CssClass="GVBody" Width="100%" CellSpacing="1" CellPadding="3"
                BorderWidth="0px" AutoGenerateColumns="False" AllowPaging="True" PageSize="10"
                OnRowDataBound="NoticeReadLog_RowDataBound" OnPageIndexChanging="NoticeReadLog_PageIndexChanging">
                <EmptyDataTemplate>
                    <span class="GVEmptyTemplate">没有通知公告阅读信息</span>
                </EmptyDataTemplate>
                <RowStyle CssClass="GVRow" HorizontalAlign="Center" />
                <AlternatingRowStyle CssClass="GVAlertRow" />
                <HeaderStyle CssClass="GVHeader" />
                <Columns>
                    <asp:BoundField DataField="username" HeaderText="阅读人" />
                    <asp:BoundField DataField="depname" HeaderText="部门" />
                    <asp:BoundField DataField="readdate" HeaderText="阅读时间" DataFormatString="{0:yy-MM-dd HH:mm}" />
                    <asp:TemplateField HeaderText="提示">
                        <ItemTemplate><%# ShowReadInfo(Eval("readdate")) %></ItemTemplate>
                    </asp:TemplateField>
                </Columns>
            </asp:GridView>
        </asp:Panel>
        <asp:HiddenField ID="hidSelcetText" runat="server" />
        <asp:HiddenField ID="hidSelcetUser" runat="server" />
        <asp:HiddenField ID="hidSelectValue" runat="server" />
        <p><asp:Button ID="B" runat="server" CssClass="ButtonCss" Text="返 回" OnClick="B_Click" /></p>
    </form>
</body>
</html>
