<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PersonSupervisoredDetail.aspx.cs" Inherits="WorkInfoTotal_PersonSupervisoredDetail" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>流转监控</title>
    <script type="text/javascript" src="../Js/ModalDialog.js"></script>
    <script type="text/javascript" src="../Js/CurWork/wkcomm.js"></script>
    <script type="text/javascript" src="../Js/CurWork/wkprocs.js"></script>
    <script language="javascript" type="text/javascript">
        function OpenHastnDetialInfo(vAssignOID, vState)
        {
            <% if (NewAssistant.newui) { %>
            var ret = wkcomm_showprocui(vAssignOID, 'wkstatistic', 0 /* 业务信息始终在新窗口中查看 */, <%= NewAssistant.n_isInECOS %>);
            <% } else { %>
            var dlg = createMDIWindow('', 1000, 500); dlg.setURL('../CurWork/TraceEntryList.aspx?proc=' + vAssignOID); dlg.show();
            <% } %>
            return false;
        }
    </script>
</head>
<body scroll="no">
    <form id="form1" runat="server">
        <div>
            <div id="CheckRight" runat="server" visible="true">
                <div>
                    <asp:TextBox ID="txtName" runat="server" CssClass="TEXT"></asp:TextBox>
                                                    <asp:Button ID="btnSearch" runat="server" CssClass="ButtonCss" Text="搜　索" OnClick="btnQuery_Click" />&nbsp;&nbsp;<asp:Button ID="btnReturn" runat="server" Text="返  回" CssClass="ButtonCss" OnClick="btnReturn_Click" />
                    <asp:Label ID="lblUserName" runat="server" Text="Label"></asp:Label>
                </div>
                <asp:GridView ID="CtrlGrid" runat="server" CssClass="GvBody" Width="98%" AllowSorting="True"
                    CellSpacing="1" CellPadding="3" BorderWidth="0px" AutoGenerateColumns="False" PageSize="15"
                    DataKeyNames="OID" OnRowDataBound="CtrlGrid_RowDataBound">
                    <EmptyDataTemplate>
                        <span class="GVEmptyTemplate">无工作</span>
                    </EmptyDataTemplate>
                    <AlternatingRowStyle CssClass="GVAlertRow" Wrap="True" />
                    <FooterStyle BackColor="#99CCCC" Font-Bold="False" ForeColor="#003399" />
                    <RowStyle CssClass="GVRow" HorizontalAlign="Center" VerticalAlign="Middle" Height="20px" />
                    <PagerStyle BackColor="#EBF3FF" BorderColor="White" ForeColor="#003399" HorizontalAlign="Center" />
                    <HeaderStyle CssClass="GVHeader" HorizontalAlign="Center" Height="20px" />
                    <PagerSettings FirstPageText="第一页" LastPageText="最后页" Mode="NextPreviousFirstLast"
                        NextPageText="下一页" PreviousPageText="上一页" />
                    <EmptyDataRowStyle HorizontalAlign="Center" VerticalAlign="Middle" CssClass="GVEmptyRow" />
                    <Columns>
                        <asp:TemplateField HeaderText="工作主题">
                            <ItemTemplate>
                               <asp:HyperLink ID="hySubject" runat="server"></asp:HyperLink>
                            </ItemTemplate>
                            <ItemStyle Width="35%" HorizontalAlign="Left" Wrap="False" />
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="督办人">
                            <ItemTemplate>
                                <%# HttpUtility.HtmlEncode(Convert.ToString(Eval("SendUserName"))) %>
                            </ItemTemplate>
                            <ItemStyle Width="10%" />
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="督办时间">
                            <ItemTemplate>
                                <%# Eval("SENDDATE", "{0:yy-MM-dd HH:mm}") %>
                            </ItemTemplate>
                            <ItemStyle Width="15%" />
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="督办内容">
                            <ItemTemplate>
                                <a href="#" onclick='javascript:return OpenHastnDetialInfo(<%# Eval("OID") %>,<%# Eval("State").ToString() %>)'>
                                <asp:Label ID="labelContent" runat="server" ToolTip='<%# Eval("Content") %>' Text='<%# HttpUtility.HtmlEncode(CutString(Eval("Content").ToString(), 26)) %>'></asp:Label>
                                </a>
                            </ItemTemplate>
                            <ItemStyle Width="25%" HorizontalAlign="Left" />
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="回执时间">
                            <ItemTemplate>
                                <%# Eval("ACCEPTDATE", "{0:yy-MM-dd HH:mm}") %>
                            </ItemTemplate>
                            <ItemStyle Width="15%" />
                        </asp:TemplateField>
                    </Columns>
                </asp:GridView>
                <div class="pager" id="CustomPager" runat="server">
                    <asp:Label ID="lblPageNavigate" runat="server" Text="第0页 / 共0页" Width="240px"></asp:Label>
                    <asp:ImageButton ID="btnFirstPage" runat="server" CommandArgument="first" align="absmiddle" ImageUrl="~/Images/pager/frist.gif" OnClick="btnPageButton_Click" />&nbsp;
                    <asp:ImageButton ID="btnPriorPage" runat="server" CommandArgument="previous" align="absmiddle" ImageUrl="~/Images/pager/pageup.gif" OnClick="btnPageButton_Click" />&nbsp;
                    <asp:ImageButton ID="btnNextPage" runat="server" CommandArgument="next" align="absmiddle" ImageUrl="~/Images/pager/pagedown.gif" OnClick="btnPageButton_Click" />&nbsp;
                    <asp:ImageButton ID="btnLastPage" runat="server" CommandArgument="last" align="absmiddle" ImageUrl="~/Images/pager/end.gif" OnClick="btnPageButton_Click" />&nbsp;跳转到第
                    <input id="txtGoToPage" runat="server" class="TEXT" style="width: 20px" type="text" onkeypress="onlynumber()" />&nbsp;页&nbsp;
                    <asp:ImageButton ID="btnGotoPage" runat="server" CommandArgument="Goto" align="absmiddle" ImageUrl="~/Images/pager/submit.gif" OnClick="btnPageButton_Click" />
                    <input type="hidden" id="hidPageCount" runat="server" style="width: 10px" />
                    <input type="hidden" id="hidPageNumber" runat="server" style="width: 10px" />
                </div>
            </div>
        </div>
         <script language="javascript" type="text/javascript">
            LoadCss("../","Main.css");
        </script>
    </form>
</body>
</html>
