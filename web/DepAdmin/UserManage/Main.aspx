<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Main.aspx.cs" Inherits="UserManage_Main" %>

<%@ Register Src="~/Common/UserControl/AspnetCalendar.ascx" TagName="AspnetCalendar" TagPrefix="uc1" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>无标题页</title>
    <link href="../../Css/Main.css" rel="stylesheet" type="text/css" />
    <script language="javascript" type="text/javascript" src="../../JS/GridControl.js"></script>
</head>
<body>
    <form id="form1" runat="server" defaultbutton="btnSearch">
        <table width="100%" border="0" cellpadding="0" cellspacing="0">
            <tr>
                <td>
                    <table width="100%" border="0" cellpadding="0" cellspacing="0">
                        <tr>
                            <td>
                                <asp:Label ID="lblNavigate" runat="server" Text="用户管理" Width="90%"></asp:Label>
                            </td>
                            <td align="right" style="height: 24px">
                                &nbsp; &nbsp;
                                <asp:Button ID="btnAdd" runat="server" Text="新添用户" CssClass="ButtonCssTop" Width="60px" OnClick="btnAdd_Click" />
                                <asp:Button ID="btnDelete" runat="server" Text="删除用户" CssClass="ButtonCssTop" OnClientClick="javascript:return CheckNo();" Width="60px" OnClick="btnDelete_Click" />
                                <asp:Button ID="btnModifyOrder" runat="server" Text="调整顺序" CssClass="ButtonCssTop" Width="60px" OnClick="btnModifyOrder_Click" />
                            </td>
                        </tr>
                    </table>
                </td>
            </tr>
            <tr>
                <td>
                    <table width="100%" border="0" cellpadding="0" cellspacing="0">
                        <tr>
                            <td>
                                <asp:DropDownList ID="drpFilterType" runat="server">
                                    <asp:ListItem Value="-1">请选择过滤条件</asp:ListItem>
                                    <asp:ListItem Value="ID">用户登录ID</asp:ListItem>
                                    <asp:ListItem Value="NAME">用户中文名</asp:ListItem>
                                    <asp:ListItem Value="OffJobs">离岗用户</asp:ListItem>
                                    <asp:ListItem Value="OnJobs">在岗用户</asp:ListItem>
                                </asp:DropDownList>
                                &nbsp; 条件值：<asp:TextBox ID="txtValue" runat="server" CssClass="TEXT"></asp:TextBox>
                                &nbsp;&nbsp; &nbsp;
                                <asp:Button ID="btnSearch" runat="server" CssClass="ButtonCss" Text="搜　索" OnClick="btnSearch_Click" />&nbsp;
                                <asp:Button ID="btnExport" runat="server" CssClass="ButtonCss" Text="导出用户" OnClick="btnExport_Click" /></td>
                            <td class="sright34">
                            </td>
                        </tr>
                    </table>
                    <asp:GridView ID="CtrlGrid" runat="server" Width="96%" AllowSorting="True" CellSpacing="1"
                        CellPadding="3" BorderWidth="0px" BackColor="#C5C5C5" DataKeyNames="OID" AutoGenerateColumns="False"
                        AllowPaging="True" PageSize="14" OnRowDeleting="CtrlGrid_RowDeleting" OnPageIndexChanging="CtrlGrid_PageIndexChanging"
                        OnRowDataBound="CtrlGrid_RowDataBound">
                        <EmptyDataTemplate>
                            <span style="color: #ff3333" >暂无用户 </span>
                        </EmptyDataTemplate>
                        <AlternatingRowStyle BackColor="#F7F7F7" Wrap="True" />
                        <FooterStyle BackColor="#E7E7E7" Font-Bold="False" />
                        <RowStyle BackColor="White" HorizontalAlign="Center" />
                        <PagerStyle BackColor="#E7E7E7" BorderColor="White" />
                        <HeaderStyle BackColor="#E8F4FF" Font-Bold="True" CssClass="GVHeader" />
                        <Columns>
                            <asp:TemplateField HeaderText='<input name="chkAll" type="checkbox" id="chkAll" onclick="ckeckclick()" value="checkbox">'>
                                <ItemTemplate>
                                    <asp:CheckBox ID="CheckBox_Sel" runat="server" />
                                </ItemTemplate>
                                <HeaderStyle Width="10%" />
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="登录ID">
                                <ItemTemplate>
                                    <a href="Editor.aspx?UserOID=<%# Eval("OID") %>&retUrl=<%= retUrl %>">
                                        <%# Eval("ID") %>
                                    </a>
                                </ItemTemplate>
                            </asp:TemplateField>
                            <asp:BoundField DataField="CODE" HeaderText="用户编号" />
                            <asp:BoundField DataField="NAME" HeaderText="用户名称" />
                            <asp:TemplateField HeaderText="已有岗位">
                                <ItemTemplate>
                                    <asp:HyperLink ID="hlUserPost" runat="server"></asp:HyperLink>
                                </ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="手机">
                                <ItemTemplate>
                                    <%# LoadMobileState(Eval("mobile").ToString(), Eval("Confirmcode").ToString()) %>
                                </ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="所在部门">
                                <ItemTemplate>
                                    <asp:Label ID="Label1" runat="server" ToolTip='<%# GetFullDepOrWorkGroup(long.Parse(Eval("departmentOid").ToString())) %>'
                                        Text='<%# norviNia.EConsole.Common.StringUtil.CutString(GetFullDepOrWorkGroup(long.Parse(Eval("departmentOid").ToString())), 32) %>'></asp:Label>
                                </ItemTemplate>
                                <ItemStyle Width="30%" />
                            </asp:TemplateField>
                            <asp:TemplateField ShowHeader="False" HeaderText="删除">
                                <ItemTemplate>
                                    <asp:ImageButton ID="ImageButton1" runat="server" CausesValidation="False" CommandName="Delete"
                                        ImageUrl="~/Images/delet.gif" OnClientClick="javascript:return confirm('您确认要删除吗?');" />
                                </ItemTemplate>
                                <ControlStyle BorderStyle="Dotted" />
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
