<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="selcolfortemp.aspx.cs" Inherits="DepAdmin_BusinessPlan_Catalog_selcolfortemp" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>选择字段</title>
    <base target="_self" />
</head>
<body>
    <form id="form1" runat="server">
    <div style="padding: 5px;">
        <asp:ListBox ID="listCols" runat="server" Width="100%" Rows="20" /><br />
        <asp:Button ID="btnOK" runat="server" Text="确  定" CssClass="ButtonCss" OnClick="btnOK_Click" />
    </div>
    </form>
</body>
</html>
