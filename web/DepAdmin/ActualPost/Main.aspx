<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Main.aspx.cs" Inherits="ActualPost_Main" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>实体岗位管理</title>
    <link href="../../Css/Main.css" type="text/css" rel="stylesheet" />
    
    <script language="javascript" type="text/javascript" src="../../JS/GridControl.js"></script>
</head>
<body>
    <form id="form1" runat="server" defaultbutton="btnSearch">
        <table width="100%">
            <tr>
                <td>
                    <%= HttpUtility.HtmlEncode(shortName) %>
                </td>
                <td align="right" style="height: 24px">
                    <asp:Button ID="btnAddThis" runat="server" Text="添加本机构下实体岗位" ForeColor="#666666"
                        CssClass="ButtonCssTop" Width="130px" OnClick="btnAddThis_Click" />
                    <asp:Button ID="btnAddSub" runat="server" Text="添加直接下级实体岗位" ForeColor="#666666"
                        CssClass="ButtonCssTop" Width="130px" OnClick="btnAddSub_Click" />
                    <asp:Button ID="btnDelete" runat="server" Text="删除选择实体岗位" ForeColor="#666666"
                        CssClass="ButtonCssTop" Width="102px" OnClick="btnDelete_Click" />
                    <asp:Button ID="btnExport" runat="server" Text="导出当前岗位" ForeColor="#666666"
                        CssClass="ButtonCssTop" Width="82px" OnClick="btnExport_Click" />
                    <asp:Button ID="btnSetOrder" runat="server" Text="调整直属岗位顺序" ForeColor="#666666"
                        CssClass="ButtonCssTop" Width="102px" OnClick="btnSetOrder_Click" />
                    <asp:Button ID="btnByRights" runat="server" Text="按权限检索" ForeColor="#666666"
                        CssClass="ButtonCssTop" Width="72px" OnClick="btnByRights_Click" />
                </td>
            </tr>
            <tr>
                <td colspan="2">
                    <table width="100%">
                        <tr>
                            <td>
                                <asp:TextBox ID="txtPostName" runat="server" CssClass="TEXT"></asp:TextBox>
                                &nbsp;
                                <asp:Button ID="btnSearch" runat="server" CssClass="ButtonCss" Text="搜　索" OnClick="btnSearch_Click" /></td>
                            <td class="sright34">
                            </td>
                        </tr>
                    </table>
                    <asp:GridView ID="CtrlGrid" runat="server" Width="99%" AllowPaging="True" AutoGenerateColumns="False"
                        BackColor="#C5C5C5" BorderWidth="0px" CellPadding="3" CellSpacing="1" AllowSorting="True"
                        DataKeyNames="OID,BASICOID,Name,DepartmentOid" PageSize="14" BorderStyle="None"
                        OnPageIndexChanging="CtrlGrid_PageIndexChanging" OnRowDataBound="CtrlGrid_RowDataBound">
                        <EmptyDataTemplate>
                            <span style="color: #ff3333">暂无实体岗位信息 </span>
                        </EmptyDataTemplate>
                        <AlternatingRowStyle BackColor="#F7F7F7" Wrap="True" />
                        <FooterStyle BackColor="#E7E7E7" Font-Bold="False" />
                        <RowStyle BackColor="White" HorizontalAlign="Center" />
                        <PagerStyle BackColor="#E7E7E7" BorderColor="White" />
                        <HeaderStyle BackColor="#E8F4FF" Font-Bold="True" CssClass="GVHeader" />
                        <Columns>
                            <asp:TemplateField HeaderText='<input name="chkAll" type="checkbox" id="chkAll" onclick="CheckAll()" value="checkbox">'>
                                <ItemTemplate>
                                    <asp:CheckBox ID="chkActualPost" runat="server" />
                                </ItemTemplate>
                                <ItemStyle Width="5%" />
                            </asp:TemplateField>
                            <asp:BoundField DataField="code" HeaderText="岗位编码">
                                <ItemStyle Width="15%" />
                            </asp:BoundField>
                            <asp:TemplateField HeaderText="名称">
                                <ItemTemplate>
                                    <a href="Edit.aspx?OID=<%# HttpUtility.HtmlAttributeEncode(Convert.ToString(Eval("OID"))) %>&ActualPostName=<%# HttpUtility.HtmlAttributeEncode(Convert.ToString(Eval("Name"))) %>&retUrl=<%= HttpUtility.HtmlAttributeEncode(retUrl) %>">
                                        <%# HttpUtility.HtmlEncode(Convert.ToString(Eval("Name"))) %>
                                    </a>
                                </ItemTemplate>
                                <ItemStyle Width="25%" />
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="所属部门">
                                <ItemTemplate>
                                <%# GetFullDepOrWorkGroup(long.Parse(Eval("DepartmentOid").ToString())) %>
                                </ItemTemplate>
                                <ItemStyle Width="20%" Wrap="False" />
                            </asp:TemplateField>
                            <asp:BoundField HeaderText="创建人" DataField="UserNamecn">
                                <ItemStyle Width="10%" />
                            </asp:BoundField>
                            <asp:TemplateField HeaderText="用户">
                                <ItemTemplate>
                                    <asp:HyperLink ID="hlPostUser" runat="server"></asp:HyperLink>
                                </ItemTemplate>
                                <ItemStyle Width="20%" />
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="授权">
                                <ItemTemplate>
                                    <a href="right.aspx?OID=<%# HttpUtility.HtmlAttributeEncode(Convert.ToString(Eval("OID"))) %>&ActualPostName=<%# HttpUtility.HtmlAttributeEncode(Convert.ToString(Eval("Name"))) %>&retUrl=<%= HttpUtility.HtmlAttributeEncode(retUrl) %>">授权</a>
                                </ItemTemplate>
                                <ItemStyle Width="5%" />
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
