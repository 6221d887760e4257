<%@ Page Language="C#" AutoEventWireup="true" Inherits="flow_bizcounts" CodeBehind="bizcounts.aspx.cs" %>

<%@ Import Namespace="norviNia.Web.Common.SysBizInfo" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>流程统计</title>
    <link href="../css/grid.css" type="text/css" rel="stylesheet" />
    <script src="../DWS/script/My97DatePicker/WdatePicker.js" type="text/javascript"></script>
    <script language="javascript" src="../scripts/assistant.js" type="text/javascript"></script>

    <script language="javascript">
        function viewprocs(bizoid, stateindex, waitoracceptedonly) {
            var url = "bizprocs.aspx?bizoid=" + bizoid + "&stateindex=" + stateindex + "&waitonly=" + waitoracceptedonly;
            var isInECOS = "<%=NewAssistant.n_isInECOS %>";
            if (isInECOS == "1" || isInECOS.toLowerCase() == "true")
                window.location.href = url;
            else
                window.open(url);
        }

        function viewfreebiz() {
            var url = "bizprocs.aspx?bizoid=0";
            var isInECOS = "<%=NewAssistant.n_isInECOS %>";
            if (isInECOS == "1" || isInECOS.toLowerCase() == "true")
                window.location.href = url;
            else
                window.open(url);
        }

        function onexport() {
            try {
                document.all["hdUTF8"].value = UTF8.substring(0, 1);
            }
            catch (e) {
            }

            return true;
        }
    </script>

    <style type="text/css">
        .dsTable2
        {
        	font-size:12px;
        	background-color:#adb7c5;
            border:1px solid #FFFFFF;
            border-spacing:0; border-collapse:collapse; width:100%;
        }
        .dsTable2 .dsRow
        {
        	background-color:#ffffff
        	}
        .dsTable2 .dsRowAlt
        {
        	background-color:#f7fafd
        }
        .dsTable2 .dsRowMouseOver
        {
        	background-color:#e5effb
        	}
        .dsTable2 .dsRowHead
        {
        	background-color:#e0eaf3
        	}
         .dsCell,.dsCellAlt,.dsCellHead
        {
        	border:1px solid #FFFFFF;
            padding-left:4px; padding-right:4px; background-position:right; background-repeat:no-repeat;
        }
        .dsCellAlt {background-color:#f7fafd; }
        .dsCellHead{ background-color:#e0eaf3;}
    </style>
</head>
<body scroll="no">
    <form id="form1" runat="server">
    <table style="height: 100%;" border="0" cellspacing="0" cellpadding="0">
        <tr valign="top" style="height:100%;">
            <td>
                <div class="divPageDesc">
                    <asp:Label ID="lbTips" runat="server"></asp:Label>
                    <br />
                    <asp:RadioButtonList ID="rdlistStates" runat="server" 
                        RepeatDirection="Horizontal" RepeatLayout="Flow" CssClass="chkorrdbox">
                        <asp:ListItem Value="-1">全部</asp:ListItem>
                        <asp:ListItem Selected="True" Value="2">运行中</asp:ListItem>
                        <asp:ListItem Value="4">已暂停</asp:ListItem>
                        <asp:ListItem Value="10">已结束</asp:ListItem>
                        <asp:ListItem Value="14">被中止</asp:ListItem>
                    </asp:RadioButtonList>
                    <asp:CheckBox ID="chkWaitOrAcceptedOnly" runat="server" CssClass="chkorrdbox" 
                        Text="仅统计本部门正在办理的" />
                    <asp:Button ID="btnSearch" runat="server" CssClass="imgbtn" Height="22px" OnClick="btnSearch_Click"
                        Text="统 计" />
                    <asp:Button ID="btnExport" runat="server" CssClass="imgbtn" Height="22px" 
                        OnClick="btnExport_Click" Text="导 出" OnClientClick="return onexport()" />
                    <input type="hidden" id="hdUTF8" name="hdUTF8" value="0" />
                </div>
                <div class="divPageContent" id="divWork" style="margin-top:5px; ">
                    <%=dsHtmlString %>
                </div>
            </td>
        </tr>
    </table>
    </form>
</body>
</html>
