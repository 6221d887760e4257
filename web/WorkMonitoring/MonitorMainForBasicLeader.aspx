<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MonitorMainForBasicLeader.aspx.cs" Inherits="WorkMonitoring_MonitorMainForBasicLeader" %>

<html>
<head id="Head1" runat="server">
    <title>流转监控主页面</title>
    <script language="javascript" type="text/javascript">
        function openPage(url) {
            window.open(url, "_blank");
        }
    </script>
</head>
<body scroll="no">
    <form id="form1" runat="server"><asp:HiddenField runat="server" ID="hidDepId" />
        <div>
            <table width="98%">
                <tr>
                    <td style="height: 24px"><strong><%=depName%>
                                    </strong><span runat="server" id="CountInfo" visible="false">共有子部门：<asp:Label runat="server" ID="lblSubDep" Text="Label" Font-Bold="true"></asp:Label>个 工作组：<asp:Label runat="server" ID="lblSubGroup" Text="Label" Font-Bold="true"></asp:Label>个&nbsp; 办公岗位：<asp:Label runat="server" ID="lblSubPost" Text="Label" Font-Bold="true"></asp:Label>个
                                        <asp:HyperLink runat="server" ID="hylblAllrunning" Font-Bold="true"></asp:HyperLink></span></td>
                            </tr>
                            <tr>
                                <td style="height: 24px">
                                    现有：待签收工作<asp:HyperLink runat="server" ID="hylblWait" Font-Bold="true"></asp:HyperLink><asp:HyperLink runat="server" ID="hylblWaitDelay" Font-Bold="true" CssClass="red"></asp:HyperLink>项 在办工作<asp:HyperLink runat="server" ID="hylblDoing" Font-Bold="true"></asp:HyperLink><asp:HyperLink runat="server" ID="hylblDoingDelay" Font-Bold="true" CssClass="red"></asp:HyperLink>项 &nbsp; &nbsp; &nbsp;
                                    &nbsp;<span style="color: #ff0000; display: none;">注：红色表示延迟工作</span>
                                    <asp:Button runat="server" ID="btnSearch" Visible="false" CssClass="ButtonCss" Text="刷 新" OnClientClick="window.location.href =window.location.href; return false;" /></td>
                </tr>
            </table>
            <table class="GvHeaderFormonitor" width="98%">
                <tr>
                    <td width="40%">（人员）</td>
                    <td width="20%"><asp:LinkButton runat="server" ID="lkWaiting" OnClick="lkWaiting_Click">待签收工作</asp:LinkButton></td>
                    <td width="20%">
                        <asp:LinkButton runat="server" ID="lkDoing" OnClick="lkDoing_Click">在办工作</asp:LinkButton></td>
                    <td width="20%">
                        <asp:LinkButton runat="server" ID="lkTotal" OnClick="lkTotal_Click">工作小计</asp:LinkButton></td>
                </tr>
            </table>
            <div id="ecolistDiv" style="height: 200px; width: 100%; overflow: auto;">
                <asp:GridView runat="server" CssClass="GVBody" Width="98%" ID="CtrlGridUser" AllowSorting="true"
                    CellSpacing="1" CellPadding="0" BorderWidth="0" AutoGenerateColumns="false" OnRowDataBound="CtrlGridUser_RowDataBound" PageSize="15" Font-Bold="false" ShowHeader="false">
                    <AlternatingRowStyle CssClass="GVAlertRow" Wrap="True" />
                    <FooterStyle BackColor="#99CCCC" Font-Bold="False" ForeColor="#003399" />
                    <RowStyle CssClass="GVRow" HorizontalAlign="Center" VerticalAlign="Middle" Height="20" />
                    <PagerStyle BackColor="#EBF3FF" BorderColor="White" ForeColor="#003399" HorizontalAlign="Center" />
                    <HeaderStyle CssClass="GvHeaderFormonitor" HorizontalAlign="Center" />
                    <PagerSettings FirstPageText="第一页" LastPageText="最后页" Mode="NextPreviousFirstLast"
                        NextPageText="下一页" PreviousPageText="上一页" />
                    <EmptyDataRowStyle HorizontalAlign="Center" VerticalAlign="Middle" CssClass="GVEmptyRow" />
                    <EmptyDataTemplate>
                        <span class="GVEmptyTemplate">暂无人员</span>
                    </EmptyDataTemplate>
                    <Columns>
                        <asp:TemplateField HeaderText="人员">
                            <ItemTemplate>
                                <asp:HyperLink runat="server" ID="hyTotalUserName">
                                <%#DataBinder.Eval(Container.DataItem, "UserName")%>
                                </asp:HyperLink> 
                                </a>
                            </ItemTemplate>
                            <ItemStyle Width="40%" />
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="待签收工作" SortExpression="WaitingSum">
                            <ItemTemplate>
                                <asp:HyperLink runat="server" ID="hyWaitUser">
                                <%#DataBinder.Eval(Container.DataItem, "WaitingSum")%>
                                </asp:HyperLink><asp:HyperLink runat="server" ID="hyWaitDelayUser" CssClass="red">
                                </asp:HyperLink>项
                            </ItemTemplate>
                            <ItemStyle Width="20%" />
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="在办工作" SortExpression="DoingSum">
                            <ItemTemplate>
                                <asp:HyperLink runat="server" ID="hyDoingUser">
                                <%#DataBinder.Eval(Container.DataItem, "DoingSum")%>
                                </asp:HyperLink><asp:HyperLink runat="server" ID="hyDoingDelayUser" CssClass="red">
                                </asp:HyperLink>项
                            </ItemTemplate>
                            <ItemStyle Width="20%" />
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="工作小计" SortExpression="Total">
                            <ItemTemplate>
                                <asp:HyperLink runat="server" ID="hyTotalUser">
                                <%#DataBinder.Eval(Container.DataItem, "Total")%>
                                </asp:HyperLink><asp:HyperLink runat="server" ID="hyOverTimeUser" CssClass="red">
                                </asp:HyperLink>项
                            </ItemTemplate>
                            <ItemStyle Width="20%" />
                        </asp:TemplateField>
                    </Columns>
                </asp:GridView>
            </div>
        </div>
        <script language="javascript" type="text/javascript">
            LoadCss("../","Main.css");
        </script>
    </form>
</body>
</html>
