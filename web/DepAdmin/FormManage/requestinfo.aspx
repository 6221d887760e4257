<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="requestinfo.aspx.cs" Inherits="FormManage_RequestInfo" %>
<%@ Register Src="~/Common/UserControl/AspnetCalendar.ascx" TagName="AspnetCalendar" TagPrefix="uc1" %>
<html>
<head id="Head1" runat="server">
    <title>无标题页</title>
    <link href="../../CSS/Main.css" rel="stylesheet" type="text/css" />

    <script language="javascript" type="text/javascript" src="../../JS/Calendar.js"></script>

    <script language="javascript" type="text/javascript" src="../../JS/GridControl.js"></script>

</head>
<body>
    <form id="form1" runat="server">
        <table style="width: 100%;">
            <tr>
                <td>
                    <asp:Label ID="lblNavigate" runat="server" Text="表单申请信息" Width="90%"></asp:Label>
                </td>
            </tr>
            <tr>
                <td>
                    <table style="width: 100%;">
                        <tr>
                            <td style="width: 240px;">
                                <uc1:AspnetCalendar ID="txtStartDate" runat="server" />
                            </td>
                            <td style="width: 240px;">
                                结束时间：<uc1:AspnetCalendar ID="txtEndDate" runat="server" />
                            </td>
                        </tr>
                        <tr>
                            <td style="width: 240px;">
                                <asp:DropDownList ID="drpFilterType" runat="server" Width="165px">
                                    <asp:ListItem Value="-1">请选择过滤条件</asp:ListItem>
                                    <asp:ListItem Value="PROCESSSUBJECT">业务标题</asp:ListItem>
                                    <asp:ListItem Value="requestusername">打印请求人</asp:ListItem>
                                </asp:DropDownList></td>
                            <td style="width: 240px;">
                                条 件 值：<asp:TextBox ID="txtValue" runat="server" CssClass="TEXT2" Width="160px"></asp:TextBox>
                            </td>
                            <td>
                                <asp:Button ID="btnSearch" runat="server" CssClass="ButtonCss" Text="搜　索" OnClick="btnSearch_Click" />
                                <asp:Button ID="btnSearchAll" runat="server" CssClass="ButtonCss" Text="查看所有" Visible="False" OnClick="btnSearchAll_Click" />
                            </td>
                        </tr>
                    </table>
                </td>
            </tr>
            <tr>
                <td>
                    <asp:GridView ID="CtrlGrid" runat="server" CssClass="margin-5" Width="96%" AllowSorting="True"
                        CellSpacing="1" CellPadding="3" BorderWidth="0px" BackColor="#C5C5C5" DataKeyNames="OID"
                        AutoGenerateColumns="False" AllowPaging="True" PageSize="11"
                        OnPageIndexChanging="CtrlGrid_PageIndexChanging" OnRowDataBound="CtrlGrid_RowDataBound">
                        <EmptyDataTemplate>
                            <span style="color: #ff3333">暂无表单请求信息 </span>
                        </EmptyDataTemplate>
                        <AlternatingRowStyle BackColor="#F7F7F7" Wrap="True" />
                        <FooterStyle BackColor="#E7E7E7" Font-Bold="False" />
                        <RowStyle BackColor="White" HorizontalAlign="Center" />
                        <PagerStyle BackColor="#E7E7E7" BorderColor="White" HorizontalAlign="Center" />
                        <HeaderStyle BackColor="#E8F4FF" Font-Bold="True" CssClass="GVHeader" />
                        <Columns>
                            <asp:TemplateField HeaderText="业务实例主题">
                                <ItemTemplate>
                                    <asp:Label ID="Label1" runat="server" ToolTip='<%# Eval("PROCESSSUBJECT") %>' Text='<%# System.Web.HttpUtility.HtmlEncode(Convert.ToString(norviNia.EConsole.Common.StringUtil.CutString(Eval("PROCESSSUBJECT"), 40))) %>'></asp:Label>
                                </ItemTemplate>
                                <ItemStyle Width="30%" HorizontalAlign="Left" />
                            </asp:TemplateField>
                            <asp:BoundField DataField="requestusername" HeaderText="请求人" />
                            <asp:BoundField DataField="REQUESTTIME" HeaderText="请求时间" DataFormatString="{0:yy-MM-dd HH:mm:ss}" HtmlEncode="False" />
                            <asp:TemplateField HeaderText="申请原因">
                                <ItemTemplate>
                                    <asp:Label ID="Label1" runat="server" ToolTip='<%# Eval("REQUESTREASON") %>' Text='<%# System.Web.HttpUtility.HtmlEncode(Convert.ToString(norviNia.EConsole.Common.StringUtil.CutString(Eval("REQUESTREASON"), 30))) %>'></asp:Label>
                                </ItemTemplate>
                                <ItemStyle Width="20%" HorizontalAlign="Left" />
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="备注">
                                <ItemTemplate>
                                    <asp:Label ID="Label1" runat="server" ToolTip='<%# Eval("MEMO") %>' Text='<%# System.Web.HttpUtility.HtmlEncode(Convert.ToString(norviNia.EConsole.Common.StringUtil.CutString(Eval("MEMO"), 30))) %>'></asp:Label>
                                </ItemTemplate>
                                <ItemStyle Width="15%" HorizontalAlign="Left" />
                            </asp:TemplateField>
                        </Columns>
                        <PagerSettings FirstPageText="第一页" LastPageText="最后页" Mode="NextPreviousFirstLast"
                            NextPageText="下一页" PreviousPageText="上一页" />
                        <EmptyDataRowStyle HorizontalAlign="Center" />
                    </asp:GridView>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
