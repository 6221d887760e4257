<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="custbizdata_st.aspx.cs" Inherits="custbizdata_st" %>
<%@ Register TagPrefix="msp" Namespace="MSPractice.Web.UI.WebControls" Assembly="MSPractice.Web" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>业务数据统计</title>
    <link href="../Css/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript">
        function onok() {
            return true;
        }
        // A count's rows (i: its group values "a.COL=value&..." in hdgrps{i}, with the search box's filter) open in
        // datalst.aspx, which reads them (with the table and period) from the session under sk.
        var stm = "<%= stm %>", etm = "<%= etm %>", tbname = "<%= tbName %>", lstmoreFilter = "<%= HttpUtility.JavaScriptStringEncode(lstmoreFilter) %>";
        function opendatalst(i) {
            var sk = new Date().getTime();
            var flds = ["cmd=setlstft", "sk=" + sk, "__tb=" + encodeURIComponent(tbname), "__stm=" + encodeURIComponent(stm), "__etm=" + encodeURIComponent(etm)];
            var grps = document.getElementById("hdgrps" + i);
            var exps = (grps ? grps.value.split("&") : []).concat(lstmoreFilter == "" ? [] : [lstmoreFilter]);
            for (var k = 0; k < exps.length; k++) {
                var n = exps[k].indexOf("=");
                flds.push(encodeURIComponent(exps[k].substring(0, n)) + "=" + encodeURIComponent(exps[k].substring(n + 1)));
            }
            var x = new XMLHttpRequest();
            x.open("POST", "../asyncutl/utl.aspx", false);
            x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded");
            x.send(flds.join("&"));
            window.open("datalst.aspx?sk=" + sk, "_blank");
        }
        function ondl() {
            window.open("dlst.aspx?o=<%= Request.QueryString["o"] %>&ticks=<%= ticks %>");
            return false;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="lbSelTip" runat="server" />
        <asp:DropDownList ID="ddlYear" runat="server" />
        <asp:DropDownList ID="ddlMonth" runat="server" />
        <msp:MspCalendar ID="calStart" runat="server" AutoPosition="true" />
        <asp:Label ID="lbCal" runat="server" Text="至" Font-Size="9pt" Visible="false" />
        <msp:MspCalendar ID="calEnd" runat="server" AutoPosition="true" />
        <asp:DropDownList ID="ddlBizCols" runat="server" Font-Size="9pt" />
        <asp:TextBox ID="txtSearchText" runat="server" CssClass="inputbox" />
        <asp:Button ID="btnOK" runat="server" CssClass="imgbtn" Text="统 计" OnClientClick="return onok()" OnClick="btnOK_Click" />
        <asp:Button ID="btnSave" runat="server" CssClass="imgbtn" Text="保 存" OnClientClick="return confirm('确定要保存吗？')" OnClick="btnSave_Click" />
        <asp:Button ID="btnDownload" runat="server" CssClass="imgbtn" Text="下 载" OnClientClick="return ondl()" />
        <div id="fc1div"></div>
        <%= dsHtmlString %>
    </form>
</body>
</html>
