<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="modwkimp.aspx.cs" Inherits="CurWork_modwkimp" ValidateRequest="false" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>修改工作重要程度</title>
    <base target="_self" />
    <link href="../css/grid.css" type="text/css" rel="stylesheet" />
    <script src="../js/util.js" type="text/javascript"></script>
    <script type="text/javascript">
    </script>
</head>
<body style="padding: 5px;">
    <form id="form1" runat="server">
    <table class="inputTB">
        <tr class="inputRow">
            <th class="inputTDLabel">
                工作重要程度：
            </th>
            <td align="left" class="inputTDCtrl">
                <asp:DropDownList runat="server" ID="ddlWorkImportance" Width="200px">
                    <asp:ListItem Value="0" Text="一般"></asp:ListItem>
                    <asp:ListItem Value="1" Text="重要"></asp:ListItem>
                    <asp:ListItem Value="2" Text="非常重要"></asp:ListItem>
                </asp:DropDownList>
            </td>
        </tr>
        <tr class="inputRowAlt">
            <td class="inputTDCtrl" colspan="2" align="center" style="height: 30px;">
                <asp:Button runat="server" ID="btnOK" Text="确 定" OnClientClick="return confirm('确定修改吗？')" CssClass="imgbtn" OnClick="btnOK_Click" />&nbsp;&nbsp;
                <input type="button" class="imgbtn" id="btnCancel"  value="取 消" onclick="window.close();" />
            </td>
        </tr>
    </table>
    </form>
</body>
</html>
