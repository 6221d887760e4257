<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="oldformbar.aspx.cs" Inherits="CurWork_oldformbar" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>保存表单</title>
    <link href="../css/grid.css" type="text/css" rel="stylesheet" />
    <script language="javascript" type="text/javascript">
    if(window.dialogArguments)
    {
        window.opener = window.dialogArguments;
    }
    function onsave()
    {
        if(parent.ecocansaveoldform === false)
            return false;
        try
        {
            return parent.onsaveoldform();
        }
        catch(ev)
        {
            return false;
        }
    }
    function onprint()
    {
        if("<%=cansaveoldform %>"=="0") 
            return true;
        var title="<%=HttpUtility.JavaScriptStringEncode(formTitle)%>";
        if(title.length<=0) title="<模块>表单";
        if(parent.onextprintoldform)
        {
            parent.onextprintoldform("assign=<%=assignOID %>&form=<%=formOID %>&title=" + title, "<%=NewAssistant.WebSiteRootFullUrl %>", "<%=HttpUtility.JavaScriptStringEncode(urlQuery) %>");
        }
        else
        {
            // in a dialog over the form page (OldForm.aspx, with Js/ModalDialog.js), no larger than it
            var el = parent.document.documentElement;
            var dlg = parent.createMDIWindow("打印表单", Math.min(950, el.clientWidth), Math.min(474, el.clientHeight));
            dlg.setURL("./oldformprt.aspx?<%=HttpUtility.JavaScriptStringEncode(urlQuery) %>");
            dlg.show();
        }
        return false;
    }
    function ondlfm()
    {
        try
        {
            parent.ondloldform("<%=HttpUtility.JavaScriptStringEncode(urlQuery) %>");
        }
        catch(ev)
        {
        }
        return false;
    }
    window.onload = function()
    {
        try
        {
            var lb = document.getElementById("lbErr");
            var el = parent.document.getElementById("<%=System.Configuration.ConfigurationManager.AppSettings["ecoErrorElementID"] %>");
            if(lb && el && lb.innerHTML.length > 0)
                el.innerHTML = lb.innerHTML;
        }
        catch(ev)
        {
        }
    }
    </script>
</head>
<body scroll="no" style="background-color: Transparent;">
    <form id="form1" runat="server">
    <div id="titlebar" style="float: left; overflow: hidden; padding-left: 5px;">
        <asp:ImageButton ID="imgbtnSave" runat="server" BorderStyle="None"
            ImageUrl="~/images/works/btn_save.gif" AlternateText="保存" ToolTip="保存" OnClientClick="return onsave()" OnClick="imgbtnSave_Click" />
        <asp:ImageButton ID="imgbtnPrint" runat="server" BorderStyle="None"
            ImageUrl="~/images/works/btn_print.gif" AlternateText="打印" ToolTip="打印" OnClientClick="return onprint()" />
        <asp:ImageButton ID="imgbtnDownload" runat="server" BorderStyle="None"
            ImageUrl="~/images/works/eval_dl.gif" AlternateText="下载" ToolTip="下载" OnClientClick="return ondlfm()" />
    </div>
    <div style="float: left; overflow: hidden; padding-left: 5px; padding-top: 7px; font-size: 9pt;">
        <asp:Label ID="lbErr" runat="server" Font-Bold="True" Font-Size="9pt" ForeColor="Crimson" Visible="False"></asp:Label>
    </div>
    </form>
</body>
</html>
