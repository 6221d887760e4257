<%@ Page Language="C#" AutoEventWireup="true" Inherits="custbiz_frm" Codebehind="frm.aspx.cs" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>业务状态搜索结果</title>
    <link href="../css/tree.css" type="text/css" rel="stylesheet" />
    <style type="text/css">
        #contentarea
        {
            padding: 10px;
            margin: 0px auto;
            text-align: left;
            display: block;
        }
        #trna
        {
            width: 280px;
            height: auto;
            float: left;
            margin-right: 20px;
        }
        td
        {
            white-space: nowrap;
        }
    </style>
</head>
<body>
    <form id="form1" runat="server">
    <div id="contentarea">
        <div id="trna">
            <asp:TreeView ID="theTree" LineImagesFolder="../css/treeimages/" ShowLines="true"
                ExpandImageUrl="~/css/treeimages/L.gif" CollapseImageUrl="~/css/treeimages/N.gif"
                SelectedNodeStyle-CssClass="sel" SelectedNodeStyle-BackColor="#8ab9df" runat="server">
                <RootNodeStyle NodeSpacing="0px" CssClass="treenodestyle" />
                <ParentNodeStyle NodeSpacing="0px" CssClass="treenodestyle" />
                <LeafNodeStyle NodeSpacing="0px" CssClass="treenodestyle" />
            </asp:TreeView>
        </div>
        <div id="treefrmarea">
            <iframe scrolling="auto" frameborder="0" name="f3" style="z-index:1; float:left;height:90%;width:100%;"></iframe>
        </div>
    </div>
    </form>
</body>
</html>
