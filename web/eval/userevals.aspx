<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="userevals.aspx.cs" Inherits="eval_userevals" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>人员评分统计</title>
    <link href="../Css/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript" src="../fcf/FusionCharts.js"></script>
    <script type="text/javascript">
    function onswitchview(g)
    {
        if (parseInt("<%=evalViewMode%>", 10)==g)
            return;
        if (g==1)
            docmd('showgraph', '');
        else
            docmd('showdata', '');
    }
    function showlinechart(useroid, username)
    {
        var w = parseInt('<%=monthsCount%>', 10) * 60;
        if (w < 500)
            w = 500;
        if (w > (window.screen.width - 50))
            w = window.screen.width - 50;
        w += 15;
        var url = 'userlc.aspx?user='+useroid+'&usern='+username+'&dept=<%=deptOID%>&sdt=<%=startDT%>&edt=<%=endDT%>&prop=<%=ruleProp%>&propn=<%=rulePropName%>&mc=<%=monthsCount%>';
        window.open(url, '', 'width=' + w + ',height=450,resizable=yes,scrollbars=yes');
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
    <input type="hidden" id="hdUTF8" name="hdUTF8" value="0" />
    <table id="MAINTABLE">
        <tr id="TRCNTTITLE1">
            <td id="TDCNTLT">
                <div class="cnttitlediv">
                    <img alt="" class="cnttitleimg" src="../Images/sln/config.gif" /><b>人员评分统计</b>
                </div>
            </td>
            <td id="TDCNTRT">
                <div style="float:left">
                    &nbsp;&nbsp;<span class="spnListInfo">(共<b><%=usersCount%></b>位，数据列表中共<b><%=filteredCount%></b>位)</span>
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
