<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="actwork.aspx.cs" Inherits="flow_actwork" %>
<%@ Register TagPrefix="ctl" Namespace="Controls" Assembly="norviNia.Web" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>按环节检索工作</title>
    <link href="../css/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript" src="../Js/CurWork/wkcomm.js"></script>
    <script type="text/javascript" src="../Js/CurWork/wkprocs.js"></script>
    <style type="text/css">#procListCtrl div { height: auto !important; }</style>
</head>
<body>
    <form id="form1" runat="server">
    <input type="hidden" id="hdUTF8" name="hdUTF8" value="1" />
    <table width="100%">
        <tr>
            <td><asp:Label ID="lbTip" runat="server" Font-Size="9pt" /> <asp:Label ID="lbActTip" runat="server" Font-Size="9pt" /></td>
        </tr>
        <tr>
            <td style="padding-left: 5px;">
                <span>工作主题：</span><asp:TextBox ID="txtSubject" runat="server" CssClass="inputbox" Width="200px" MaxLength="40" autocomplete="off" />
                <asp:RadioButtonList ID="rdlistStates" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" CssClass="chkorrdbox10">
                    <asp:ListItem Selected="True" Value="-1">全部</asp:ListItem>
                    <asp:ListItem Value="2">运行中</asp:ListItem>
                    <asp:ListItem Value="4">已暂停</asp:ListItem>
                </asp:RadioButtonList>
                <span>工作紧急程度：</span><asp:DropDownList ID="ddlWorkImportance" runat="server">
                    <asp:ListItem Value="-1" Selected="True">全部</asp:ListItem>
                    <asp:ListItem Value="0">一般</asp:ListItem>
                    <asp:ListItem Value="1">紧急</asp:ListItem>
                    <asp:ListItem Value="2">非常紧急</asp:ListItem>
                </asp:DropDownList>
                <asp:Button ID="btnSearch" runat="server" Text=" 查 询 " CssClass="imgbtn" OnClick="btnSearch_Click" />
            </td>
        </tr>
        <tr>
            <td>
                <ctl:ProcessListControl ID="procListCtrl" runat="server" ExportLinkText="导出列表" OnPagerClick="procListCtrl_PagerClick" OnExport="procListCtrl_Export" OnChanged="procListCtrl_Changed" />
            </td>
        </tr>
    </table>
    </form>
</body>
</html>
