<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="NoticeWaitIssue.aspx.cs" Inherits="PersonalAssistant_NoticeWaitIssue" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server"><title>待发布通知公告</title>
</head>
<body scroll="no">
    <form id="form1" runat="server">
        <asp:Panel ID="Panel1" runat="server" CssClass="SearchPanelNoCursor" Width="100%" Height="28px">
        </asp:Panel>
        <asp:Panel ID="Panel2" runat="server" Width="100%" Height="70px">
                        <p style="float:left;"><asp:TextBox ID="txtTitle" runat="server" CssClass="TEXT"></asp:TextBox></p>
                        <p style="float:left;"><asp:TextBox ID="txtStartTime" runat="server" CssClass="TEXT" onkeydown="return false;" onblur="CheckDateByText(this)" onClick="ShowDateControl(this);"></asp:TextBox></p>
                        <p style="float:left;margin-top:6px;">&nbsp;&nbsp;  至  &nbsp;&nbsp;</p>
                        <p style="float:left;"><asp:TextBox ID="txtEndTime" runat="server" CssClass="TEXT" onkeydown="return false;" onblur="CheckDateByText(this)" onClick="ShowDateControl(this);"></asp:TextBox></p>
                         <p style="width:10px; float:left;"></p>
                        <p style="float:left;margin-top:2px;">
                            <asp:Button ID="QueryWatch" runat="server" CssClass="ButtonCss" Text="查  询" OnClientClick="javascript:return CheckUserInfo();" OnClick="QueryWatch_Click" />
                        </p>
        </asp:Panel>
        <asp:Panel ID="Panel5" runat="server" CssClass="SearchPanelNoCursor" Width="100%" Height="28px">
        </asp:Panel>
        <asp:Panel ID="Panel6" runat="server" Width="100%" Height="330px">
                        <asp:GridView ID="CtrlGrid" runat="server" CssClass="GVBody" Width="100%" AllowSorting="True"
                            CellSpacing="1" CellPadding="3" BorderWidth="0px" AutoGenerateColumns="False"
                            PageSize="10" AllowPaging="True" OnRowDataBound="CtrlGrid_RowDataBound" OnRowCommand="CtrlGrid_RowCommand">
                            <EmptyDataTemplate>
                                <span class="GVEmptyTemplate">没有待发布通知公告信息</span>
                            </EmptyDataTemplate>
                            <AlternatingRowStyle CssClass="GVAlertRow" Wrap="True" />
                            <FooterStyle BackColor="#99CCCC" Font-Bold="False" ForeColor="#003399" />
                            <RowStyle CssClass="GVRow" ForeColor="#003399" HorizontalAlign="Center" />
                            <HeaderStyle CssClass="GVHeader" />
                            <EmptyDataRowStyle HorizontalAlign="Center" VerticalAlign="Middle" />
                            <Columns>
                                <asp:BoundField DataField="Oid" HeaderText="OID" Visible="False" />
                                <asp:TemplateField HeaderText="通知公告标题">
                                    <ItemTemplate>
                                        <asp:Label ID="Label3" runat="server" ToolTip='<%# Eval("Title") %>' Text='<%# CutString(Eval("Title").ToString(), 70) %>'></asp:Label>
                                    </ItemTemplate>
                                    <HeaderStyle Width="70%" />
                                    <ItemStyle HorizontalAlign="Left" />
                                </asp:TemplateField>
                                <asp:TemplateField HeaderText="创建时间">
                                    <ItemTemplate>
                                    <asp:Label ID="Label8" runat="server" ToolTip='<%# Eval("CreateDate") %>' Text='<%# Eval("CreateDate", "{0:yy-MM-dd HH:mm}") %>'></asp:Label>
                                    </ItemTemplate>
                                    <HeaderStyle Width="15%" />
                                    <ItemStyle HorizontalAlign="Center" />
                                </asp:TemplateField>
                                <asp:TemplateField HeaderText="操作">
                                    <ItemTemplate>
                                      
                                      <asp:LinkButton ID="LinkBtn_Search" runat="server" Text="发布" CommandName="ShowNotice" CommandArgument='<%# Eval("OID").ToString() + "," + Eval("PROCESSOID").ToString() + "," + Eval("PROCESSSTARTDATE").ToString() %>'>发布</asp:LinkButton>
                                    </ItemTemplate>
                                    <HeaderStyle Width="15%" />
                                    <ItemStyle HorizontalAlign="Center" />
                                </asp:TemplateField>
                            </Columns>
                            <PagerStyle BorderStyle="None" />
                        </asp:GridView>
                        <div style="float: left; width: 100%;" id="CustomPager" runat="server" align="right">
                            <asp:Label ID="lblPageNavigate" runat="server" Text="当前第0页 / 总共0页" Width="240px"></asp:Label>
                            <asp:ImageButton ID="btnFirstPage" runat="server" align="absmiddle" ImageUrl="~/Images/pager/frist.gif" OnClick="btnPageButton_Click" />&nbsp;
                            <asp:ImageButton ID="btnPriorPage" runat="server" align="absmiddle" ImageUrl="~/Images/pager/pageup.gif" OnClick="btnPageButton_Click" />&nbsp;
                            <asp:ImageButton ID="btnNextPage" runat="server" align="absmiddle" ImageUrl="~/Images/pager/pagedown.gif" OnClick="btnPageButton_Click" />&nbsp;
                            <asp:ImageButton ID="btnLastPage" runat="server" align="absmiddle" ImageUrl="~/Images/pager/end.gif" OnClick="btnPageButton_Click" />&nbsp; 跳转到第<input id="txtGoToPage" runat="server" class="TEXT" style="width: 40px" type="text" />&nbsp; 页&nbsp;<asp:ImageButton ID="btnGotoPage" runat="server" align="absmiddle" ImageUrl="~/Images/pager/submit.gif" OnClick="btnPageButton_Click" />&nbsp;&nbsp;
                        </div>
        </asp:Panel>
     <script language="javascript" type="text/javascript">
            LoadCss("../","Main.css");
     </script>
     </form>
</body>
</html>
