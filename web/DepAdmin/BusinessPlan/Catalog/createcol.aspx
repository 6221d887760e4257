<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="createcol.aspx.cs" Inherits="DepAdmin_BusinessPlan_Catalog_createcol" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title><%= pageTitle %></title>
    <base target="_self" />
    <link href="../../../Css/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript">
        function checkinput() { var m = '<%= cfmmsg %>'; return m == '' || confirm(m); }
    </script>
</head>
<body style="padding: 5px;">
    <form id="form1" runat="server">
    <table>
        <tr class="inputRow">
            <td class="inputTDLabelw8c">字段名称：</td>
            <td class="inputTDCtrl"><asp:TextBox ID="txtColName" runat="server" CssClass="inputbox" MaxLength="30"></asp:TextBox></td>
        </tr>
        <tr class="inputRowAlt">
            <td class="inputTDLabelw8c">中文名称：</td>
            <td class="inputTDCtrl"><asp:TextBox ID="txtColCNName" runat="server" CssClass="inputbox"></asp:TextBox></td>
        </tr>
        <tr class="inputRow">
            <td class="inputTDLabelw8c">数据类型：</td>
            <td class="inputTDCtrl">
                <asp:DropDownList ID="ddlColType" runat="server">
                    <asp:ListItem Value="1">字符</asp:ListItem>
                    <asp:ListItem Value="20">数值</asp:ListItem>
                    <asp:ListItem Value="31">日期/时间</asp:ListItem>
                </asp:DropDownList>
            </td>
        </tr>
        <tr class="inputRowAlt">
            <td class="inputTDLabelw8c">字段长度：</td>
            <td class="inputTDCtrl"><asp:TextBox ID="txtColSize" runat="server" CssClass="inputbox" Width="60px"></asp:TextBox>
                小数位数：<asp:TextBox ID="txtColScale" runat="server" CssClass="inputbox" Width="40px"></asp:TextBox></td>
        </tr>
        <tr class="inputRow">
            <td class="inputTDLabelw8c"><%= defvaltitle %></td>
            <td class="inputTDCtrl"><asp:TextBox ID="txtColDefVal" runat="server" CssClass="inputbox"></asp:TextBox>
                <asp:CheckBox ID="chkNullable" runat="server" CssClass="chkorrdbox" Text="允许空" Checked="true" /></td>
        </tr>
        <tr class="inputRowAlt">
            <td class="inputTDCtrl" colspan="2" align="center">
                <asp:LinkButton ID="lnkbtnOK" runat="server" OnClientClick="return checkinput()" OnClick="lnkbtnOK_Click">确定</asp:LinkButton>
                <asp:LinkButton ID="lnkbtnCancel" runat="server" OnClientClick="window.close(); return false;">取消</asp:LinkButton>
            </td>
        </tr>
    </table>
    </form>
</body>
</html>
