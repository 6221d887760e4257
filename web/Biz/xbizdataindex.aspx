<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="xbizdataindex.aspx.cs" Inherits="Biz_xbizdataindex" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>业务数据</title>
    <link href="../Css/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript">
        var cur = null, sk = "";
        function onnodeclk(deptoids, deptnames, type, name, cnname, custompage, ispublic, enablerowfilter) {
            cur = { deptoids: deptoids, type: type, name: name, cnname: cnname, custompage: custompage, enablerowfilter: enablerowfilter };
            var sel = document.getElementById("selDept");
            sel.options.length = 0;
            if (deptoids != null) {
                var oids = deptoids.split(","), names = deptnames.split(",");
                for (var i = 0; i < oids.length; i++)
                    sel.options.add(new Option(names[i], oids[i].replace(/[+-]$/, "")));
            }
            sel.options.add(new Option("(我的数据)", "u"));
            document.getElementById("spTitle").innerText = cnname;
            onquery();
        }
        function openfullycustomized(page) {
            document.getElementById("frmData").src = unescape(page);
        }
        function hm(id1, id2) {
            var h = document.getElementById(id1), m = document.getElementById(id2);
            return h.options[h.selectedIndex].text + ":" + m.options[m.selectedIndex].text;
        }
        function onquery() {
            if (cur == null) return;
            if (sk != "") Biz_xbizdataindex.RemoveBizDataSessions(sk);
            sk = "xbiz" + new Date().getTime() + "_";
            var dept = document.getElementById("selDept").value;
            var st = document.getElementById("txtStart").value, ed = document.getElementById("txtEnd").value;
            var url = (cur.custompage != null ? unescape(cur.custompage) : "xbizdata.aspx")
                + "?type=" + cur.type + "&name=" + encodeURIComponent(cur.name) + "&cnname=" + encodeURIComponent(cur.cnname)
                + "&ft=" + (dept == "u" ? 2 : 1) + "&ftoid=" + (dept == "u" ? "<%= NewAssistant.CurrentUserOID %>" : dept)
                + "&pstate=" + document.getElementById("selState").value
                + "&stdt=" + (st == "" ? "" : encodeURIComponent(st + " " + hm("ddlStartTimeHH", "ddlStartTimeMM")))
                + "&eddt=" + (ed == "" ? "" : encodeURIComponent(ed + " " + hm("ddlEndTimeHH", "ddlEndTimeMM")))
                + "&psize=" + document.getElementById("txtPageSize").value + "&lmtrows=" + cur.enablerowfilter + "&_sk=" + sk;
            document.getElementById("frmData").src = url;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table border="0" cellpadding="2" cellspacing="0" style="width: 100%; height: 100%">
            <tr>
                <td style="width: 240px; vertical-align: top;">
                    <asp:TreeView ID="theTree" runat="server" ShowLines="true" />
                    <asp:HyperLink ID="lnkDicItems" runat="server" NavigateUrl="~/Common/dicitems.aspx" Target="_blank" Text="字典项" />
                </td>
                <td style="vertical-align: top;">
                    <span id="spTitle"></span>
                    部门 <select id="selDept"></select>
                    状态 <select id="selState"><option value="0">全部</option><option value="1">进行中</option><option value="2">已完成</option></select>
                    时间 <input id="txtStart" type="text" size="10" />
                    <asp:DropDownList ID="ddlStartTimeHH" runat="server" /><asp:DropDownList ID="ddlStartTimeMM" runat="server" />
                    至 <input id="txtEnd" type="text" size="10" />
                    <asp:DropDownList ID="ddlEndTimeHH" runat="server" /><asp:DropDownList ID="ddlEndTimeMM" runat="server" />
                    每页 <input id="txtPageSize" type="text" size="3" value="20" />
                    <input type="button" value="查询" onclick="onquery()" />
                    <iframe id="frmData" name="frmData" style="width: 100%; height: 90%;" frameborder="0"></iframe>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
