<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="LoginLog.aspx.cs" Inherits="LogManage_LoginLog" %>

<%@ Register Src="~/Common/UserControl/AspnetCalendar.ascx" TagName="AspnetCalendar" TagPrefix="uc1" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>登录日志管理</title>
    <link href="../../CSS/Main.css" rel="stylesheet" type="text/css" />
    <script language="javascript" type="text/javascript" src="../../Js/script.js"></script>
    <script language="javascript" type="text/javascript" src="../../Js/Calendar.js"></script>
    <script language="javascript" type="text/javascript" src="../../Js/GridControl.js"></script>
</head>
<body onresize="layoutDivs()">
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
                                    <asp:ListItem Value="IP|like '%{0}%'" Text="登录IP"></asp:ListItem>
                                    <asp:ListItem Value="SUCCESS|='{0}'" Text="登录成功/失败"></asp:ListItem>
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
                        <AlternatingRowStyle BackColor="#F7F7F7" Wrap="True" HorizontalAlign="Left" />
                        <FooterStyle BackColor="#E7E7E7" Font-Bold="False" />
                        <RowStyle BackColor="White" HorizontalAlign="Left" />
                        <PagerStyle BackColor="#E7E7E7" BorderColor="White" />
                        <HeaderStyle BackColor="#E8F4FF" Font-Bold="True" CssClass="GVHeader" />
                        <Columns>
                            <asp:TemplateField HeaderText='<input name="chkAll" type="checkbox" id="chkAll" onclick="CheckAll(LoginlogList)" value="checkbox">反选' Visible="False">
                                <ItemTemplate>
                                    <asp:CheckBox ID="chkLoginLog" runat="server" />
                                </ItemTemplate>
                                <HeaderStyle />
                                <ItemStyle Width="8%" HorizontalAlign="Center" />
                            </asp:TemplateField>
                            <asp:BoundField HeaderText="用户登录ID" DataField="USERID">
                                <ItemStyle Width="8%" />
                            </asp:BoundField>
                            <asp:BoundField DataField="USERNAME" HeaderText="用户姓名">
                                <HeaderStyle Wrap="False" />
                                <ItemStyle Width="5%" Wrap="False" />
                            </asp:BoundField>
                            <asp:BoundField HeaderText="登入时间" DataField="LOGINTIME" DataFormatString="{0:yy-MM-dd HH:mm:ss}" HtmlEncode="False">
                                <ItemStyle Width="12%" Wrap="False" />
                            </asp:BoundField>
                            <asp:BoundField HeaderText="登出时间" DataField="LOGOFFTIME" DataFormatString="{0:yy-MM-dd HH:mm:ss}" HtmlEncode="False">
                                <ItemStyle Width="12%" Wrap="False" />
                            </asp:BoundField>
                            <asp:TemplateField HeaderText="是否成功">
                                <ItemTemplate>
                            <%# Eval("SUCCESS") %>
                        </ItemTemplate>
                                <HeaderStyle Wrap="False" />
                                <ItemStyle Width="5%" Wrap="False" />
                            </asp:TemplateField>
                            <asp:BoundField HeaderText="登录主机IP" DataField="IP">
                                <ItemStyle Width="9%" />
                            </asp:BoundField>
                            <asp:BoundField HeaderText="登录位置" DataField="loginlocation">
                                <ItemStyle Width="9%" Wrap="False" />
                            </asp:BoundField>
                            <asp:TemplateField HeaderText="登录失败原因">
                                <ItemTemplate>
                                    <asp:Label ID="lbReason" runat="server" ToolTip='<%# Eval("RESON") %>' Text='<%# norviNia.EConsole.Common.StringUtil.CutString(Eval("RESON"), 16) %>'></asp:Label>
                                </ItemTemplate>
                                <ItemStyle Width="10%" />
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="备注">
                                <ItemTemplate>
                                    <asp:Label ID="lbMemoInfo" runat="server" ToolTip='<%# Eval("MemoInfo") %>' Text='<%# norviNia.EConsole.Common.StringUtil.CutString(Eval("MemoInfo"), 36) %>'></asp:Label>
                                </ItemTemplate>
                                <ItemStyle Width="22%" />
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
<script type="text/javascript">
layoutDivs();
</script>
</html>
