<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Edit.aspx.cs" Inherits="DepAdmin_FixWFManage_Edit" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>编辑固定流程</title>
    <link href="../../Css/Main.css" type="text/css" rel="stylesheet" />
</head>
<body>
    <form id="form1" runat="server">
        <input type="hidden" name="catoid" value="<%= HttpUtility.HtmlAttributeEncode(catoid) %>" />
        <input type="hidden" name="catname" value="<%= HttpUtility.HtmlAttributeEncode(catname) %>" />
        <input type="hidden" name="deptoid" value="<%= HttpUtility.HtmlAttributeEncode(deptoid) %>" />
        <input type="hidden" name="deptname" value="<%= HttpUtility.HtmlAttributeEncode(deptname) %>" />
        <table width="100%">
            <tr>
                <td class="PanelTitle4" colspan="2"><%= HttpUtility.HtmlEncode(CodeName) %>（<%= HttpUtility.HtmlEncode(catname) %>，<%= HttpUtility.HtmlEncode(deptname) %>）</td>
            </tr>
            <tr class="altertd"><td align="right" style="width: 20%">编码:</td><td><asp:TextBox ID="txtCode" runat="server" CssClass="TEXT" Width="100px"></asp:TextBox></td></tr>
            <tr class="altertdwhite"><td align="right">名称:</td><td><asp:TextBox ID="txtName" runat="server" CssClass="TEXT" Width="200px"></asp:TextBox></td></tr>
            <tr class="altertd"><td align="right">别名:</td><td><asp:TextBox ID="txtAltName" runat="server" CssClass="TEXT" Width="200px"></asp:TextBox></td></tr>
            <tr class="altertdwhite"><td align="right">启用版本:</td><td><asp:DropDownList ID="drpVersion" runat="server"></asp:DropDownList></td></tr>
            <tr class="altertd"><td align="right">状态:</td><td><asp:RadioButtonList ID="rabState" runat="server" RepeatDirection="Horizontal"></asp:RadioButtonList></td></tr>
            <tr class="altertdwhite"><td align="right"><asp:Label ID="lbImpLevel" runat="server"></asp:Label></td><td><asp:DropDownList ID="ddlImpLevel" runat="server"></asp:DropDownList></td></tr>
            <tr class="altertd"><td align="right">排列顺序:</td><td><asp:TextBox ID="txtOrderID" runat="server" CssClass="TEXT" Width="60px"></asp:TextBox></td></tr>
            <tr class="altertdwhite"><td align="right">运行中的说明:</td><td><asp:TextBox ID="txtRunProcDesc" runat="server" CssClass="TEXT" Width="309px"></asp:TextBox></td></tr>
            <tr class="altertd"><td align="right">结束后的说明:</td><td><asp:TextBox ID="txtFinProcDesc" runat="server" CssClass="TEXT" Width="309px"></asp:TextBox></td></tr>
            <tr class="altertdwhite"><td></td><td><asp:CheckBox ID="chkUseSimplifiedUI" runat="server" Text="使用简化界面" /> <asp:CheckBox ID="chkIsCustomizedBiz" runat="server" Text="定制业务" /></td></tr>
            <tr class="altertd"><td align="right">业务表/主键列:</td><td><asp:TextBox ID="txtBizTbAndCol" runat="server" CssClass="TEXT" Width="309px" ReadOnly="True"></asp:TextBox></td></tr>
            <tr class="altertdwhite"><td align="right">运行状态标志:</td><td><asp:TextBox ID="txtRunFlags" runat="server" CssClass="TEXT" Width="309px" ReadOnly="True"></asp:TextBox></td></tr>
            <tr class="altertd"><td align="right">备注:</td><td><asp:TextBox ID="txtMemo" runat="server" CssClass="TEXT" Width="309px" Height="80px" TextMode="MultiLine"></asp:TextBox></td></tr>
            <tr class="altertdwhite">
                <td></td>
                <td>
                    <asp:Button ID="btnUpdate" runat="server" Text="更新" CssClass="ButtonCss" OnClick="btnUpdate_Click" />
                    <asp:Button ID="btnReturn" runat="server" Text="返回" CssClass="ButtonCss" OnClick="btnReturn_Click" />
                </td>
            </tr>
            <tr class="altertd"><td align="right">操作提示:</td><td><asp:Label ID="TipInfo" runat="server" ForeColor="Red"></asp:Label>&nbsp;</td></tr>
        </table>
    </form>
</body>
</html>
