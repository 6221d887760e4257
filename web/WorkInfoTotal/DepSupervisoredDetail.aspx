<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="WorkInfoTotal_DepSupervisoredDetail.aspx.cs" Inherits="WorkInfoTotal_DepSupervisoredDetail" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>工作统计按部门</title>
    <script type="text/javascript" src="../Js/ModalDialog.js"></script>
    <script type="text/javascript" src="../Js/CurWork/wkcomm.js"></script>
    <script type="text/javascript" src="../Js/CurWork/wkprocs.js"></script>
    <script language="javascript" type="text/javascript">

        function OpenHastnDetialInfo(vRecordOid, state) {
            <%if (NewAssistant.newui) { %>
                var ret = wkcomm_showprocui(vRecordOid, 'wkstatistic', 0 /* 业务信息始终在新窗口中查看 */, <%=NewAssistant.n_isInECOS %>);
                <%} else { %>
                var dlg = createMDIWindow('', 1000, 500); dlg.setURL('../CurWork/TraceEntryList.aspx?proc=' + vRecordOid); dlg.show();
                <%} %>
        }
    </script>
</head>
<body scroll="no">
    <form id="form1" runat="server">
        <div>
        <div id="CheckRight" runat="server" visible="true">
            <div id="Div2" class="checkTopdiv">
                <!-- Table 标题 Star-->
                <table width="99%" border="0" align="left" cellpadding="0" cellspacing="3" class="CmnTblPlace">
                    <tr class="ContentTR">
                        <td align="left">
                            <strong>&nbsp;&nbsp;Re：接收人 ：
                                <asp:TextBox CssClass="TEXT" ID="txtName" runat="server"></asp:TextBox>
                                <asp:Button CssClass="ButtonCss" ID="btnSearch" runat="server" Text="搜　索" OnClick="btnQuery_Click" />&nbsp;&nbsp;<asp:Button
                                    CssClass="ButtonCss" ID="btnReturn" runat="server" Text="返  回" OnClick="btnReturn_Click" />
                            </strong>
                        </td>
                        <td style="width: 15px">
                        </td>
                        <td align="right">
                            <font class="FormItemTitle">查看部门： </font>
                        </td>
                    </tr>
                </table>
                <asp:Label ID="lblDepName" runat="server" Text="Label"></asp:Label>
            </div>
            <asp:GridView CssClass="GvBody" ID="CtrlGrid" Width="98%" runat="server" AllowSorting="True"
                CellSpacing="1" CellPadding="3" BorderWidth="0px" AutoGenerateColumns="False"
                PageSize="15" DataKeyNames="OID" OnRowDataBound="CtrlGrid_RowDataBound">
                <AlternatingRowStyle CssClass="GVAlertRow" Wrap="True" />
                <FooterStyle BackColor="#99CCCC" Font-Bold="False" ForeColor="#003399" />
                <RowStyle CssClass="GVRow" HorizontalAlign="Center" VerticalAlign="Middle" Height="20px" />
                <PagerStyle BackColor="#EBF3FF" BorderColor="White" ForeColor="#003399" HorizontalAlign="Center" />
                <HeaderStyle CssClass="GVHeader" HorizontalAlign="Center" Height="20px" />
                <PagerSettings FirstPageText="第一页" LastPageText="最后页" Mode="NextPreviousFirstLast"
                    NextPageText="下一页" PreviousPageText="上一页" />
                <EmptyDataRowStyle HorizontalAlign="Center" VerticalAlign="Middle" CssClass="GVEmptyRow" />
                <EmptyDataTemplate>
                    <span class="GVEmptyTemplate">无工作</span>
                </EmptyDataTemplate>
                <Columns>
                    <asp:TemplateField HeaderText="工作主题">
                        <ItemTemplate>
                            <asp:HyperLink ID="hySubject" runat="server"></asp:HyperLink>
                        </ItemTemplate>
                        <ItemStyle Width="30%" Wrap="false" HorizontalAlign="Left" />
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="督办人">
                        <HeaderStyle Wrap="false" />
                        <ItemStyle Width="8%" />
                        <ItemTemplate>
                            <%# HttpUtility.HtmlEncode(Convert.ToString(Eval("SendUserName")))%>
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="被督办人">
                        <HeaderStyle Wrap="false" />
                        <ItemStyle Width="8%" />
                        <ItemTemplate>
                            <%# HttpUtility.HtmlEncode(Convert.ToString(Eval("AcceptUserName")))%>
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="督办时间">
                        <ItemTemplate>
                            <%# Convert.ToString(Eval("SENDDATE", "{0:yy-MM-dd HH:mm}"))%>
                        </ItemTemplate>
                        <ItemStyle Width="15%" />
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="督办内容">
                        <ItemTemplate>
                            <a href="#" onclick='javascript:return OpenHastnDetialInfo(<%# Convert.ToString(Eval("OID"))%>,<%# Convert.ToString(Eval("State").ToString())%>)'>
                                <asp:Label ID="labelContent" runat="server" ToolTip='<%# Eval("Content") %>' Text='<%# HttpUtility.HtmlEncode(CutString(Eval("Content").ToString(), 26)) %>'></asp:Label>
                            </a>
                        </ItemTemplate>
                        <ItemStyle Width="24%" HorizontalAlign="Left" />
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="回执时间">
                        <ItemTemplate>
                            <%# Convert.ToString(Eval("ACCEPTDATE", "{0:yy-MM-dd HH:mm}"))%>
                        </ItemTemplate>
                        <ItemStyle Width="15%" />
                    </asp:TemplateField>
                </Columns>
            </asp:GridView>
            <div id="CustomPager" runat="server" class="pager">
                <asp:Label ID="lblPageNavigate" runat="server" Text="第0页 / 共0页" Width="240px"></asp:Label>
                <asp:ImageButton ID="btnFirstPage" runat="server" CommandArgument="first" ImageUrl="~/Images/pager/frist.gif"
                    OnClick="btnPageButton_Click" align="absmiddle" />&nbsp;
                <asp:ImageButton ID="btnPriorPage" runat="server" CommandArgument="previous" ImageUrl="~/Images/pager/pageup.gif"
                    OnClick="btnPageButton_Click" align="absmiddle" />&nbsp;
                <asp:ImageButton ID="btnNextPage" runat="server" CommandArgument="next" ImageUrl="~/Images/pager/pagedown.gif"
                    OnClick="btnPageButton_Click" align="absmiddle" />&nbsp;
                <asp:ImageButton ID="btnLastPage" runat="server" CommandArgument="last" ImageUrl="~/Images/pager/end.gif"
                    OnClick="btnPageButton_Click" align="absmiddle" />&nbsp;跳转到第
                <input id="txtGoToPage" class="TEXT" style="width: 20px" type="text" onkeypress="onlynumber()"
                    runat="server" />&nbsp;页&nbsp;
                <asp:ImageButton ID="btnGotoPage" runat="server" CommandArgument="Goto" ImageUrl="~/Images/pager/submit.gif"
                    OnClick="btnPageButton_Click" align="absmiddle" />
                <input id="hidPageCount" type="hidden" runat="server" style="width: 10px" />
                <input id="hidPageNumber" type="hidden" runat="server" style="width: 10px" />
            </div>
        </div>
        </div>
        <script language="javascript" type="text/javascript">
            LoadCss("../","Main.css");
        </script>
    </form>
</body>
</html>
