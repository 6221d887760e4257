<%@ Page Language="C#" AutoEventWireup="true" Inherits="custbiz_frm" CodeBehind="frm.aspx.cs" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>业务状态搜索结果</title>
    <link href="../CSS/Tree.css" type="text/css" rel="stylesheet" />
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
    <script type="text/javascript">
    // The business-state tree opens the list of the running processes (in the state flag when given) or of the
    // finished ones in the frame beside it (custbiz/list.aspx).
    function selnd(i) {
        var spans = document.getElementsByTagName("span");
        for (var k = 0; k < spans.length; k++) {
            if (spans[k].id.indexOf("nd") == 0) spans[k].className = spans[k].id == "nd" + i ? "ndsel" : "ndnormal";
        }
    }
    function showrunproc(i, flag) {
        selnd(i);
        document.getElementsByName("f3")[0].src = "list.aspx?o=<%= bizOID %>&r=1&f=" + encodeURIComponent(flag);
    }
    function showendproc(i) {
        selnd(i);
        document.getElementsByName("f3")[0].src = "list.aspx?o=<%= bizOID %>&r=0";
    }
    </script>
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
            <iframe scrolling="auto" frameborder="0" name="f3" src="list.aspx?o=<%= bizOID %>&r=1" style="z-index:1; float:left;height:90vh;width:100%;"></iframe>
        </div>
    </div>
    </form>
</body>
</html>
