<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Forms.aspx.cs" Inherits="DepAdmin_BusinessPlan_Catalog_Forms" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>无标题页</title>
    <link href="../../../Css/formds.css" type="text/css" rel="stylesheet" />
</head>
<body>
    <form id="form1" runat="server">
    <div>
        <div><%= Server.HtmlEncode(codeName) %>&nbsp;下的表单</div>
        <div style="float:right; height:21px; margin-top: 0px; font-size: 9pt; padding-right:30px"><asp:Button ID="btnReturn" runat="server" Text="返  回" CssClass="ButtonCss" Height="21px" Width="100px" OnClick="btnReturn_Click" /></div>
    </div>
    <div id="divDataSet" style="width: 95%; margin: 10px; padding: 3px 10px 10px 10px">
        <%= dsHtmlString %>
    </div>
    </form>
</body>
<script type="text/javascript">
</script>
</html>
