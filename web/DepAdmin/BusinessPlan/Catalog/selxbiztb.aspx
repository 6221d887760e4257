<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="selxbiztb.aspx.cs" Inherits="DepAdmin_BusinessPlan_Catalog_selxbiztb" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <base target="_self" />
    <title>选择数据表</title>
    <script language="javascript" type="text/javascript" src="../../../js/util.js"></script>
    <script type="text/javascript">
    function selit(tbname)
    {
        window.returnValue = tbname;
        window.close();
    }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <table style="width: 100%">
        <tr>
            <td>
                <div>
<%= dsHtmlString %>
                </div>
            </td>
        </tr>
    </table>
    </form>
</body>
</html>
