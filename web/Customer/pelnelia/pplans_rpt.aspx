<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="pplans_rpt.aspx.cs" Inherits="Customer_pelnelia_pplans_rpt" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>物品采购计划汇总</title>
    <link href="./comm.css" type="text/css" rel="stylesheet" />
</head>
<body>
    <form id="form1" runat="server">
    <div style="font-size: 10pt; color: Silver; text-align: center;">(定制报表示例)<br /><%= desc %></div>
    <table width="100%">
        <tr>
            <td><span style="font-size: 11pt; font-weight: bold;">物品采购计划汇总<%= yyyyMM %></span></td>
        </tr>
        <tr>
            <td>
                <div style="width: 100%; height: 100%; padding: 5px 5px 5px 5px; overflow: auto;">
                    <%= dsHtmlString %>
                </div>
            </td>
        </tr>
    </table>
    </form>
</body>
</html>
