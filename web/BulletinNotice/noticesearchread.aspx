<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="NoticeSearchRead.aspx.cs" Inherits="PersonalAssistant_NoticeSearchRead" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>通知公告查询</title>
    <script type="text/javascript" src="../Js/ModalDialog.js"></script>
    <script language="javascript">
        var type = '<%=InCustomBrowse%>';
        var upd = '<%=RadioBIsRead.SelectedItem.Value%>';
        function OpenUserModelDialogs(bulletinArraged,processOID, processstartdate) {
            var dlg = createMDIWindow('通知公告', 760, 620);
            dlg.setURL('NoticeInfo.aspx?oid=' + bulletinArraged + '&ProcessOID=' + processOID + '&CreateDate=' + processstartdate + '&update=1');
            dlg.setMask(true);
            dlg.setCloseHandler(function () { document.forms[0].submit(); });
            dlg.show();
        }

        function OpenClientPage(pageUrl, service) {
            DlgPopup(pageUrl);
        }
    </script>
</head>
<body scroll="no">
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" EnablePageMethods="true">
        </asp:ScriptManager>
        <asp:Panel ID="Panel1" CssClass="SearchPanelNoCursor" runat="server" Width="100%" Height="28px">
            <div style="float: left; width: 100%; z-index: -50; margin-top: 1px;">
            </div>
        </asp:Panel>
        <asp:Panel ID="Panel2" runat="server" Width="100%" Height="60px">
                <p style="float: left">
                      &nbsp; 标题: &nbsp;<asp:TextBox ID="txtTitle" CssClass="TEXT" runat="server"></asp:TextBox>&nbsp;
                        </p>
                        <p style="width: 6px; float: left;">
                        </p>
                        <p style="float: left">
                            发布时间:&nbsp;<asp:TextBox ID="txtStartTime" CssClass="TEXT" runat="server" onkeydown="return false;" onblur="CheckDateByText(this)"
                                onClick="ShowDateControl(this);"></asp:TextBox></p>
                        <p style="width: 6px; float: left;">
                        </p>
                        <p style="float: left;">
                            &nbsp; 至 &nbsp;&nbsp;<asp:textbox id="txtEndTime" CssClass="TEXT" runat="server" onkeydown="return false;" onblur="CheckDateByText(this)"
                                onClick="ShowDateControl(this);"></asp:textbox></p>
                        <p style="float: left; z-index: 100; margin-top: 4px;">
                            阅读&nbsp;<asp:radiobuttonlist id="RadioBIsRead" runat="server" repeatdirection="Horizontal" autopostback="false">
                                <asp:ListItem Value="1" Selected="True">未阅读</asp:ListItem>
                                <asp:ListItem Value="0">已阅读</asp:ListItem>
                            </asp:radiobuttonlist></p>
                        <p style="width: 10px; float: left;">
                        </p>
                        <p style="float: left; margin-top: 2px;">
                            <asp:button id="QueryWatch" cssclass="ButtonCss" runat="server" text="查  询" onclientclick="javascript:return CheckUserInfo();"
                                onclick="QueryWatch_Click" /></p>
        </asp:Panel>
        <asp:Panel ID="Panel5" CssClass="SearchPanelNoCursor" runat="server" Width="100%" Height="28px">
            <div style="float: left; width: 100%; z-index: -50; margin-top: 3px;">
                <p style="float: left">
                    &nbsp;&nbsp;<img style="float: left" id="imgBack" onclick="history.go(-1)" border="0"
                                alt="返回" src="../Images/Search/Toback.gif" />
                </p>
            </div>
        </asp:Panel>
        <asp:Panel ID="Panel6" runat="server" Width="100%" Height="330px">
            <table id="tabWatch" cellpadding="0" cellspacing="0" width="100%" border="0">
                <tr>
                    <td height="5px">
                        &nbsp;
                    </td>
                </tr>
                <tr>
                    <td>
                        &nbsp;
                        <asp:gridview id="CtrlGrid" runat="server" cssclass="GVBody" width="100%"
                                AllowSorting="True" AlternatingRowStyle-CssClass="GVAlertRow" AlternatingRowStyle-Wrap="True" CellSpacing="1"
                                CellPadding="3" BorderWidth="0px" AutoGenerateColumns="False" DataKeyNames="OID"
                                PageSize="10" AllowPaging="True" FooterStyle-BackColor="#99CCCC" FooterStyle-Font-Bold="False" FooterStyle-ForeColor="#003399" RowStyle-CssClass="GVRow"
                            EmptyDataRowStyle-HorizontalAlign="Center" EmptyDataRowStyle-VerticalAlign="Middle"
                            PagerStyle-BorderStyle="None" RowStyle-ForeColor="#003399" RowStyle-HorizontalAlign="Center" HeaderStyle-CssClass="GVHeader"
                                onrowdatabound="CtrlGrid_RowDataBound">
                            <EmptyDataTemplate>
                                <span class="GVEmptyTemplate">没有通知公告阅读信息</span>
                            </EmptyDataTemplate>
                            <Columns>
                                <asp:BoundField DataField="OID" HeaderText="OID" Visible="False"></asp:BoundField>
                                <asp:TemplateField HeaderText="通知公告标题" ItemStyle-HorizontalAlign="Left" ItemStyle-Width="40%">
                                    <ItemTemplate>
                                        <asp:Label ID="Label1" runat="server" Text='<%#System.Convert.ToString(CutString(Eval("title").ToString(),40))%>'
                                            ToolTip='<%# Bind("title") %>'></asp:Label>
                                    </ItemTemplate>
                                </asp:TemplateField>
                                <asp:TemplateField HeaderText="发布部门" HeaderStyle-Width="20%" ItemStyle-HorizontalAlign="Center">
                                    <ItemTemplate>
                                        <asp:Label ID="Label3" runat="server" Text='<%#System.Convert.ToString(GetFullDepName(long.Parse(Eval("deptoid").ToString())))%>'></asp:Label>
                                    </ItemTemplate>
                                </asp:TemplateField>
                                <asp:TemplateField HeaderText="发布时间" ItemStyle-Width="15%">
                                    <ItemTemplate>
                                        <asp:Label ID="Label8" runat="server" ToolTip='<%#System.Convert.ToString(Eval("ISSUANCEDATE"))%>'
                                            Text='<%#System.Convert.ToString(Eval("ISSUANCEDATE","{0:yy-MM-dd HH:mm}"))%>'></asp:Label>
                                    </ItemTemplate>
                                </asp:TemplateField>
                                <asp:TemplateField HeaderText="阅读时间" ItemStyle-Width="15%">
                                    <ItemTemplate>
                                        <asp:Label ID="Label9" runat="server" ToolTip='<%#System.Convert.ToString(Eval("readdate"))%>'
                                            Text='<%#System.Convert.ToString(Eval("readdate","{0:yy-MM-dd HH:mm}"))%>'></asp:Label>
                                    </ItemTemplate>
                                </asp:TemplateField>
                                <asp:TemplateField HeaderText="提示" ItemStyle-Width="5%">
                                    <ItemTemplate>
                                        <%#System.Convert.ToString(ShowReadInfo(Eval("readdate")))%>
                                    </ItemTemplate>
                                </asp:TemplateField>
                                <asp:TemplateField HeaderText="操作" ItemStyle-Width="5%">
                                    <ItemTemplate>
                                        <a href='javascript:OpenUserModelDialogs(<%#Eval("OID").ToString() + "," + Eval("PROCESSOID").ToString()+ ",\"" + ((DateTime)Eval("PROCESSSTARTDATE")).ToString("yyyy-MM-dd")%>")'>查看</a>
                                    </ItemTemplate>
                                </asp:TemplateField>
                            </Columns>
                        </asp:gridview>
                        <div id="CustomPager" runat="server" style="float: left; width: 100%;" align="right">
                            <asp:label id="lblPageNavigate" runat="server" width="240px" text="当前第0页 / 总共0页"></asp:label>
                            <asp:imagebutton id="btnFirstPage" runat="server" align="absmiddle" imageurl="~/Images/pager/frist.gif"
                                onclick="btnPageButton_Click"></asp:imagebutton>&nbsp;
                            <asp:imagebutton id="btnPriorPage" runat="server" align="absmiddle" imageurl="~/Images/pager/pageup.gif"
                                onclick="btnPageButton_Click"></asp:imagebutton>&nbsp;
                            <asp:imagebutton id="btnNextPage" runat="server" align="absmiddle" imageurl="~/Images/pager/pagedown.gif"
                                onclick="btnPageButton_Click"></asp:imagebutton>&nbsp;
                            <asp:imagebutton id="btnLastPage" runat="server" align="absmiddle" imageurl="~/Images/pager/end.gif"
                                onclick="btnPageButton_Click"></asp:imagebutton>&nbsp; 跳转到第<input id="txtGoToPage" class="TEXT" style="width: 40px" type="text" runat="server" />&nbsp; 页&nbsp;<asp:imagebutton id="btnGotoPage" runat="server" align="absmiddle" imageurl="~/Images/pager/submit.gif"
                                onclick="btnPageButton_Click"></asp:imagebutton>&nbsp;&nbsp;
                        </div>
                        &nbsp;
                    </td>
                </tr>
                <tr>
                    <td height="5px">
                        &nbsp;
                    </td>
                </tr>
            </table>
        </asp:Panel>
     <script language="javascript" type="text/javascript">
            LoadCss("../","Main.css");
     </script>
    </form>
</body>
</html>
