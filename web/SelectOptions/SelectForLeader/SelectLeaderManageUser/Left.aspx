<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Left.aspx.cs" Inherits="SelectOptions_SelectForLeader_SelectLeaderManageUser_Left" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>选择组织机构</title>
<link href="../../../Css/Left.css" type="text/css" rel="stylesheet"/>
</head>
<body class="leftMenubg" scroll="no">
    <form id="form1" runat="server">
    
    
				

					<asp:TreeView ID="CtrlTree" runat="server" ShowLines="True"  OnTreeNodePopulate="CtrlTree_TreeNodePopulate" Width="90%" ExpandDepth="0" EnableClientScript="False" PopulateNodesFromClient="False">
    						<SelectedNodeStyle Font-Bold="True" CssClass="TreeSelect" />
							<NodeStyle ImageUrl="~/Images/TreeTop/Cert.gif" />
							
					</asp:TreeView>
    </form>
</body>
</html>
