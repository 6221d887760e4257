<%@ Page Language="C#" EnableEventValidation="false" AutoEventWireup="True" Inherits="WorkInfoTotal_PersonWorkDetail" Codebehind="PersonWorkDetail.aspx.cs" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>工作统计按部门</title>
    <script type="text/javascript" src="../Js/ModalDialog.js"></script>
    <script type="text/javascript" src="../Js/CurWork/wkcomm.js"></script>
    <script type="text/javascript" src="../Js/CurWork/wkprocs.js"></script>
    <script type="text/javascript">
     function Search2traces(vRecordOid)
    {
         <% if (NewAssistant.newui) { %>
                var ret = wkcomm_showprocui(vRecordOid, 'wkstatistic', 0 /* 业务信息始终在新窗口中查看 */, <%=NewAssistant.n_isInECOS%>);
                <% } else { %>
               var dlg = createMDIWindow('', 1000, 500); dlg.setURL('../CurWork/TraceEntryList.aspx?proc=' + vRecordOid); dlg.show();
                <% } %>
    }
    
     function openDetail()
    {
        var strHref;

        if (document.getElementById("hidPageNumber").value==document.getElementById("hidPageCount").value)
        {
            strHref="TaskDepDetail2.aspx?DepOID="+window.parent.document.getElementById("lv2_navigater_label").getAttribute("DepOID")+"&type=3&BeginDate=" + window.parent.document.getElementById("lv2_navigater_label").getAttribute("BDateParam") + "&EndDate=" + window.parent.document.getElementById("lv2_navigater_label").getAttribute("EDateParam") + "&depName="+document.getElementById("lblDepName").innerHTML;
        }
        else
        {
            strHref="TaskDepDetail2.aspx?DepOID="+window.parent.document.getElementById("lv2_navigater_label").getAttribute("DepOID")+"&BeginDate=" + window.parent.document.getElementById("lv2_navigater_label").getAttribute("BDateParam") + "&EndDate=" + window.parent.document.getElementById("lv2_navigater_label").getAttribute("EDateParam") + "&type=4&depName="+document.getElementById("lblDepName").innerHTML;
        }

        if ("<%=NewAssistant.nEnableAllCovering%>" == "1")
            coverDocBody2("../");
        return true;
    }
    </script>

</head>
<body scroll="auto">
    <form id="form1" runat="server">
        <div class="T">
           <div id="CheckRight" runat="server" visible="true">
                <%--部门工作搜索功能--%>
                <table>
                    <tr style="height:26px"><td class="Form_TDLabel2" style="width:100px" resourcekey="CheckRegion" ><%-- 查询范围: --%></td><td class="Form_TDValue2" style="width:100%" resourcekey="submain">&nbsp;</td>
                </tr>
                <tr style="height:26px"><td class="Form_TDLabel2" style="width:100px" resourcekey="SubjectKeyWord" ><%-- 计划主题关键字: --%></td>
                    <td class="Form_TDValue2" style="width:100%">
                        <asp:TextBox ID="txtName" runat="server" CssClass="TEXT"></asp:TextBox>
                        <asp:Button ID="btnSearch" runat="server" CssClass="ButtonCss" Text="搜　索" OnClick="btnQuery_Click" />&nbsp;&nbsp;<asp:Button ID="btnReturn" runat="server" CssClass="ButtonCss" Text="返  回" OnClick="btnReturn_Click" />
                    </td>
                </tr>
                </table>
                <div>
                       <asp:Label ID="lblUserName" runat="server" Text="Label"></asp:Label>
                </div>
                <asp:GridView ID="CtrlGrid" runat="server" CssClass="GvBody" Width="98%" AllowSorting="True"
                    CellSpacing="1" CellPadding="3" BorderWidth="0px" AutoGenerateColumns="False" PageSize="14" OnRowDataBound="CtrlGrid_RowDataBound" OnRowCommand = "CtrlGrid_RowCommand" >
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
                            <ItemStyle HorizontalAlign="Left" Width="40%"  Wrap="False"/>
                            <ItemTemplate>
                                <asp:HyperLink ID="hySubject" runat="server" ></asp:HyperLink>
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="发起人">
                            <ItemStyle Width="10%" />
                            <ItemTemplate>
                                <%# Convert.ToString(Eval("CreatUserName"))%>
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="发起时间">
                            <ItemStyle Width="20%" />
                            <ItemTemplate>
                                <%# Convert.ToString(Eval("STARTTIME", "{0:yy-MM-dd HH:mm}"))%>
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="所属分类">
                            <ItemStyle Width="15%" />
                            <ItemTemplate>
                                <%# Convert.ToString(Eval("DepCatalogName"))%>
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="状态">
                            <ItemStyle Width="10%" />
                            <ItemTemplate>
                                <asp:HyperLink ID="hlState" runat="server" ></asp:HyperLink>
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="操作">
                            <ItemStyle Width="5%" Wrap="false" />
                            <ItemTemplate>
                                <asp:LinkButton ID="lnkbtnDelete" Visible="false" runat="server" 
                                    CausesValidation="False" CommandName="DeleteProc" CommandArgument='<%# Eval("PROCESSOID") %>'
                                    Text="删除"></asp:LinkButton>
                            </ItemTemplate>
                        </asp:TemplateField>
                    </Columns>
                </asp:GridView>
                <div id="CustomPager" runat="server" class="pager">
                    <asp:label id="lblPageNavigate" runat="server" text="第0页 / 共0页" Width="240px"></asp:label>
                    <asp:imagebutton id="btnFirstPage" CommandArgument="first" runat="server" onclick="btnPageButton_Click" ImageUrl="~/Images/pager/frist.gif" align="absmiddle">
                    </asp:imagebutton>&nbsp;
                    <asp:imagebutton id="btnPriorPage" CommandArgument="previous" runat="server" onclick="btnPageButton_Click" ImageUrl="~/Images/pager/pageup.gif" align="absmiddle">
                    </asp:imagebutton>&nbsp;
                    <asp:imagebutton id="btnNextPage" CommandArgument="next" runat="server" onclick="btnPageButton_Click" ImageUrl="~/Images/pager/pagedown.gif" align="absmiddle">
                    </asp:imagebutton>&nbsp;
                    <asp:imagebutton id="btnLastPage" CommandArgument="last" runat="server" onclick="btnPageButton_Click" ImageUrl="~/Images/pager/end.gif" align="absmiddle">
                    </asp:imagebutton>&nbsp;跳转到第
                    <input id="txtGoToPage" runat="server" type="text" class="TEXT" style="WIDTH: 20px" onkeypress="onlynumber()" />&nbsp;页&nbsp;
                    <asp:imagebutton id="btnGotoPage" CommandArgument="Goto" runat="server" onclick="btnPageButton_Click" ImageUrl="~/Images/pager/submit.gif" align="absmiddle">
                    </asp:imagebutton>
                    <input type="hidden" id="hidPageCount" runat="server" style="WIDTH: 10px" />
                    <input type="hidden" id="hidPageNumber" runat="server" style="WIDTH: 10px" />
                </div>
            </div>
        </div>
         <script language="javascript" type="text/javascript">
            LoadCss("../","Main.css");
        </script>
    </form>
</body>
</html>
