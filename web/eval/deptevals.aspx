<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="deptevals.aspx.cs" Inherits="eval_deptevals" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>部门评分统计</title>
    <link href="../Css/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript" src="../fcf/FusionCharts.js"></script>
    <script type="text/javascript">
    function onswitchview(g)
    {
        if (parseInt("<%=evalViewMode%>", 10) == g)
            return;
        docmd(g == 1 ? 'showgraph' : 'showdata', '');
    }
    function docmd(cmd, arg)
    {
        document.getElementById("fieldCmd").value = cmd;
        document.getElementById("fieldArg").value = arg;
        document.form1.submit();
    }
    var currViewMode = parseInt("<%=evalViewMode%>", 10);
    </script>
</head>
<body scroll="no">
    <form id="form1" runat="server">
    <input type="hidden" id="fieldCmd" name="fieldCmd" />
    <input type="hidden" id="fieldArg" name="fieldArg" />
    <table id="MAINTABLE">
        <tr id="TRCNTTITLE1">
            <td id="TDCNTLT">
                <div class="cnttitlediv">
                    <img alt="" class="cnttitleimg" src="../Images/sln/config.gif" /><b>部门评分统计</b>
                </div>
            </td>
            <td id="TDCNTRT">
                <div style="float:left">
                    &nbsp;&nbsp;<span class="spnListInfo">(共<b><%=subDeptCount%></b>个，数据列表中共<b><%=filteredCount%></b>个)</span>
                </div>
                <div style="float: right">
                    <img alt="" class="<%=gimgclass%>" onclick="onswitchview(1)"  src="../Images/works/eval_graph.gif" />
                    <img alt="" class="<%=dimgclass%>" onclick="onswitchview(0)" src="../Images/works/eval_list.gif" />
                </div>
            </td>
        </tr>
        <tr>
            <td id="TDCNTRB" colspan="2">
                <div id="graph_outer_div" style="width: <%=cntdivw%>px; height: 100%; padding: 5px 5px 5px 5px; overflow: auto;">
                    <%=dsHtmlString%>
                </div>
                <script type="text/javascript">
                <%=fcfJS%>
                </script>
            </td>
        </tr>
    </table>
    </form>
</body>
</html>
