<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="createcol.aspx.cs" Inherits="mis_admin_createcol" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title><%= pageTitle %></title>
    <base target="_self" />
    <link href="../../Css/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript">
        function checkinput() { var m = '<%= cfmmsg %>'; return m == '' || confirm(m); }
    </script>
</head>
<body style="padding: 5px;">
    <form id="form1" runat="server">
    <table>
        <tr class="inputRow">
            <td class="inputTDLabelw8c">字段名称：</td>
            <td class="inputTDCtrl"><asp:TextBox ID="txtColName" runat="server" CssClass="inputbox" MaxLength="30" /></td>
        </tr>
        <tr class="inputRowAlt">
            <td class="inputTDLabelw8c">中文名称：</td>
            <td class="inputTDCtrl"><asp:TextBox ID="txtColCNName" runat="server" CssClass="inputbox" /></td>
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
            <td class="inputTDCtrl"><asp:TextBox ID="txtColSize" runat="server" CssClass="inputbox" Width="60px" />
                小数位数：<asp:TextBox ID="txtColScale" runat="server" CssClass="inputbox" Width="40px" /></td>
        </tr>
        <tr class="inputRow">
            <td class="inputTDLabelw8c"><%= defvaltitle %></td>
            <td class="inputTDCtrl"><asp:TextBox ID="txtColDefVal" runat="server" CssClass="inputbox" />
                <asp:CheckBox ID="chkNullable" runat="server" CssClass="chkorrdbox" Text="允许空" Checked="true" /></td>
        </tr>
        <tr class="inputRowAlt">
            <td class="inputTDCtrl" colspan="2" align="center">
                <asp:LinkButton ID="lnkbtnOK" runat="server" Text="确定" OnClientClick="return checkinput()" OnClick="lnkbtnOK_Click" />
                <asp:LinkButton ID="lnkbtnCancel" runat="server" Text="取消" OnClientClick="window.close(); return false;" />
            </td>
        </tr>
    </table>
    </form>
</body>
</html>
