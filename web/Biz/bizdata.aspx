<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="bizdata.aspx.cs" Inherits="Biz_bizdata" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title><%= strAd %>数据</title>
    <link href="../Css/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript">
    function onEcoPagingLinkClick(page) {
        document.getElementById("txtCurrentPageNumber").value = page;
        document.getElementById("btnSearch").click();
    }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <input type="hidden" name="txtOIDs" value="<%= HttpUtility.HtmlAttributeEncode(strOIDs) %>" />
        <input type="hidden" name="txtSelType" value="<%= HttpUtility.HtmlAttributeEncode(strSelType) %>" />
        <input type="hidden" name="txtBizTbName" value="<%= HttpUtility.HtmlAttributeEncode(strBizTbName) %>" />
        <input type="hidden" name="txtCustomFilters" value="<%= HttpUtility.HtmlAttributeEncode(strCustomFilters) %>" />
        <input type="hidden" name="txtColNames" value="<%= HttpUtility.HtmlAttributeEncode(strColNames) %>" />
        <input type="hidden" name="txtColTypes" value="<%= HttpUtility.HtmlAttributeEncode(strColTypes) %>" />
        <input type="hidden" name="txtColCNNames" value="<%= HttpUtility.HtmlAttributeEncode(strColCNNames) %>" />
        <input type="hidden" name="txtColFmts" value="<%= HttpUtility.HtmlAttributeEncode(strColFmts) %>" />
        <input type="hidden" name="txtSelColNames" value="<%= HttpUtility.HtmlAttributeEncode(strSelColNames) %>" />
        <input type="hidden" name="txtSumColNames" value="<%= HttpUtility.HtmlAttributeEncode(strSumColNames) %>" />
        <input type="hidden" name="txtAddColNames" value="<%= HttpUtility.HtmlAttributeEncode(strAddColNames) %>" />
        <input type="hidden" name="txtAddColDispName" value="<%= HttpUtility.HtmlAttributeEncode(strAddColDispName) %>" />
        <input type="hidden" id="txtCurrentPageNumber" name="txtCurrentPageNumber" value="<%= currentPageNumber %>" />
        <table border="0" cellpadding="2" cellspacing="0">
            <tr>
                <td><%= HttpUtility.HtmlEncode(strNames) %><input type="hidden" name="txtNames" value="<%= HttpUtility.HtmlAttributeEncode(strNames) %>" /></td>
                <td><%= HttpUtility.HtmlEncode(strBizTbCNName) %><input type="hidden" name="txtBizTbCNName" value="<%= HttpUtility.HtmlAttributeEncode(strBizTbCNName) %>" /></td>
                <td>从<input type="text" name="txtStartDateTime" value="<%= HttpUtility.HtmlAttributeEncode(strStartDateTime) %>" />
                    到<input type="text" name="txtEndDateTime" value="<%= HttpUtility.HtmlAttributeEncode(strEndDateTime) %>" /></td>
                <td>每页<input type="text" name="txtPageSize" size="3" value="<%= pageSize %>" />条</td>
                <td><asp:Button ID="btnSearch" runat="server" Text="查 询" OnClick="btnSearch_Click" /></td>
            </tr>
        </table>
        <%= dsHtmlString %>
    </form>
</body>
</html>
