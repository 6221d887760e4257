<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DepBizDetail.aspx.cs" Inherits="WorkMonitoring_DepBizDetail" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>流转监控</title>
    <script type="text/javascript" src="../Js/CurWork/wkcomm.js"></script>
    <script type="text/javascript" src="../Js/CurWork/wkprocs.js"></script>
    <% if (NewAssistant.newui) { %>
    <script type="text/javascript">
    // A process of the list opens in its process page, whose history offers urging and the steps' time limits.
    function OpenWorkFlowDetialInfo(vRecordOid) {
        var ret = wkcomm_showprocui(vRecordOid, 'wkmonitor', 0 /* 业务信息始终在新窗口中查看 */, <%= NewAssistant.n_isInECOS %>);
    }
    </script>
    <% } %>
</head>
<body scroll="auto">
    <form id="form1" runat="server">
    <input id="lmtmaychanged" name="lmtmaychanged" type="hidden" value="0" />
    <input id="txtReason" type="hidden" runat="server" />
        <div>
            <div id="CheckRight" runat="server" visible="true">
                <div>
                                                    <asp:TextBox ID="txtName" runat="server" CssClass="TEXT"></asp:TextBox>
                                                    <strong>工作紧急程度：</strong><asp:DropDownList ID="ddlWorkImportance" runat="server" Font-Size="9pt">
                                                        <asp:ListItem Value="-1" Selected="True">全部</asp:ListItem>
                                                        <asp:ListItem Value="0">一般</asp:ListItem>
                                                        <asp:ListItem Value="1">紧急</asp:ListItem>
                                                        <asp:ListItem Value="2">非常紧急</asp:ListItem>
                                                    </asp:DropDownList>
                                                    <asp:Button ID="btnSearch" runat="server" CssClass="ButtonCss" Text="搜　索" OnClick="btnQuery_Click" />&nbsp; &nbsp;
                                                    <asp:Button ID="btnReturn" runat="server" CssClass="ButtonCssTop" Text="返  回" OnClick="btnReturn_Click" />
                </div>
                <div>
                    <asp:Label ID="lblDepName" runat="server" Text="Label"></asp:Label>
                    <asp:Label ID="lbDesc" runat="server"></asp:Label>
                </div>
                <asp:GridView ID="CtrlGrid" runat="server" CssClass="GvBody" Width="98%" AllowSorting="True"
                    CellSpacing="1" CellPadding="3" BorderWidth="0px" AutoGenerateColumns="False" PageSize="15"
                    OnRowDataBound="CtrlGrid_RowDataBound" OnRowCommand="CtrlGrid_RowCommand">
                    <EmptyDataTemplate>
                        <span class="GVEmptyTemplate">无业务</span>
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
                            <ItemStyle Width="33%" HorizontalAlign="Left" Wrap="False" />
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="发起人">
                            <ItemTemplate>
                                <%# Eval("CreatUserName") %>
                            </ItemTemplate>
                            <ItemStyle Width="8%" />
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="发起时间">
                            <ItemTemplate>
                                <%# Eval("STARTTIME") %>
                            </ItemTemplate>
                            <ItemStyle Width="18%" Wrap="False" />
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="所属分类">
                            <ItemTemplate>
                                <%# Eval("DepCatalogName") %>
                            </ItemTemplate>
                            <ItemStyle Width="13%" />
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="当前处理人">
                            <ItemTemplate>
                                <asp:Label ID="lbPerformers" runat="server"></asp:Label>
                            </ItemTemplate>
                            <HeaderStyle Wrap="False" />
                            <ItemStyle Width="9%" />
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="状态">
                            <ItemTemplate>
                                <asp:HyperLink ID="hlState" runat="server"></asp:HyperLink>
                            </ItemTemplate>
                            <ItemStyle Width="9%" />
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="操作">
                            <ItemTemplate>
                                <asp:LinkButton ID="lnkbtnCancel" runat="server" Visible="False" CausesValidation="False" CommandName="CancelProc" CommandArgument='<%# Eval("PROCESSOID") %>' Text="中止"></asp:LinkButton>
                                <asp:LinkButton ID="lnkbtnSuspend" runat="server" Visible="False" CausesValidation="False" CommandName="SuspendProc" CommandArgument='<%# Eval("PROCESSOID") %>' Text="暂停"></asp:LinkButton>
                                <asp:LinkButton ID="lnkbtnResume" runat="server" Visible="False" CausesValidation="False" CommandName="ResumeProc" CommandArgument='<%# Eval("PROCESSOID") %>' Text="恢复"></asp:LinkButton>
                                <asp:LinkButton ID="lnkbtnDelete" runat="server" Visible="False" CausesValidation="False" CommandName="DeleteProc" CommandArgument='<%# Eval("PROCESSOID") %>' Text="删除"></asp:LinkButton>
                            </ItemTemplate>
                            <ItemStyle Width="10%" Wrap="False" HorizontalAlign="Left" />
                        </asp:TemplateField>
                    </Columns>
                </asp:GridView>
                <div id="CustomPager" runat="server" class="pager">
                    <asp:Label ID="lblPageNavigate" runat="server" Text="第0页 / 共0页" Width="240px"></asp:Label>
                    <asp:ImageButton ID="btnFirstPage" runat="server" CommandArgument="first" align="absmiddle" ImageUrl="~/Images/pager/frist.gif" OnClick="btnPageButton_Click" />&nbsp;
                    <asp:ImageButton ID="btnPriorPage" runat="server" CommandArgument="previous" align="absmiddle" ImageUrl="~/Images/pager/pageup.gif" OnClick="btnPageButton_Click" />&nbsp;
                    <asp:ImageButton ID="btnNextPage" runat="server" CommandArgument="next" align="absmiddle" ImageUrl="~/Images/pager/pagedown.gif" OnClick="btnPageButton_Click" />&nbsp;
                    <asp:ImageButton ID="btnLastPage" runat="server" CommandArgument="last" align="absmiddle" ImageUrl="~/Images/pager/end.gif" OnClick="btnPageButton_Click" />&nbsp;跳转到第
                    <input id="txtGoToPage" runat="server" class="TEXT" style="width: 20px" type="text" onkeypress="onlynumber()" />&nbsp;页&nbsp;
                    <asp:ImageButton ID="btnGotoPage" runat="server" CommandArgument="Goto" align="absmiddle" ImageUrl="~/Images/pager/submit.gif" OnClick="btnPageButton_Click" />
                    <input id="hidPageCount" runat="server" type="hidden" style="width: 10px" />
                    <input id="hidPageNumber" runat="server" type="hidden" style="width: 10px" />
                </div>
            </div>
        </div>
         <script language="javascript" type="text/javascript">
            LoadCss("../","Main.css");
        </script>
    </form>
</body>
</html>
