<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="flow_flowwork.aspx.cs" Inherits="flow_flowwork" %>
<%@ Register TagPrefix="Controls" Namespace="Controls" Assembly="norviNia.Web" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head id="Head1" runat="server">
    <title>按流程检索工作</title>
    <link href="../css/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript" src="../Js/util.js"></script>
    <script type="text/javascript" src="../Js/CurWork/wkcomm.js"></script>
    <script type="text/javascript" src="../Js/CurWork/wkprocs.js"></script>
    <style type="text/css">
    span { font-size: 10pt; }
    input { font-size: 10pt; }
    textarea { font-size: 10pt; }
    a { font-size: 10pt; }
    </style>
    <script type="text/javascript">
    var maxExpCount = parseInt('<%=NewAssistant.maxExportRows %>', 10);
    function onexport()
    {
        form1.hdUTF8.value = 0;
        var altpressed = false;
        if (event)
            altpressed = event.altKey;
        var reccount = parseInt('<%=procCount %>', 10);
        if (isNaN(reccount)) {
            return false;
        }
        else if (reccount == 0) {
            return false;
        }
        else if (reccount > maxExpCount) {
            if (!confirm('导出记录数超过最大允许值 {0}，是否继续？'.replace('{0}', maxExpCount.toString())))
                return false;
        }

        var txtSubject = document.getElementById('txtSubject');
        var chkWaitOrAccepted = document.getElementById('chkWaitOrAcceptedOnly');
        if (!txtSubject || !chkWaitOrAccepted) {
            window.top.outputDebugInfo('打开流程列表页面时发现控件丢失！');
            return false;
        }

        form1.hdUTF8.value = 1;
        form1.hdWorkSubject.value = txtSubject.value;
        form1.hdChkMy.value = chkWaitOrAccepted.checked;
        var startDate = document.getElementById('txtStartDate');
        var endDate = document.getElementById('txtEndDate');
        if (!startDate) {
            window.top.outputDebugInfo('打开流程列表页面时发现导出流程列表时开始日期控件丢失！');
            return false;
        }

        if (!endDate) {
            window.top.outputDebugInfo('打开流程列表页面时发现导出流程列表时结束日期控件丢失！');
            return false;
        }

        var startCaption, endCaption;
        startCaption = endCaption = '查询日期：';

        // 添加导出日期标签
        startDate.value = Trim(startDate.value);
        if (startDate.value != '')
            startCaption = '【' + startCaption + startDate.value + '】' + '从';

        // 添加导出日期标签
        endDate.value = Trim(endDate.value);
        if (endDate.value != '')
            endCaption = '【' + endCaption + endDate.value + '】';

        form1.hdStartDate.value = startCaption + '至';
        form1.hdEndDate.value = endCaption + '';
        form1.hdWorkSubject.value = txtSubject.value;
        form1.hdChkMy.value = chkWaitOrAccepted.checked;

        if (altpressed)
        {
            form1.hdUTF8.value = 1;
            window.top.pageReady();
            return true;
        }

        form1.hdUTF8.value = 0;
        this.disabled = true;
        window.top.pageBusy('写入导出列表...', true);
        return true;
    }
    function export_done() {
        // 解锁导出按钮
        var elem = document.getElementById('btnExport');
        if (elem)
            elem.disabled = false;
    }
    </script>
    <style type="text/css">#procListCtrl div { height: auto !important; }</style>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" class="pagetable5px">
            <tr height="26">
                <td>
                    <asp:Label ID="lbTip" runat="server" />
                </td>
            </tr>
            <tr height="26">
                <td>
                    <table style="border-top-width: 1px; border-left-width: 1px; border-left-color: black;
                        border-bottom-width: 1px; border-top-color: black; border-right-width: 1px; border-bottom-color: black;
                        border-right-color: black">
                        <tr class="tabletext">
                            <td>
                                <table width="100%" cellspacing="0" cellpadding="0">
                                    <tr style="padding-top: 5px; padding-bottom: 5px;">
                                        <td style="padding-left: 5px;">
                                            <span>工作状态：</span>
                                            <asp:DropDownList ID="ddlVers" runat="server" />
                                            <span>工作主题：</span><asp:TextBox ID="txtSubject" runat="server" CssClass="inputbox" Width="200px" MaxLength="40" autocomplete="off" />
                                            <asp:RadioButtonList ID="rdlistStates" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" CssClass="chkorrdbox10">
                                                <asp:ListItem Value="-1">全部</asp:ListItem>
                                                <asp:ListItem Selected="true" Value="2">运行中</asp:ListItem>
                                                <asp:ListItem Value="4">已暂停</asp:ListItem>
                                                <asp:ListItem Value="10">已结束</asp:ListItem>
                                                <asp:ListItem Value="14">被中止</asp:ListItem>
                                            </asp:RadioButtonList>
                                        </td>
                                    </tr>
                                    <tr>
                                        <td style="padding-left: 5px;">
                                            <span>发起日期从：</span><asp:TextBox ID="txtStartDate" runat="server" Width="80px" CssClass="inputbox" />
                                            <span>到：</span><asp:TextBox ID="txtEndDate" runat="server" Width="80px" CssClass="inputbox" />
                                            <span>工作紧急程度：</span>
                                            <asp:DropDownList ID="ddlWorkImportance" runat="server">
                                                <asp:ListItem Value="-1" Selected='True'>全部</asp:ListItem>
                                                <asp:ListItem Value="0">一般</asp:ListItem>
                                                <asp:ListItem Value="1">紧急</asp:ListItem>
                                                <asp:ListItem Value="2">非常紧急</asp:ListItem>
                                            </asp:DropDownList>
                                            <asp:CheckBox ID="chkWaitOrAcceptedOnly" runat="server" CssClass="chkorrdbox10" Text="仅列出本部门正在办理的" />
                                            <asp:Button ID="btnSearch" runat="server" Text=" 查 询 " CssClass="imgbtn" OnClick="btnSearch_Click" />
                                        </td>
                                    </tr>
                                </table>
                            </td>
                        </tr>
                    </table>
                </td>
            </tr>
            <tr>
                <td>
                    <input type="hidden" id="hdWorkSubject" name="hdWorkSubject" value="" />
                    <input type="hidden" id="hdChkMy" name="hdChkMy" value="" />
                    <input type="hidden" id="hdStartDate" name="hdStartDate" value="" />
                    <input type="hidden" id="hdEndDate" name="hdEndDate" value="" />
                    <input type="hidden" id="hdUTF8" name="hdUTF8" value="" />

                    <Controls:ProcessListControl ID="procListCtrl" runat="server" OnPagerClick="procListCtrl_PagerClick"
                        OnExport="procListCtrl_Export" ExportLinkClientClickFunction="onexport" OnChanged="procListCtrl_Changed"
                        ExportLinkText="导出列表" />
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
