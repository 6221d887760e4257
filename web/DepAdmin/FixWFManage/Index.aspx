<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Index.aspx.cs" Inherits="DepAdmin_FixWFManage_Index" %>
<%@ Import Namespace="norviNia.EConsole.Entity" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>固定流程</title>
    <link href="../../Css/Main.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript">
        function CheckNo(isdelete) {
            var inputs = document.forms[0].getElementsByTagName("input"), n = 0;
            for (var i = 0; i < inputs.length; i++) {
                if (inputs[i].type == "checkbox" && inputs[i].name.indexOf("chkPost") > 0 && inputs[i].checked) n++;
            }
            if (n == 0) {
                alert("尚未选取任何项目。");
                return false;
            }
            return !isdelete || confirm("您确认要删除吗?");
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" border="0" cellpadding="0" cellspacing="0">
            <tr>
                <td class="PanelTitle4"><%= titlestring1 %></td>
            </tr>
            <tr>
                <td>
                    编码：<asp:TextBox ID="txtBusinessCode" runat="server" CssClass="TEXT" Width="100px"></asp:TextBox>
                    名称：<asp:TextBox ID="txtBusinessName" runat="server" CssClass="TEXT" Width="150px"></asp:TextBox>
                    <asp:Button ID="btnSearch" runat="server" Text="查询" CssClass="ButtonCssTop" OnClick="btnSearch_Click" />
                </td>
            </tr>
            <tr>
                <td><%= titlestring2 %></td>
                <td align="right">
                    <asp:Button ID="btnAddSub" runat="server" Text="添加固定流程" CssClass="ButtonCssTopMuch" OnClick="btnAddSub_Click" /><asp:Button ID="btnDelete" runat="server" Text="删除" CssClass="ButtonCssTop" OnClick="btnDelete_Click" /><asp:Button ID="btnMoveUp" runat="server" Text="上移" CssClass="ButtonCssTop" OnClick="btnMoveUp_Click" /><asp:Button ID="btnMoveDown" runat="server" Text="下移" CssClass="ButtonCssTop" OnClick="btnMoveDown_Click" /><asp:Button ID="btnSetOrder" runat="server" Text="调整顺序" CssClass="ButtonCssTop" OnClick="btnSetOrder_Click" /><asp:Button ID="btnReturn" runat="server" Text="返 　回" CssClass="ButtonCssTop" OnClick="btnReturn_Click" />
                </td>
            </tr>
        </table>
        <asp:GridView ID="CtrlGrid" runat="server" Width="96%" AllowPaging="True" PageSize="14" CellSpacing="1" CellPadding="3"
            BorderWidth="0px" BackColor="#C5C5C5" DataKeyNames="OID,CODE,NAME" AutoGenerateColumns="False"
            OnPageIndexChanging="CtrlGrid_PageIndexChanging" OnRowDataBound="CtrlGrid_RowDataBound">
            <AlternatingRowStyle BackColor="#F7F7F7" Wrap="True" />
            <RowStyle BackColor="White" HorizontalAlign="Center" />
            <PagerStyle BackColor="#E7E7E7" BorderColor="White" />
            <HeaderStyle BackColor="#E8F4FF" Font-Bold="True" CssClass="GVHeader" />
            <Columns>
                <asp:TemplateField>
                    <ItemTemplate>
                        <asp:CheckBox ID="chkPost" runat="server" />
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="CODE" HeaderText="编码" />
                <asp:TemplateField HeaderText="名称">
                    <ItemTemplate>
                        <a href="Edit.aspx?OID=<%# Eval("OID") %>&BusinessName=<%# HttpUtility.UrlEncode(Convert.ToString(Eval("NAME"))) %>&returnUrl=<%# returnUrl %>"><%# HttpUtility.HtmlEncode(Convert.ToString(Eval("NAME"))) %></a>
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="USERNAME" HeaderText="创建人" />
                <asp:BoundField DataField="CREATETIME" HeaderText="创建时间" DataFormatString="{0:yyyy-MM-dd}" />
                <asp:TemplateField HeaderText="状态">
                    <ItemTemplate>
                        <%# ((BusinessState)Convert.ToInt16(Eval("state"))).ToString() %>
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
            <PagerSettings NextPageText="下一页" PreviousPageText="上一页" LastPageText="最后页" FirstPageText="第一页" Mode="NextPreviousFirstLast" />
            <EmptyDataTemplate>
                <span style="color: #ff3333">暂无流程</span>
            </EmptyDataTemplate>
        </asp:GridView>
    </form>
</body>
</html>
