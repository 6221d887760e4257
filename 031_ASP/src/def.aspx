<%@ Page Language="C#" AutoEventWireup="true" CodeFile="def.aspx.cs" Inherits="mis_data_def" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title><%= NewAssistant.misModuleName %></title>
    <link href="../../Css/grid.css" type="text/css" rel="stylesheet" />
    <link href="../mis.css" type="text/css" rel="stylesheet" />
</head>
<body scroll="no">
    <form id="form1" runat="server">
        <table border="0" cellpadding="0" cellspacing="0" class="tbfill">
            <tr>
                <td class="tdtreetop">
                    <%= NewAssistant.misModuleName %><%= NewAssistant.misModuleName %></a> &gt;&gt; <span id="misTitle"><%= defTitle %><asp:TreeView ID="theTree" runat="server" ShowLines="True" ExpandDepth="1">
                    </asp:TreeView>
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
