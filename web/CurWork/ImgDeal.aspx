<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ImgDeal.aspx.cs" Inherits="CurWork_ImgDeal" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head id="Head1" runat="server">
    <title>图片附件【<%=HttpUtility.HtmlEncode(attachFileTitle) %>】</title>
    <base  target="_self"/>
    <link href="../CSS/Main.css" type="text/css" rel="stylesheet" />
    <script language="javascript" src="../JS/Common.js"></script>
     <script language="javascript">
        function onBodyLoad() {
            
            window.resizeTo(920, 700);
        }

        var imgbl = 1;
        var curImgLeft = 0;
        var IsTrue = true;
        var pager;
        var pagers;
        var zoomRate=0.25;

        function DrawImage(e) {
            var img = e;
            if (img.rotate == undefined) {
                img.rotate = 0;
            }
            img.width = 800;
            img.onmousewheel = imgZoom;

            var iw = parseInt(img.width), ih = parseInt(img.height);
            img.width = iw;
            img.height = ih;

            if (document.body.clientWidth > (pager+10)) {
                img.style.marginLeft = (document.body.clientWidth - img.width) / 2 + "px"; //图片大小不超出显示区域时剧中
                document.getElementById("toolBar").style.marginLeft = ((document.body.clientWidth - img.width) / 2)  + "px";//剧中工具条
                img.style.marginTop = (1) + "px";
            }
            else {
                img.style.marginLeft = (10) + "px"; //图片大小超出显示区域从最左边开始显示
                document.getElementById("toolBar").style.marginLeft = (10)  + "px";//工具条也跟着位置改变

            }
            curImgLeft = parseInt(img.style.marginLeft);
              document.getElementById("imgs").style.cursor="move"; 

            document.getElementById("imgs").onmouseover = function() {
                this.onmousedown = imgMouseDown;
                this.onmouseup = function() {
                    this.onmousemove = null;
                }             
            }
            var hand=document.getElementById("toolBar").getElementsByTagName("a");
            if (pager > document.body.clientWidth) {
                hand[0].style.display = "block";
                hand[1].style.display = "block";
            }

        }

        function imgZoom(e) {
            var imgs = document.getElementById("imgs");
            var markL = window.getComputedStyle(imgs, null).marginLeft;
            markL = parseFloat(markL) - 1;


            var markT = window.getComputedStyle(imgs, null).marginTop;
            var rate = 0;
            if (e.wheelDelta > 0) {
                rate = imgbl + zoomRate;
            }
            else {
                rate = imgbl - zoomRate;
                if (rate <= 0)
                    return;
            }

            var orgW = parseInt(imgs.width) / imgbl;

            var newW = rate * orgW;
            if (newW < 30) {

                return;
            }
            else {
                imgs.width = newW;
                imgbl = rate;
            }

            if(markL>140){
            imgs.style.marginLeft=(markL - ((rate - 1) * (orgW / 2))) + "px";
            }
            window.status = event.srcElement.tagName + " wheelDelta=" + event.wheelDelta; //在状态栏中显示事件类型

            curImgLeft = parseInt(window.getComputedStyle(imgs, null).marginLeft);

            window.event.returnValue = false;
        }

        function imgMouseDown() {

            x = window.event.x;  //图片的水平移动坐标
            if (pager > document.body.clientWidth) {
                this.onmousemove = imgMouseMove;
            }

        }

        function imgMouseMove() {
            var y = window.event.x - x;
            if (event.button != 1) {
                return;
            }
            if (pager < document.body.clientWidth) {
                return;
            }

            if (IsTrue) {
                pagers = pager - document.body.clientWidth;
                IsTrue = false;
                }

            if (y >= parseInt(this.style.marginLeft) && y > 0) {
                this.style.marginLeft = "0px";
            }
            else if (Math.abs(y) >= pager - document.body.clientWidth && y < 0) {

                this.style.marginLeft = "-" + pagers + "px";
            }
            else {
                this.style.marginLeft = y + "px";
            }
        }
    </script>
</head>
<body scroll="yes">
    <form id="form1" runat="server">
    <div id="toolBar" style="width:100%; text-align:left;">
        <asp:ImageButton ID="horBt" runat="server" OnClientClick="horizontal(); return false" ImageUrl="../Images/imgOp/horizontal.gif" />
        <asp:ImageButton ID="verBt" runat="server" OnClientClick="vertical(); return false" ImageUrl="../Images/imgOp/vertical.gif" />
        <asp:ImageButton ID="leftBt" runat="server" OnClientClick="leftPlay(); return false" ImageUrl="../Images/imgOp/left.gif" />
        <asp:ImageButton ID="rightBt" runat="server" OnClientClick="rightPlay(); return false" ImageUrl="../Images/imgOp/right.gif" />
        <asp:ImageButton ID="reduceBt" runat="server" OnClientClick="reduceImg(); return false" ImageUrl="../Images/imgOp/main_big.gif" />
        <asp:ImageButton ID="enlargeBt" runat="server" OnClientClick="enlargeImg(); return false" ImageUrl="../Images/imgOp/main_small.gif" />
        <asp:ImageButton ID="resetBt" runat="server" ImageUrl="../Images/imgOp/reset.gif" />
        <a href="#" onclick="javascript:hidden();"><img src="../Images/imgOp/Print.gif" border ="0" /></a></div>
    <div>
    <img id="imgs" src="<%=HttpUtility.HtmlAttributeEncode(fullPath) %>" onload="javascript:DrawImage(this);"/></div>
    </form>
</body>
</html>
