<%@ Page Language="C#" AutoEventWireup="true" Inherits="custbiz_procscustbz" Codebehind="procscustbz.aspx.cs" %>
<%@ Register TagPrefix="umc1" Namespace="Controls" Assembly="norviNia.Web" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <base target="_self" />
    <title>业务列表</title>
    <link href="../css/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript" src="../Js/CurWork/wkcomm.js"></script>
    <script type="text/javascript" src="../Js/CurWork/wkprocs.js"></script>
    <style>
        .queryform {}
        .queryform table {width: auto;}
        .queryform table th {text-align: left;}
        .queryform table td {}
        input {padding: 3px 0; }
    </style>
    <style type="text/css">#bzProcListCtrl div { height: auto !important; }</style>
</head>
<body>
    <form id="form1" runat="server">
    <table style="width:100%;height:100%;">
        <tr style="height:1%;">
            <td>
                <div style="padding: 4px 0; display: block; border-bottom: solid 1px #ddd;">
                    <asp:Label ID="lbTip" runat="server" Text="Label"></asp:Label>
                </div>
            </td>
        </tr>
        <tr>
            <td>
                <div style="width: 100%; height: 100%; padding: 5px; overflow: auto;">
                    <umc1:CustBizProcessListControl ID="bzProcListCtrl" runat="server" OnPagerClick="bzProcListCtrl_PagerClick" OnExport="bzProcListCtrl_Export" OnChanged="bzProcListCtrl_Changed" />
                </div>
            </td>
        </tr>
    </table>
    </form>
</body>
</html>
