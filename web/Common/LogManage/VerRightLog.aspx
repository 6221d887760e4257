<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="VerRightLog.aspx.cs"
    Inherits="Common_LogManage_VerRightLog" %>
<%@ Import Namespace="norviNia.EConsole.Common" %>

<%@ Register Src="../UserControl/AspnetCalendar.ascx" TagName="AspnetCalendar" TagPrefix="uc1" %>
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>操作日志管理</title>
    <link href="../../CSS/Main.css" rel="stylesheet" type="text/css" />

    <script language="javascript" type="text/javascript" src="../../Js/script.js"></script>
    <script language="javascript" type="text/javascript" src="../../Js/Calendar.js"></script>
    <script language="javascript" type="text/javascript" src="../../Js/GridControl.js"></script>
    <script language="javascript" type="text/javascript">
        function CheckAll(objControl) {
            var obj = document.getElementById(objControl);
            for (var i = 1; i < obj.rows.length; i++) {
                if (obj.rows[i].cells[0].childNodes[0].type == "checkbox") {
                    obj.rows[i].cells[0].childNodes[0].checked = !obj.rows[i].cells[0].childNodes[0].checked;
                }
            }
        }
    </script>

</head>
<body>
    <form id="form1" runat="server">
        <table border="0" cellpadding="0" cellspacing="0" style="width: 99%">
            <tr>
                <td style="width: 100%">
                    <table border="0" cellpadding="0" cellspacing="0" style="width: 98%;">
                        <tr>
                            <td style="width: 58px; height: 20px;">
                                <table border="0" cellpadding="0" cellspacing="0" width="100%">
                                    <tr>
                                        <td style="height: 3px">
                                        </td>
                                    </tr>
                                </table>
                            </td>
                            <td style="width: 200px">
                                开始时间：
                                <uc1:AspnetCalendar ID="txtStartDate" runat="server" Width="105px"/>
                            </td>
                            <td style="width: 200px;">
                                结束时间：<uc1:AspnetCalendar ID="txtEndDate" runat="server" Width="105px"/>
                            </td>
                            <td style="width: 200px">
                                <asp:DropDownList ID="drpFilterType" runat="server">
                                    <asp:ListItem Value="-1">请选择过滤条件</asp:ListItem>
                                    <asp:ListItem Value="USERID">用户登录ID</asp:ListItem>
                                    <asp:ListItem Value="IP">IP</asp:ListItem>
                                    <asp:ListItem Value="OPMODEL">操作模块</asp:ListItem>
                                    <asp:ListItem Value="OPLOCATION">操作位置</asp:ListItem>
                                    <asp:ListItem Value="OPOBJECT">操作对象</asp:ListItem>
                                    <asp:ListItem Value="OPCONTENT">操作内容</asp:ListItem>
                                    <asp:ListItem Value="OPDES">操作描述</asp:ListItem>
                                </asp:DropDownList>
                            </td>
                            <td style="width: 200px">
                                条 件 值：<asp:TextBox ID="txtValue" runat="server" CssClass="TEXT" Height="20px" Width="140px"></asp:TextBox>
                            </td>
                            <td style="width: 258px; text-align: left;">
                                <asp:Button ID="btnSearch" runat="server" CssClass="ButtonCss" OnClick="btnQuery_Click"
                                    Text="搜  索" />
                                &nbsp; &nbsp;<asp:Button ID="btnExportLog" runat="server" CssClass="ButtonCss" OnClick="btnExportLog_Click"
                                    Text="导出日志" Width="60px" />
                            </td>
                        </tr>
                    </table>
                    <asp:GridView ID="PageGrid" runat="server" CssClass="space-4" DataKeyNames="OID" AutoGenerateColumns="False"
                        Width="98%" PageSize="17" AllowSorting="True" OnRowDataBound="PageGrid_RowDataBound"
                        CellSpacing="1" CellPadding="3" BorderWidth="0px" BackColor="#C5C5C5">
                        <FooterStyle BackColor="#E7E7E7" Font-Bold="false" />
                        <RowStyle BackColor="White" HorizontalAlign="Center" />
                        <PagerStyle BackColor="#E7E7E7" BorderColor="White" />
                        <HeaderStyle CssClass="GVHeader" BackColor="#E8F4FF" Font-Bold="true" />
                        <AlternatingRowStyle BackColor="#F7F7F7" Wrap="true" />
                        <Columns>
                            <asp:TemplateField HeaderText="<input name=&quot;chkAll&quot; type=&quot;checkbox&quot; id=&quot;chkAll&quot; onclick=&quot;CheckAll(OpelogList)&quot; value=&quot;checkbox&quot;>反选"
                                Visible="false">
                                <HeaderStyle Width="5%" />
                                <ItemStyle Width="5%" />
                                <ItemTemplate>
                                    <asp:CheckBox ID="chkOpeLog" runat="server" />
                                </ItemTemplate>
                            </asp:TemplateField>
                            <asp:BoundField DataField="OPTIME" DataFormatString="{0:yy-MM-dd HH:mm:ss}" HeaderText="操作时间"
                                HtmlEncode="false">
                                <ItemStyle Width="5%" Wrap="False"></ItemStyle>
                            </asp:BoundField>
                            <asp:BoundField DataField="USERNAME" HeaderText="用户名">
                                <ItemStyle Width="10%"></ItemStyle>
                            </asp:BoundField>
                            <asp:BoundField DataField="IP" HeaderText="IP">
                                <ItemStyle Width="10%"></ItemStyle>
                            </asp:BoundField>
                            <asp:BoundField DataField="OPLOCATION" HeaderText="操作位置">
                                <ItemStyle Width="10%"></ItemStyle>
                            </asp:BoundField>
                            <asp:BoundField DataField="OPMODEL" HeaderText="操作模块">
                                <ItemStyle Width="15%"></ItemStyle>
                            </asp:BoundField>
                            <asp:BoundField DataField="OPOBJECT" HeaderText="操作对象">
                                <ItemStyle Width="10%"></ItemStyle>
                            </asp:BoundField>
                            <asp:BoundField DataField="OPTYPE" HeaderText="操作类型">
                                <ItemStyle Width="10%"></ItemStyle>
                            </asp:BoundField>
                            <asp:TemplateField HeaderText="操作内容">
                                <ItemTemplate>
                                    <asp:Label ID="Label1" runat="server" Text='<%# Convert.ToString(StringUtil.CutString(Eval("OPCONTENT"),10)) %>'
                                        ToolTip='<%# Convert.ToString(Eval("OPCONTENT")) %>'></asp:Label>
                                </ItemTemplate>
                                <ItemStyle Width="10%"></ItemStyle>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="操作描述">
                                <ItemTemplate>
                                    <asp:Label ID="Label2" runat="server" Text='<%# Convert.ToString(StringUtil.CutString(Eval("OPDES"),15)) %>'
                                        ToolTip='<%# Convert.ToString(Eval("OPDES")) %>'></asp:Label>
                                </ItemTemplate>
                                <ItemStyle Width="20%"></ItemStyle>
                            </asp:TemplateField>
                        </Columns>
                        <EmptyDataTemplate>
                                <span style="color: #ff3333">暂无日志信息 </span>
                            </EmptyDataTemplate>
                        <EmptyDataRowStyle HorizontalAlign="Center" />
                        <PagerSettings Visible="False" />
                    </asp:GridView>
                </td>
            </tr>
        </table>
        <table border="0" cellpadding="0" cellspacing="0" width="100%">
            <tr>
                <td class="cuscord-sec" height="25">
                    <asp:Label ID="lblPageNavigate" Width="200px" runat="server" Text="当前第０页 / 总共０页"></asp:Label>
                    <asp:ImageButton ID="btnFirstPage" runat="server" align="absmiddle" ImageUrl="~/Images/pager/frist.gif"
                        OnClick="btnPageButton_Click" />&nbsp;
                    <asp:ImageButton ID="btnPriorPage" runat="server" align="absmiddle" ImageUrl="~/Images/pager/pageup.gif"
                        OnClick="btnPageButton_Click" />&nbsp;<asp:ImageButton ID="btnNextPage" runat="server" align="absmiddle" ImageUrl="~/Images/pager/pagedown.gif"
                        OnClick="btnPageButton_Click" />&nbsp;<asp:ImageButton ID="btnLastPage" runat="server" align="absmiddle" ImageUrl="~/Images/pager/end.gif"
                        OnClick="btnPageButton_Click" />&nbsp;跳转到第
                    <input type="text" id="txtGoToPage" runat="server" class="inputborder" style="width: 40px" onkeypress="onlynumber()" />&nbsp;页&nbsp;<asp:ImageButton
                        ID="btnGotoPage" runat="server" align="absmiddle" ImageUrl="~/Images/pager/submit.gif"
                        OnClick="btnPageButton_Click" />&nbsp;
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
