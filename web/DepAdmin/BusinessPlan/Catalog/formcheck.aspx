<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="formcheck.aspx.cs" Inherits="DepAdmin_BusinessPlan_Catalog_formcheck" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>提示</title>
    <link href="../../../Css/grid.css" type="text/css" rel="stylesheet" />
</head>
<body>
    <form id="form1" runat="server">
    <table cellpadding="0" cellspacing="0" style="width: 100%; height: 100%; border: 0px;">
        <tr>
            <td style="height: 30px; padding-left: 5px">
                <asp:Label ID="lbTip" runat="server" Font-Size="10pt"></asp:Label>
            </td>
        </tr>
        <tr>
            <td>
                <asp:TextBox ID="txtTips" runat="server" Font-Size="9pt" Rows="10" TextMode="MultiLine" Height="100%" Width="100%" Wrap="False" ReadOnly="True"></asp:TextBox>
            </td>
        </tr>
    </table>
    </form>
</body>
</html>
