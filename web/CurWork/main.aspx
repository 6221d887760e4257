<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="main.aspx.cs" Inherits="CurWork_main" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head id="Head1" runat="server">
    <title><%= pageTitle %></title>
    <link href="../css/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript" src="../Js/CurWork/wkcomm.js"></script>
    <script type="text/javascript">
    var assignOID = <%= assignOID %>, procOID = <%= procOID %>, bizOID = <%= bizOID %>, bizDefOID = <%= bizDefOID %>;
    var isDraft = <%= isDraft %>, sskeyoid = <%= sskeyoid %>, urlQuery = "<%= urlQuery %>", defaulttab = "<%= defaulttab %>";
    var closeconfirmmsg = "<%= closeconfirmmsg %>", uisource = "<%= HttpUtility.JavaScriptStringEncode(uisource) %>", nwkimp = <%= nwkimp %>;
    // The senders may be scored (评分 in the actions frame), must be, and have all been.
    var needEval = <%= needEval %>, forceEval = <%= forceEval %>, hasEvaledAllForced = <%= hasEvaledAllForced %>;
    var taburls = {};
    // Shows the pane of a tab.
    function ontabclick(id) {
        if (!taburls[id]) return;
        document.getElementById("tabfrm").src = taburls[id];
        for (var k in taburls) {
            var s = document.getElementById("tabspan_" + k);
            if (s) s.style.fontWeight = k == id ? "bold" : "normal";
        }
    }
    function loaddefaulttab() {
        ontabclick(defaulttab);
    }
    // The values the actions frame sends before submitting a draft: department catalog, importance and subject
    // (for a free flow the archive catalog and an id go before them).
    function getformdatas() {
        if (isDraft != 1) return "";
        var imp = document.getElementById("ddlWorkImportance"), cat = document.getElementById("ddlDeptBizCatalog");
        var subject = document.getElementById("txtSubject").value;
        var catv = cat && cat.value > 0 ? cat.value : "0", impv = imp ? imp.value : "";
        if (bizDefOID > 0) return catv + "," + impv + "," + subject;
        var arc = document.getElementById("ddlArchiveCatalog");
        return (arc && arc.value > 0 ? arc.value : "0") + "," + catv + "," + impv + ",," + subject;
    }
    // Called by the actions frame after an action: the list that opened this page is refreshed, the page
    // shows the work item again after accepting or taking back, and closes after the other actions.
    function onaction(name, uncover) {
        if (!name) return;
        try { if (window.opener && window.opener.refreshme) window.opener.refreshme(); } catch (e) { }
        if (name == "acceptok" || name == "tackbackok") {
            wkreg(sskeyoid, uisource);
            window.location.reload();
        } else {
            window.close();
        }
    }
    function confirmclosing() {
        if (closeconfirmmsg != "") event.returnValue = closeconfirmmsg;
    }
    // What tryrmvss (wkcomm.js) releases when the page is left.
    var rmvsskeys = "", removeagentuser = "<%= HttpUtility.JavaScriptStringEncode(Request.QueryString["_agt"]) %>" == "1", endeditfms = "<%= endeditoldformoidargs %>";
    function onmainunload() {
        tryrmvss();
    }
    </script>
</head>
<body scroll="no" onbeforeunload="confirmclosing()" onunload="onmainunload()">
    <form id="form1" runat="server">
    <input id="someMayChanged" name="someMayChanged" type="hidden" value="<%= someMayChanged %>" />
    <div style="display: none;">
        <iframe id="utilfrm" name="utilfrm" style="display: none;" src="<%= utilfrmurl %>"></iframe>
    </div>
    <table class="wktb" cellpadding="0" cellspacing="0" border="0" width="100%">
        <tr>
            <td class="wktdLeft" style="width: 13%; height: 25px;" align="right">工作主题：</td>
            <td class="wktdContent" colspan="3">
                <table cellpadding="0" cellspacing="0" border="0" width="100%">
                    <tr>
                        <td title="<%= wkimpTitle %>">
                            <asp:TextBox ID="txtSubject" runat="server" CssClass="inputbox" Width="100%" />
                            <asp:HyperLink ID="lnkModInfos" runat="server" />
                        </td>
                        <td style="width: 180px; padding-left: 2px; display: <%= wkimpEditDisplay %>">
                            <span>工作紧急程度：</span><asp:DropDownList ID="ddlWorkImportance" runat="server">
                                <asp:ListItem Value="0">一般</asp:ListItem>
                                <asp:ListItem Value="1">紧急</asp:ListItem>
                                <asp:ListItem Value="2">非常紧急</asp:ListItem>
                            </asp:DropDownList>
                        </td>
                        <td style="width: 100px; display: <%= proctreedisplay %>">
                            <asp:HyperLink ID="lnkProcTree" runat="server" CssClass="proctreelnk" Visible="false" />
                        </td>
                        <td id="actionTD" style='width: <%= System.Configuration.ConfigurationManager.AppSettings["mainactionwidth"] %>;'>
                            <iframe src="<%= actionpageurl %>" id="actfrm" name="actfrm" frameborder="0" scrolling="no" style="width: 100%; height: 30px;"></iframe>
                        </td>
                    </tr>
                </table>
            </td>
        </tr>
        <tr>
            <td class="wktdLeft" style="width: 13%; height: 25px;" align="right">所属流程：</td>
            <td class="wktdContent" style="width: 30%; height: 25px;">
                <asp:Label ID="lbFlowName" runat="server" CssClass="wktdContentSpan" />
                <asp:Label ID="lbImpLevelL" runat="server" CssClass="wktdContentSpan" Text="(重要性级别：" Visible="false" />
                <asp:Label ID="lbImpLevel" runat="server" CssClass="wktdContentSpan" Visible="false" />
                <asp:DropDownList ID="ddlImpLevel" runat="server" Visible="false">
                    <asp:ListItem Value="">(未设置)</asp:ListItem>
                </asp:DropDownList>
                <asp:Label ID="lbImpLevelR" runat="server" CssClass="wktdContentSpan" Text=")" Visible="false" />
            </td>
            <td class="wktdLeft" style="width: 13%; height: 25px;" align="right">归档分类：</td>
            <td class="wktdContentRight">
                <asp:DropDownList ID="ddlArchiveCatalog" runat="server" Visible="false" />
                <asp:Label ID="lbArchiveCatalog" runat="server" CssClass="wktdContentSpan" Visible="false" />
            </td>
        </tr>
        <tr>
            <td class="wktdLeft" style="width: 13%; height: 25px;" align="right">所属分类：</td>
            <td class="wktdContentRight" colspan="3">
                <asp:DropDownList ID="ddlDeptBizCatalog" runat="server" Visible="false" />
                <asp:Label ID="lbDeptBizCatalog" runat="server" CssClass="wktdContentSpan" Visible="false" />
            </td>
        </tr>
        <% if (uitype == WkUIType.WorkItem) { %>
        <tr>
            <td class="wktdLeft" style="width: 13%; height: 25px;" align="right">所处环节：</td>
            <td class="wktdContent" style="width: 30%; height: 25px;">
                <asp:HyperLink ID="lnkActName" runat="server" CssClass="wktdContentSpan" />
            </td>
            <td class="wktdLeft" style="width: 13%; height: 25px;" align="right">环节办理时限：</td>
            <td class="wktdContentRight" style="height: 25px;">
                <asp:HyperLink ID="lnkActLimitDate" runat="server" CssClass="wktdContentSpan" />
                <asp:HyperLink ID="lnkDelayReason" runat="server" CssClass="wktdContentSpan" NavigateUrl="javascript:" />
                <asp:HiddenField ID="hdHasDelayReason" runat="server" />
            </td>
        </tr>
        <% } %>
        <tr>
            <td class="wktdLeft" style="width: 13%; height: 25px;" align="right">发起人：</td>
            <td class="wktdContent" style="width: 30%; height: 25px;"><asp:Label ID="lbStartUser" runat="server" CssClass="wktdContentSpan" /></td>
            <td class="wktdLeft" style="width: 13%; height: 25px;" align="right">发起时间：</td>
            <td class="wktdContentRight" style="height: 25px;"><asp:Label ID="lbStartTime" runat="server" CssClass="wktdContentSpan" /></td>
        </tr>
        <% if (uitype == WkUIType.WorkItem && wkItem != null && wkItem.FromPerformers.Count > 0) { %>
        <tr>
            <td class="wktdLeft" style="width: 13%; height: 25px;" align="right">呈送人：</td>
            <td class="wktdContent" style="width: 30%; height: 25px;">
                <asp:HyperLink ID="lnkFromPerformers" runat="server" CssClass="wktdContentSpan" />
                <asp:HiddenField ID="hdFromPerformers" runat="server" />
            </td>
            <td class="wktdLeft" style="width: 13%; height: 25px;" align="right">呈送时间：</td>
            <td class="wktdContentRight" style="height: 25px;"><asp:Label ID="lbEnterTime" runat="server" CssClass="wktdContentSpan" /></td>
        </tr>
        <% } %>
        <% if (uitype == WkUIType.WorkItem && wkItem != null) { %>
        <tr>
            <td class="wktdLeft" style="width: 13%; height: 25px;" align="right">当前处理人：</td>
            <td class="wktdContent" style="width: 30%; height: 25px;"><asp:Label ID="lbPerformer" runat="server" CssClass="wktdContentSpan" /></td>
            <td class="wktdLeft" style="width: 13%; height: 25px;" align="right">处理人意见：</td>
            <td class="wktdContentRight" style="height: 25px;">
                <asp:HyperLink ID="lnkPerformerOpinion" runat="server" CssClass="wktdContentSpan" NavigateUrl="javascript:" />
                <asp:HiddenField ID="hdHasOpinion" runat="server" />
            </td>
        </tr>
        <% if (wkItem.ToPerformers.Count > 0) { %>
        <tr>
            <td class="wktdLeft" style="width: 13%; height: 25px;" align="right">接收人：</td>
            <td class="wktdContent" style="width: 30%; height: 25px;">
                <asp:HyperLink ID="lnkToPerformers" runat="server" CssClass="wktdContentSpan" />
                <asp:HiddenField ID="hdToPerformers" runat="server" />
            </td>
            <td class="wktdLeft" style="width: 13%; height: 25px;" align="right"><%= toPerformersLabelText %></td>
            <td class="wktdContentRight" style="height: 25px;"><asp:Label ID="lbLeaveTime" runat="server" CssClass="wktdContentSpan" /></td>
        </tr>
        <% } %>
        <% } %>
        <% if (uitype == WkUIType.ProcItem && procItem != null && procItem.State == norviNia.Core.Meta.ProcessState.Completed) { %>
        <tr>
            <td class="wktdLeft" style="width: 13%; height: 25px;" align="right">结束人：</td>
            <td class="wktdContent" style="width: 30%; height: 25px;"><asp:Label ID="lbEndUser" runat="server" CssClass="wktdContentSpan" /></td>
            <td class="wktdLeft" style="width: 13%; height: 25px;" align="right">结束时间：</td>
            <td class="wktdContentRight" style="height: 25px;"><asp:Label ID="lbEndTime" runat="server" CssClass="wktdContentSpan" /></td>
        </tr>
        <% } %>
    </table>
    <table cellpadding="0" cellspacing="0" border="0"><tr>
        <td id="tabtdl_attach" class="tab25left"></td><td id="tabtdc_attach" title="附件" class="tab25center"><a id="tablnk_attach" href="javascript:"><span id="tabspan_attach" class="tabspan" onclick="ontabclick('attach')">附件</span></a></td><td id="tabtdr_attach" class="tab25right"></td>
        <%= tabsHtml %>
    </tr></table>
    <iframe id="tabfrm" name="tabfrm" frameborder="0" style="width: 100%; height: 400px;" src="about:blank"></iframe>
    </form>
</body>
</html>
