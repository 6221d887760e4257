<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="OpeLog.aspx.cs" Inherits="LogManage_OpeLog" %>

<%@ Register Src="~/Common/UserControl/AspnetCalendar.ascx" TagName="AspnetCalendar" TagPrefix="uc1" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>操作日志管理</title>
    <link href="../../CSS/Main.css" rel="stylesheet" type="text/css" />
    <script language="javascript" type="text/javascript" src="../../Js/script.js"></script>
    <script language="javascript" type="text/javascript" src="../../Js/Calendar.js"></script>
    <script language="javascript" type="text/javascript" src="../../Js/GridControl.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <div>
        <table>
            <tr>
                <td>
                    <table>
                        <tr>
                            <td style="width: 200px;">
                                开始时间：<uc1:AspnetCalendar ID="txtStartDate" runat="server" Width="105px" />
                            </td>
                            <td style="width: 200px;">
                                结束时间：<uc1:AspnetCalendar ID="txtEndDate" runat="server" Width="105px" />
                            </td>
                            <td style="width: 200px;">
                                <asp:DropDownList ID="drpFilterType" runat="server">
                                    <asp:ListItem Value="-1" Text="请选择过滤条件"></asp:ListItem>
                                    <asp:ListItem Value="USERID|like '%{0}%'" Text="用户登录ID"></asp:ListItem>
                                    <asp:ListItem Value="IP|like '%{0}%'" Text="IP"></asp:ListItem>
                                    <asp:ListItem Value="OPMODEL|like '%{0}%'" Text="操作模块"></asp:ListItem>
                                    <asp:ListItem Value="OPLOCATION|like '%{0}%'" Text="操作位置"></asp:ListItem>
                                    <asp:ListItem Value="OPOBJECT|like '%{0}%'" Text="操作对象"></asp:ListItem>
                                    <asp:ListItem Value="OPCONTENT|like '%{0}%'" Text="操作内容"></asp:ListItem>
                                    <asp:ListItem Value="OPDES|like '%{0}%'" Text="操作描述"></asp:ListItem>
                                </asp:DropDownList>
                            </td>
                            <td style="width: 200px;">
                                条 件 值：<asp:TextBox ID="txtValue" runat="server" CssClass="TEXT" Width="140px" Height="20px"></asp:TextBox>
                            </td>
                            <td style="width: 258px;">
                                <asp:Button ID="btnSearch" runat="server" CssClass="ButtonCss" Text="搜  索" OnClick="btnQuery_Click" />
                                <asp:Button ID="btnExportLog" runat="server" CssClass="ButtonCss" Text="导出日志" Width="60px" OnClick="btnExportLog_Click" />
                            </td>
                        </tr>
                    </table>
                </td>
            </tr>
            <tr>
                <td>
                    <asp:GridView ID="PageGrid" runat="server" Width="98%" AllowSorting="True" CellSpacing="1"
                        CellPadding="3" BorderWidth="0px" BackColor="#C5C5C5" DataKeyNames="OID" AutoGenerateColumns="False"
                        CssClass="space-4" PageSize="14" OnRowDataBound="PageGrid_RowDataBound">
                        <EmptyDataTemplate>
                            <span style="color: #ff3333">暂无日志信息 </span>
                        </EmptyDataTemplate>
                        <AlternatingRowStyle BackColor="#F7F7F7" />
                        <FooterStyle BackColor="#E7E7E7" />
                        <RowStyle BackColor="White" />
                        <PagerStyle BackColor="#E7E7E7" />
                        <HeaderStyle BackColor="#E8F4FF" CssClass="GVHeader" />
                        <Columns>
                            <asp:TemplateField HeaderText='<input name="chkAll" type="checkbox" id="chkAll" onclick="CheckAll(OpelogList)" value="checkbox">反选' Visible="False">
                                <ItemTemplate>
                                    <asp:CheckBox ID="chkOpeLog" runat="server" />
                                </ItemTemplate>
                                <ItemStyle Width="2%" />
                            </asp:TemplateField>
                            <asp:BoundField HeaderText="操作时间" DataField="OPTIME" DataFormatString="{0:yy-MM-dd HH:mm:ss}">
                                <ItemStyle Width="10%" />
                            </asp:BoundField>
                            <asp:BoundField HeaderText="用户姓名" DataField="USERNAME">
                                <ItemStyle Width="8%" />
                            </asp:BoundField>
                            <asp:BoundField HeaderText="IP" DataField="IP">
                                <ItemStyle Width="10%" />
                            </asp:BoundField>
                            <asp:BoundField HeaderText="操作位置" DataField="OPLOCATION">
                                <ItemStyle Width="10%" />
                            </asp:BoundField>
                            <asp:TemplateField HeaderText="操作模块">
                                <ItemTemplate>
                                    <asp:Label ID="lbMK" runat="server" ToolTip='<%# Eval("OPMODEL") %>' Text='<%# norviNia.EConsole.Common.StringUtil.CutString(Eval("OPMODEL"), 12) %>'></asp:Label>
                                </ItemTemplate>
                                <ItemStyle Width="10%" />
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="操作对象">
                                <ItemTemplate>
                                    <asp:Label ID="lbDX" runat="server" ToolTip='<%# Eval("OPOBJECT") %>' Text='<%# norviNia.EConsole.Common.StringUtil.CutString(Eval("OPOBJECT"), 10) %>'></asp:Label>
                                </ItemTemplate>
                                <ItemStyle Width="10%" />
                            </asp:TemplateField>
                            <asp:BoundField HeaderText="操作类型" DataField="OPTYPE">
                                <ItemStyle Width="10%" />
                            </asp:BoundField>
                            <asp:TemplateField HeaderText="操作内容">
                                <ItemTemplate>
                                    <asp:Label ID="lbNR" runat="server" ToolTip='<%# Eval("OPCONTENT") %>' Text='<%# norviNia.EConsole.Common.StringUtil.CutString(Eval("OPCONTENT"), 10) %>'></asp:Label>
                                </ItemTemplate>
                                <ItemStyle Width="10%" />
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="操作描述">
                                <ItemTemplate>
                                    <asp:Label ID="lbMS" runat="server" ToolTip='<%# Eval("OPDES") %>' Text='<%# norviNia.EConsole.Common.StringUtil.CutString(Eval("OPDES"), 20) %>'></asp:Label>
                                </ItemTemplate>
                                <ItemStyle Width="20%" />
                            </asp:TemplateField>
                        </Columns>
                        <PagerSettings Visible="False" />
                    </asp:GridView>
                </td>
            </tr>
            <tr>
                <td>
                    <asp:Label ID="lblPageNavigate" runat="server" Text="当前第０页 / 总共０页" Width="200px"></asp:Label>
                    <asp:ImageButton ID="btnFirstPage" runat="server" align="absmiddle" ImageUrl="~/Images/pager/frist.gif" OnClick="btnPageButton_Click" />&nbsp;
                    <asp:ImageButton ID="btnPriorPage" runat="server" align="absmiddle" ImageUrl="~/Images/pager/pageup.gif" OnClick="btnPageButton_Click" />&nbsp;<asp:ImageButton ID="btnNextPage" runat="server" align="absmiddle" ImageUrl="~/Images/pager/pagedown.gif" OnClick="btnPageButton_Click" />&nbsp;<asp:ImageButton ID="btnLastPage" runat="server" align="absmiddle" ImageUrl="~/Images/pager/end.gif" OnClick="btnPageButton_Click" />&nbsp;跳转到第
                    <input id="txtGoToPage" runat="server" class="inputborder" style="width: 40px" type="text" onkeypress="onlynumber()" />&nbsp;页&nbsp;<asp:ImageButton ID="btnGotoPage" runat="server" align="absmiddle" ImageUrl="~/Images/pager/submit.gif" OnClick="btnPageButton_Click" />&nbsp;
                </td>
            </tr>
        </table>
        </div>
    </form>
</body>
</html>
