<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="list.aspx.cs" Inherits="scheming_list" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>计划任务</title>
    <link href="../css/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript">
        function viewit(oid, cellid) { window.open("view.aspx?oid=" + oid); }
    </script>
</head>
<body scroll="no">
    <form id="form1" runat="server">
    <table>
        <tr>
            <td>
                <div>
                    <div><%= lbPreTxt %>计划任务(<%= tasksCount %>)</div>
                </div>
            </td>
        </tr>
        <tr>
            <td>
                <div style="width: 100%; height: 100%; padding: 2px; overflow: auto;">
                    <%= dsHtmlString %>
                </div>
            </td>
        </tr>
    </table>
    </form>
</body>
</html>
