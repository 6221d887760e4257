<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MonitorMain.aspx.cs" Inherits="WorkMonitoring_MonitorMain" %>

<html>
<head id="Head1" runat="server">
    <title>流转监控主页面</title>
    <script language="javascript" type="text/javascript">
        function OpenGra(waitNum, doingNum, waitDelayNum, doingDelayNum, depOid) {
            window.open("zedgraphimage.aspx?waitNum=" + waitNum + "&doingNum=" + doingNum + "&waitDelayNum=" + waitDelayNum
                + "&doingDelayNum=" + doingDelayNum + "&SelectOID=" + depOid, "_blank", "width=480,height=380,resizable=yes");
        }
    </script>
</head>
<body scroll="auto">
    <form id="form1" runat="server">
        <div>
            <table width="98%">
                <tr>
                    <td style="height: 24px"><strong><%= depName %></strong>
                        <span id="CountInfo" runat="server" visible="false">共有子部门：<asp:Label ID="lblSubDep" runat="server" Text="Label" Font-Bold="True"></asp:Label>个 工作组：<asp:Label ID="lblSubGroup" runat="server" Text="Label" Font-Bold="True"></asp:Label>个&nbsp; 办公岗位：<asp:Label ID="lblSubPost" runat="server" Text="Label" Font-Bold="True"></asp:Label>个
                                    <asp:HyperLink ID="hylblAllrunning" runat="server" Font-Bold="True"></asp:HyperLink></span></td>
                </tr>
                <tr>
                    <td style="height: 24px">
                        现有：待签收工作<asp:HyperLink ID="hylblWait" runat="server" Font-Bold="True"></asp:HyperLink><asp:HyperLink ID="hylblWaitDelay" runat="server" CssClass="red" Font-Bold="True"></asp:HyperLink>项 在办工作<asp:HyperLink ID="hylblDoing" runat="server" Font-Bold="True"></asp:HyperLink><asp:HyperLink ID="hylblDoingDelay" runat="server" CssClass="red" Font-Bold="True" Font-Italic="False"></asp:HyperLink>项 &nbsp;
                        <asp:Button ID="btnSearch" runat="server" Visible="False" CssClass="ButtonCss" Text="刷 新" OnClientClick="window.location.href =window.location.href; return false;" />
                    </td>
                </tr>
            </table>
            <table class="GvHeaderFormonitor" width="98%">
                <tr>
                    <td width="40%">（人员）</td>
                    <td width="20%"><asp:LinkButton ID="lkWaiting" runat="server" OnClick="lkWaiting_Click">待签收工作</asp:LinkButton></td>
                    <td width="20%"><asp:LinkButton ID="lkDoing" runat="server" OnClick="lkDoing_Click">在办工作</asp:LinkButton></td>
                    <td width="20%"><asp:LinkButton ID="lkTotal" runat="server" OnClick="lkTotal_Click">工作小计</asp:LinkButton></td>
                </tr>
            </table>
            <div style="height: 190; width: 100%; overflow: auto;">
                <asp:GridView ID="CtrlGridUser" runat="server" CssClass="GVBody" Width="98%" AllowSorting="True" CellSpacing="1" CellPadding="0"
                    BorderWidth="0px" AutoGenerateColumns="False" PageSize="20" Font-Bold="False" ShowHeader="False" OnRowDataBound="CtrlGridUser_RowDataBound">
                    <EmptyDataTemplate>
                        <span class="GVEmptyTemplate">暂无人员</span>
                    </EmptyDataTemplate>
                    <AlternatingRowStyle CssClass="GVAlertRow" Wrap="True" />
                    <RowStyle CssClass="GVRow" HorizontalAlign="Center" VerticalAlign="Middle" Height="20px" />
                    <EmptyDataRowStyle HorizontalAlign="Center" VerticalAlign="Middle" CssClass="GVEmptyRow" />
                    <Columns>
                        <asp:TemplateField>
                            <ItemTemplate><asp:HyperLink ID="hyTotalUserName" runat="server"><%# Eval("UserName") %></asp:HyperLink></ItemTemplate>
                            <ItemStyle Width="40%" />
                        </asp:TemplateField>
                        <asp:TemplateField>
                            <ItemTemplate><asp:HyperLink ID="hyWaitUser" runat="server"><%# Eval("WaitingSum") %></asp:HyperLink><asp:HyperLink ID="hyWaitDelayUser" runat="server" CssClass="red"></asp:HyperLink>项</ItemTemplate>
                            <ItemStyle Width="20%" />
                        </asp:TemplateField>
                        <asp:TemplateField>
                            <ItemTemplate><asp:HyperLink ID="hyDoingUser" runat="server"><%# Eval("DoingSum") %></asp:HyperLink><asp:HyperLink ID="hyDoingDelayUser" runat="server" CssClass="red"></asp:HyperLink>项</ItemTemplate>
                            <ItemStyle Width="20%" />
                        </asp:TemplateField>
                        <asp:TemplateField>
                            <ItemTemplate><asp:HyperLink ID="hyTotalUser" runat="server"><%# Eval("Total") %></asp:HyperLink><asp:HyperLink ID="hyOverTimeUser" runat="server" CssClass="red"></asp:HyperLink>项</ItemTemplate>
                            <ItemStyle Width="20%" />
                        </asp:TemplateField>
                    </Columns>
                </asp:GridView>
            </div>
            <table class="GvHeaderFormonitor" width="98%">
                <tr>
                    <td width="40%">（部门）监控部门</td>
                    <td width="20%"><asp:LinkButton ID="lkWaitingsum" runat="server" OnClick="lkWaitingsum_Click">待签收工作</asp:LinkButton></td>
                    <td width="20%"><asp:LinkButton ID="lkDoingSum" runat="server" OnClick="lkDoingSum_Click">在办工作</asp:LinkButton></td>
                    <td width="15%"><asp:LinkButton ID="lkTotalSum" runat="server" OnClick="lkTotalSum_Click">工作小计</asp:LinkButton></td>
                    <td width="5%">监控图</td>
                </tr>
            </table>
            <div style="height: 190; width: 100%; overflow: auto;">
                <asp:GridView ID="CtrlGrid" runat="server" CssClass="GVBody" Width="98%" AllowSorting="True" CellSpacing="1" CellPadding="0"
                    BorderWidth="0px" AutoGenerateColumns="False" PageSize="20" Font-Bold="False" ShowHeader="False" OnRowDataBound="CtrlGrid_RowDataBound">
                    <AlternatingRowStyle CssClass="GVAlertRow" Wrap="True" />
                    <RowStyle CssClass="GVRow" HorizontalAlign="Center" VerticalAlign="Middle" Height="20px" />
                    <EmptyDataRowStyle HorizontalAlign="Center" VerticalAlign="Middle" CssClass="GVEmptyRow" />
                    <Columns>
                        <asp:TemplateField HeaderText="（部门）监控部门">
                            <ItemTemplate><asp:HyperLink ID="hyTotalDepName" runat="server"><%# Eval("DepName") %></asp:HyperLink></ItemTemplate>
                            <ItemStyle Width="40%" />
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="待签收工作">
                            <ItemTemplate><asp:HyperLink ID="hyWait" runat="server"><%# Eval("WaitingSum") %></asp:HyperLink><asp:HyperLink ID="hyWaitDelay" runat="server" CssClass="red"></asp:HyperLink>项</ItemTemplate>
                            <ItemStyle Width="20%" />
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="在办工作">
                            <ItemTemplate><asp:HyperLink ID="hyDoing" runat="server"><%# Eval("DoingSum") %></asp:HyperLink><asp:HyperLink ID="hyDoingDelay" runat="server" CssClass="red"></asp:HyperLink>项</ItemTemplate>
                            <ItemStyle Width="20%" />
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="工作小计">
                            <ItemTemplate><asp:HyperLink ID="hyTotal" runat="server"><%# Eval("Total") %></asp:HyperLink><asp:HyperLink ID="hyOverTime" runat="server" CssClass="red"></asp:HyperLink>项</ItemTemplate>
                            <ItemStyle Width="15%" />
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="分布图">
                            <ItemTemplate>
                                <a href="javascript:OpenGra(<%# Eval("WaitingSum").ToString() %>,<%# Eval("DoingSum").ToString() %>,<%# Eval("WaitDelaySum").ToString() %>,<%# Eval("DoingDelaySum").ToString() %>,<%# Eval("departmentoid").ToString() %>);">
                                    查看</a>
                            </ItemTemplate>
                            <ItemStyle Width="5%" />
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
