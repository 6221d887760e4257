<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MainForBasicLeader.aspx.cs" Inherits="WorkInfoTotal_MainForBasicLeader" %>

<html>
<head id="Head1" runat="server">
    <title>工作统计</title>
</head>
<body scroll="auto" onload="showdate()">
    <form id="form1" runat="server">
        <div>
            <table width="98%">
                <tr>
                    <td height="24px"><strong><%= depName %>
                                    </strong>时间范围:<asp:RadioButton ID="radByMonth" runat="server" Text="按月" GroupName="DateType" Checked="True" onclick="showdate()" /><asp:RadioButton ID="radByYear" runat="server" Text="按年" GroupName="DateType" onclick="showdate()" />
                        <asp:RadioButton ID="radBYUser" runat="server" Text="指定时间" GroupName="DateType" onclick="showdate()" /><span
                                        id="spYear"><asp:DropDownList ID="drpYear" runat="server"></asp:DropDownList></span><span id="spMonth"><asp:DropDownList ID="drpmonth" runat="server"></asp:DropDownList></span><span id="userTime" style="display: none;">
                            <asp:TextBox ID="txtStartDate" runat="server" CssClass="TEXT" Width="80px" onblur="CheckDateByText(this)" onclick="ShowDateControl(this);"></asp:TextBox>&nbsp;至&nbsp;
                            <asp:TextBox ID="txtEndDate" runat="server" CssClass="TEXT" Width="80px" onblur="CheckDateByText(this)" onclick="ShowDateControl(this);"></asp:TextBox></span>
                        <asp:Button ID="btnSearch" runat="server" CssClass="ButtonCssTop" Text=" 统 计 " OnClientClick="return CheckDateContent();" OnClick="btnSearch_Click" />
                    </td>
                </tr>
                <tr>
                    <td height="24px">
                        工作合计<asp:HyperLink ID="hyTotal" runat="server"></asp:HyperLink><asp:HyperLink ID="hyTotalDelay" runat="server" CssClass="red"></asp:HyperLink>份&nbsp; 被督办<asp:HyperLink ID="HylblSupervisored" runat="server"></asp:HyperLink>份
                    </td>
                </tr>
            </table>
            <table class="GvHeaderFormonitor" width="98%">
                <tr>
                    <td width="10%">选择</td>
                    <td width="40%">人员 <asp:LinkButton ID="lkUserContrast" runat="server" OnClick="lkUserContrast_Click">人员对比图</asp:LinkButton></td>
                    <td width="40%"><asp:LinkButton ID="lkTotalUser" runat="server" OnClick="lkTotalUser_Click">工作小计</asp:LinkButton></td>
                    <td width="10%"><asp:LinkButton ID="lkSupervisoredUser" runat="server" OnClick="lkSupervisoredUser_Click">被督办</asp:LinkButton></td>
                </tr>
            </table>
            <div id="ecolistDiv" style="height: 200px; overflow: auto;">
                <asp:GridView ID="CtrlGridUser" runat="server" CssClass="GVBody" Width="98%" CellSpacing="1" CellPadding="0" BorderWidth="0px"
                    AutoGenerateColumns="False" ShowHeader="False" DataKeyNames="EmployeeOid" OnRowDataBound="CtrlGridUser_RowDataBound">
                    <EmptyDataTemplate>
                        <span class="GVEmptyTemplate">暂无人员</span>
                    </EmptyDataTemplate>
                    <AlternatingRowStyle CssClass="GVAlertRow" Wrap="True" />
                    <RowStyle CssClass="GVRow" HorizontalAlign="Center" VerticalAlign="Middle" Height="20px" />
                    <Columns>
                        <asp:TemplateField HeaderText="选择">
                            <ItemTemplate><asp:CheckBox ID="chkUser" runat="server" /></ItemTemplate>
                            <ItemStyle Width="10%" />
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="人员">
                            <ItemTemplate><asp:HyperLink ID="hyUser" runat="server"><%# Eval("UserName") %></asp:HyperLink></ItemTemplate>
                            <ItemStyle Width="40%" />
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="工作小计">
                            <ItemTemplate><asp:HyperLink ID="hyTotalUser" runat="server"><%# Eval("Total") %></asp:HyperLink><asp:HyperLink ID="hyTotalUserDelay" runat="server" CssClass="red"></asp:HyperLink></ItemTemplate>
                            <ItemStyle Width="40%" />
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="被督办">
                            <ItemTemplate><asp:HyperLink ID="HySupervisoredUser" runat="server"><%# Eval("ByHanstenSum") %></asp:HyperLink></ItemTemplate>
                            <ItemStyle Width="10%" />
                        </asp:TemplateField>
                    </Columns>
                </asp:GridView>
            </div>
        </div>
    </form>
</body>
</html>
