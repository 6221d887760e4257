<%@ Page Language="C#" CodeBehind="def.aspx.cs" Inherits="mis_data_def" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title><%= NewAssistant.misModuleName %></title>
    <link href="../../Css/grid.css" type="text/css" rel="stylesheet" />
    <link href="../mis.css" type="text/css" rel="stylesheet" />
    <style type="text/css">
        #theTree
        {
            white-space: nowrap;
        }
        
        #theTree .selnode {
            background-color:#316AC5;
            color:#ffffff;
        }
    </style>
    <script src="../mis.js" type="text/javascript" language="javascript"></script>
</head>
<body scroll="no">
    <form id="form1" runat="server">
        <table border="0" cellpadding="0" cellspacing="0" class="tbfill">
            <tr>
                <td class="tdtreetop">
                    <%= NewAssistant.misModuleName %>
                    <a href="javascript:window.open('exp.aspx?tb='+selTbName);"><image src="../../Images/works/excel.gif" border="0" alt="下载查询数据" align="absmiddle" /> 下载查询数据</a>
                </td>
                <td class="tdtreetop">
                    <image src="../../Images/works/xbiztb.gif" align="absmiddle" alt="位置查看" />
                    <a style="text-decoration: none;" href="def.aspx"><%= NewAssistant.misModuleName %></a> &gt;&gt; <span id="misTitle"><%= defTitle %></span>
                </td>
            </tr>
            <tr>
                <td style="height: 100%; vertical-align: top;">
                    <div style="overflow-x: scroll; overflow-y: hidden; width: 100%; height: 100%;">
                        <asp:TreeView ID="theTree" ShowLines="true" Runat="server" ExpandDepth="1" />
                    </div>
                </td>
                <td>
                    <iframe id="frmcnt" name="frmcnt" src="<%= defPage %>" frameborder="0" scrolling="no" style="width: 100%; height: 100%;"></iframe>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
