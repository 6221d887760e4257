<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="pplans_rpt_fully_customized.aspx.cs" Inherits="Customer_pelnelia_pplans_rpt_fully_customized" %>


<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>物品采购计划统计表</title>
    <link href="./comm.css" type="text/css" rel="stylesheet" />
</head>
<body>
    <form id="form1" runat="server">
    <table width="100%" style="width: 100%; height: 70px;">
        <tr style="height: 30px;">
            <td >
                <asp:dropdownlist id="ddlMonths" font-size="16pt" autopostback="true" onselectedindexchanged="ddlMonths_SelectedIndexChanged" runat="server"></asp:dropdownlist>
            </td>
        </tr>
        <tr>
            <td>
                <div style="width: 100%; height: 100%; padding: 5px 5px 5px 5px; overflow: auto;">
                    <%=dsHtmlString %>
                </div>
            </td>
        </tr>
    </table>
    </form>
</body>
</html>
