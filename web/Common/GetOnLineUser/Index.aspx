<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Index.aspx.cs" Inherits="GetOnLineUser_Index" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>无标题页</title>
    <link href="../../CSS/Main.css" rel="stylesheet" type="text/css" />

    <script language="javascript" type="text/javascript" src="../../Js/GridControl.js"></script>

</head>
<body>
    <form id="form1" runat="server" defaultbutton="btnSearch">
        <table>
            <tr>
                <td>
                    <%= CurDepName %>
                    <asp:Button ID="btnDelete" runat="server" CssClass="ButtonCssTop" OnClientClick="return CheckNo(0);"
                        Text="删除记录" Width="60px" OnClick="btnDelete_Click" />
                    <asp:Button ID="btnForceQuit" runat="server" CssClass="ButtonCssTop" OnClientClick="return CheckNo(1);"
                        Text="强制退出" Width="60px" OnClick="btnForceQuit_Click" />
                    <table>
                        <tr>
                            <td>
                                <asp:DropDownList ID="drpFilterType" runat="server">
                                    <asp:ListItem Value="-1">请选择过滤条件</asp:ListItem>
                                    <asp:ListItem Value="ID">登录ID</asp:ListItem>
                                    <asp:ListItem Value="NAME">中文名</asp:ListItem>
                                    <asp:ListItem Value="SHORTNAME">所在部门</asp:ListItem>
                                    <asp:ListItem Value="IP">IP</asp:ListItem>
                                </asp:DropDownList>
                                &nbsp; 条件值：<asp:TextBox ID="txtValue" runat="server" CssClass="TEXT"></asp:TextBox>
                                &nbsp;&nbsp; &nbsp;
                                <asp:Button ID="btnSearch" runat="server" CssClass="ButtonCss" Text="搜　索" OnClick="btnSearch_Click" /></td>
                            <td class="sright34">
                            </td>
                        </tr>
                    </table>
                    <asp:GridView ID="CtrlGrid" runat="server" Width="99%" AllowSorting="True" CellSpacing="1"
                        CellPadding="3" BorderWidth="0px" BackColor="#C5C5C5" DataKeyNames="USEROID"
                        AutoGenerateColumns="False" AllowPaging="True" PageSize="14" OnPageIndexChanging="CtrlGrid_PageIndexChanging"
                        OnRowDeleting="CtrlGrid_RowDeleting" OnRowDataBound="CtrlGrid_RowDataBound">
                        <EmptyDataTemplate>
                            <span style="color: #ff3333">暂无在线用户</span>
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
                                <HeaderStyle Width="5%" />
                            </asp:TemplateField>
                            <asp:BoundField DataField="LOGINTIME" HeaderText="登录时间" DataFormatString="{0:yy-MM-dd HH:mm:ss}"
                                HtmlEncode="False" />
                            <asp:BoundField DataField="ID" HeaderText="登录ID" />
                            <asp:BoundField DataField="NAME" HeaderText="中文名" />
                            <asp:TemplateField HeaderText="所在部门">
                                <ItemTemplate>
                                    <asp:Label ID="Label3" runat="server" ToolTip='<%# GetFullDepOrWorkGroup(long.Parse(Eval("departmentOid").ToString())) %>'
                                        Text='<%# norviNia.EConsole.Common.StringUtil.CutString(GetFullDepOrWorkGroup(long.Parse(Eval("departmentOid").ToString())), 32) %>'></asp:Label>
                                </ItemTemplate>
                                <ItemStyle Width="25%" />
                            </asp:TemplateField>
                            <asp:BoundField DataField="IP" HeaderText="IP" />
                            <asp:BoundField DataField="FROMWAN" HeaderText="WAN" />
                            <asp:BoundField DataField="CLIENTVERSION" HeaderText="ECOS版本" />
                            <asp:BoundField DataField="PORT" HeaderText="端口" />
                            <asp:TemplateField ShowHeader="False" HeaderText="删除">
                                <ItemTemplate>
                                    <asp:ImageButton ID="ImageButton1" runat="server" CausesValidation="false" CommandName="Delete"
                                        ImageUrl="~/Images/delet.gif" OnClientClick="return confirm('确认要删除此记录吗?');" />
                                </ItemTemplate>
                                <ControlStyle BorderStyle="Dotted" />
                            </asp:TemplateField>
                        </Columns>
                        <PagerSettings FirstPageText="第一页" LastPageText="最后页" Mode="NextPreviousFirstLast"
                            NextPageText="下一页" PreviousPageText="上一页" />
                    </asp:GridView>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
