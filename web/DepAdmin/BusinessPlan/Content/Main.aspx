<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Main.aspx.cs" Inherits="BusinessPlan_Content_Main" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>业务规划</title>
    <link href="../../../Css/Main.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript" src="../../../js/GridControl.js"></script>
    <script type="text/javascript">
        function CheckAll() { ckeckclick(); }
    </script>
</head>
<body>
    <form id="form1" runat="server" defaultbutton="btnSearch">
        <table width="96%" border="0" cellpadding="2" cellspacing="0">
            <tr>
                <td align="left">业务规划：<%= HttpUtility.HtmlEncode(CodeName) %></td>
                <td align="right">
                    <asp:Button ID="btnAddSub" runat="server" CssClass="ButtonCssTop" Text="添加新业务信息" TabIndex="1" OnClick="btnAddSub_Click" />
                    <asp:Button ID="btnDelete" runat="server" CssClass="ButtonCssTop" Text="删除选则业务信息" TabIndex="2" OnClick="btnDelete_Click" />
                </td>
            </tr>
            <tr>
                <td colspan="2" align="left">
                    编码：<asp:TextBox ID="txtBusinessCode" runat="server" CssClass="TEXT"></asp:TextBox>
                    名称：<asp:TextBox ID="txtBusinessName" runat="server" CssClass="TEXT"></asp:TextBox>
                    <asp:Button ID="btnSearch" runat="server" CssClass="ButtonCss" Text="搜　索" OnClick="btnSearch_Click" />
                    <asp:Button ID="btnShowAll" runat="server" CssClass="ButtonCss" Text="查看所有" Width="86px" OnClick="btnShowAll_Click" />
                </td>
            </tr>
        </table>
        <asp:GridView ID="CtrlGrid" runat="server" Width="96%" AllowPaging="True" AutoGenerateColumns="False" BackColor="#C5C5C5"
            BorderWidth="0px" CellPadding="3" CellSpacing="1" AllowSorting="True" DataKeyNames="OID,Code,Name" PageSize="14" BorderStyle="None"
            OnPageIndexChanging="CtrlGrid_PageIndexChanging" OnRowDataBound="CtrlGrid_RowDataBound">
            <AlternatingRowStyle BackColor="#F7F7F7" Wrap="True" />
            <FooterStyle BackColor="#E7E7E7" Font-Bold="False" />
            <RowStyle BackColor="White" HorizontalAlign="Center" />
            <PagerStyle BackColor="#E7E7E7" BorderColor="White" />
            <HeaderStyle BackColor="#E8F4FF" Font-Bold="True" CssClass="GVHeader" />
            <PagerSettings FirstPageText="第一页" LastPageText="最后页" Mode="NextPreviousFirstLast" NextPageText="下一页" PreviousPageText="上一页" />
            <EmptyDataTemplate>
                <span style="color: #ff3333">暂无业务信息 </span>
            </EmptyDataTemplate>
            <Columns>
                <asp:TemplateField HeaderText="<input name=&quot;chkAll&quot; type=&quot;checkbox&quot; id=&quot;chkAll&quot; onclick=&quot;CheckAll()&quot; value=&quot;checkbox&quot;>">
                    <ItemStyle Width="5%" />
                    <ItemTemplate>
                        <asp:CheckBox ID="chkPost" runat="server" />
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="Code" HeaderText="编码">
                    <ItemStyle Width="10%" />
                </asp:BoundField>
                <asp:TemplateField HeaderText="名称">
                    <ItemStyle Width="25%" Wrap="False" />
                    <ItemTemplate>
                        <a href="Edit.aspx?OID=<%# HttpUtility.HtmlAttributeEncode(Eval("OID").ToString()) %>&BusinessCode=<%# HttpUtility.HtmlAttributeEncode(Eval("Code").ToString()) %>&BusinessName=<%# HttpUtility.HtmlAttributeEncode(Eval("Name").ToString()) %>&returnUrl=<%= HttpUtility.HtmlAttributeEncode(returnUrl) %>">
                            <%# HttpUtility.HtmlEncode(Eval("Name").ToString()) %>
                        </a>
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="Catalog" HeaderText="所属目录">
                    <ItemStyle Width="30%" Wrap="False" />
                </asp:BoundField>
                <asp:BoundField DataField="Createtime" HeaderText="加入时间" DataFormatString="{0:yy年MM月dd日}" HtmlEncode="False">
                    <ItemStyle Width="20%" />
                </asp:BoundField>
                <asp:TemplateField HeaderText="状态">
                    <ItemStyle Width="10%" />
                    <ItemTemplate>
                        <%# ((norviNia.EConsole.Entity.BusinessState)Convert.ToInt16(Eval("state"))).ToString() %>
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
