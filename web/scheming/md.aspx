<%@ Page Language="C#" Inherits="scheming_md" CodeBehind="md.aspx.cs" %>

<%@ Import Namespace="System.Threading" %>
<%@ Import Namespace="System.Collections.Generic" %>
<%@ Import Namespace="System.Data" %>
<%@ Import Namespace="System.Data.SqlClient" %>
<%@ Import Namespace="System.Net.Mail" %>
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>修改</title>
    <base target="_self" />
    <link href="../css/grid.css" type="text/css" rel="stylesheet" />
    <style type="text/css">
    
        .ui-datepicker-buttonpane
        {
            text-align: center;
        }
    </style>
    <script type="text/javascript">
        function onok() {
            return true;
        }
        function onsaved() {
            if (window.opener && !window.opener.closed) window.opener.location.reload();
            window.close();
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <asp:HiddenField ID="hdSubject" runat="server" />
    <asp:HiddenField ID="hdWkImp" runat="server" />
    <div class="panelLine">
        <span style="float: left; padding-top: 5px;">工作重要程度：</span>
    </div>
    <div class="panelLine">
        <asp:DropDownList runat="server" ID="ddlWorkImportance" Font-Size="9pt" Width="150px">
            <asp:ListItem Selected="True" Value="-1">默认</asp:ListItem>
            <asp:ListItem Value="0">一般</asp:ListItem>
            <asp:ListItem Value="1">重要</asp:ListItem>
            <asp:ListItem Value="2">非常重要</asp:ListItem>
        </asp:DropDownList>
    </div>
    <div class="panelLine">
        <span style="float: left; padding-top: 8px;">工作主题格式：</span>
        <div style="float: right; padding-top: 8px;">
            <asp:DropDownList runat="server" ID="ddlInsertFMTSubjectFormat" Font-Size="9pt" AutoPostBack="true"
                OnSelectedIndexChanged="ddlInsertFMTSubjectFormat_SelectedIndexChanged">
            </asp:DropDownList>
        </div>
    </div>
    <div class="panelLine">
        <asp:TextBox runat="server" ID="txtSubjectFormat" Font-Size="9pt" Width="100%"></asp:TextBox>
    </div>
    <div class="panelLine">
        <span style="float: left; padding-top: 5px;">工作要求：</span>
    </div>
    <div class="panelLine">
        <asp:TextBox runat="server" ID="txtDraftOpinion" Rows="6" Font-Size="9pt" Width="100%"
            TextMode="MultiLine"></asp:TextBox>
    </div>
    <div class="panelLine" style="text-align: center; padding-top: 10px;">
        <asp:Button ID="btnOK" runat="server" OnClientClick="return onok();" CssClass="imgbtn"
            Text="确 定" OnClick="btnOK_Click" />
        <asp:Button ID="btnCancel" runat="server" CssClass="imgbtn" OnClientClick="window.close();return false;"
            Text="取 消" />
    </div>
    <table style="display: none;">
        <tr><td id="tdOpinion"><%=opinionHtml%></td></tr>
    </table>
    </form>
</body>
</html>
