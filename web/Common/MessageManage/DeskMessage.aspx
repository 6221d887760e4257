<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DeskMessage.aspx.cs" Inherits="MessageManage_Index" %>

<%@ Register Src="~/Common/UserControl/AspnetCalendar.ascx" TagName="AspnetCalendar" TagPrefix="uc1" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>桌面消息管理</title>
    <link href="../../CSS/Main.css" rel="stylesheet" type="text/css" />
    <script language="javascript" type="text/javascript" src="../../Js/script.js"></script>
    <script language="javascript" type="text/javascript" src="../../Js/Calendar.js"></script>
    <script language="javascript" type="text/javascript" src="../../Js/GridControl.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table>
            <tr>
                <td>
                    <asp:Button ID="btnDelete" runat="server" CssClass="ButtonCssTop" Text="删除所选消息" Width="100px" OnClientClick="javascript:return CheckNo();" OnClick="btnDelete_Click" />
                    <table>
                        <tr>
                            <td>
                                开始时间：<uc1:AspnetCalendar ID="txtStartDate" runat="server" Width="105px" />
                                结束时间：<uc1:AspnetCalendar ID="txtEndDate" runat="server" Width="105px" />
                                <asp:DropDownList ID="drpFilterType" runat="server">
                                    <asp:ListItem Value="-1" Text="请选择过滤条件"></asp:ListItem>
                                    <asp:ListItem Value="SENDERNAME" Text="发送人姓名"></asp:ListItem>
                                    <asp:ListItem Value="SENDERDEPTNAME" Text="发送人部门名称"></asp:ListItem>
                                    <asp:ListItem Value="RECEIVERID" Text="接收人ID"></asp:ListItem>
                                </asp:DropDownList>
                                条件值：<asp:TextBox ID="txtValue" runat="server" CssClass="TEXT" Width="140px"></asp:TextBox>
                                <asp:Button ID="btnSearch" runat="server" CssClass="ButtonCss" Text="搜  索" OnClick="btnQuery_Click" />
                            </td>
                        </tr>
                    </table>
                </td>
            </tr>
            <tr>
                <td>
                    <asp:GridView ID="PageGrid" runat="server" Width="98%" CellSpacing="1" CellPadding="3" BorderWidth="0px" BackColor="#C5C5C5"
                        DataKeyNames="OID" AutoGenerateColumns="False" CssClass="space-4" PageSize="10"
                        OnRowDeleting="CtrlGrid_RowDeleting" OnRowDataBound="PageGrid_RowDataBound">
                        <AlternatingRowStyle BackColor="#F7F7F7" />
                        <RowStyle BackColor="White" />
                        <HeaderStyle BackColor="#E8F4FF" CssClass="GVHeader" />
                        <Columns>
                            <asp:TemplateField HeaderText='<input name="chkAll" type="checkbox" id="chkAll" onclick="ckeckclick()" value="checkbox">'>
                                <ItemTemplate>
                                    <asp:CheckBox ID="CheckBox_Sel" runat="server" />
                                </ItemTemplate>
                                <ItemStyle Width="5%" />
                            </asp:TemplateField>
                            <asp:BoundField DataField="SENDTIME" HeaderText="发送时间" DataFormatString="{0:yy-MM-dd HH:mm:ss}" HtmlEncode="False" />
                            <asp:BoundField DataField="SENDERNAME" HeaderText="发送人姓名" />
                            <asp:BoundField DataField="SENDERDEPTNAME" HeaderText="发送人部门名称" />
                            <asp:BoundField DataField="RECEIVERID" HeaderText="接收人ID" />
                            <asp:TemplateField HeaderText="消息内容">
                                <ItemTemplate>
                                    <asp:Label ID="lbNR" runat="server" ToolTip='<%# Eval("CONTEXT") %>' Text='<%# System.Web.HttpUtility.HtmlEncode(norviNia.EConsole.Common.StringUtil.CutString(Eval("CONTEXT"), 30)) %>'></asp:Label>
                                </ItemTemplate>
                                <ItemStyle Width="35%" />
                            </asp:TemplateField>
                            <asp:TemplateField ShowHeader="False" HeaderText="删除">
                                <ItemTemplate>
                                    <asp:ImageButton ID="ImageButton1" runat="server" CausesValidation="false" CommandName="Delete" ImageUrl="~/Images/delet.gif" OnClientClick="javascript:return confirm('您确认要删除吗?');" />
                                </ItemTemplate>
                            </asp:TemplateField>
                        </Columns>
                        <PagerSettings Visible="False" />
                    </asp:GridView>
                </td>
            </tr>
            <tr>
                <td>
                    <asp:Label ID="lblPageNavigate" runat="server" Text="当前第０页 / 总共０页" Width="200px"></asp:Label>
                    <asp:ImageButton ID="btnFirstPage" runat="server" align="absmiddle" ImageUrl="~/Images/pager/frist.gif" OnClick="btnPageButton_Click" />&nbsp;<asp:ImageButton ID="btnPriorPage" runat="server" align="absmiddle" ImageUrl="~/Images/pager/pageup.gif" OnClick="btnPageButton_Click" />&nbsp;<asp:ImageButton ID="btnNextPage" runat="server" align="absmiddle" ImageUrl="~/Images/pager/pagedown.gif" OnClick="btnPageButton_Click" />&nbsp;<asp:ImageButton ID="btnLastPage" runat="server" align="absmiddle" ImageUrl="~/Images/pager/end.gif" OnClick="btnPageButton_Click" />&nbsp;跳转到第
                    <input id="txtGoToPage" runat="server" class="inputborder" style="width: 40px" type="text" onkeypress="onlynumber()" />&nbsp;页&nbsp;<asp:ImageButton ID="btnGotoPage" runat="server" align="absmiddle" ImageUrl="~/Images/pager/submit.gif" OnClick="btnPageButton_Click" />
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
