<%@ Page Language="C#" AutoEventWireup="true"  CodeBehind="viewimg.aspx.cs" Inherits="docxs_viewimg" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title><%=pageTitle %></title>
    <base target="_self" />
    <link href="../css/grid.css" type="text/css" rel="stylesheet" />
    <style type="text/css">
    * { border: 0px solid black;}
    
    #ecoolbar { 
     font-size: 10.5pt; *width: expression( this.scrollWidth > 95 && document.body.clientWidth - 5 < this.scrollWidth ? "95%" : "auto" ); 
     *zoom: expression( this.scrollWidth > 95 && document.body.clientWidth - 5 < this.scrollWidth ? "1": "1" ); 
    }
    
    #ecoolbar a { color: blue; text-decoration: underline; cursor: hand; }
    
    #disview { display: none; color: silver; }
    </style>
    <script type="text/javascript">


        function doinit() {
            window.event.returnValue = false;

            document.body.oncontextmenu = function () {
                window.event.returnValue = false;
            };
        }

        var tmpImg = null;

        function beginMove(e) {
            window.event.returnValue = false;
            try {
                e.setCapture();
            } catch (e) {
            }
            tmpImg = e;

        }

        function endMove(e) {
            window.event.returnValue = false;
            try {
                e.releaseCapture();
            } catch (e) {
            }
            tmpImg = null;
        }

        function doMove() {
            window.event.returnValue = false;
            if (tmpImg != null) {
                tmpImg.style.top = event.clientY - 10;
                tmpImg.style.left = event.clientX - 10;
            }
        }

        function scaling(scale) {

            var oimg = event.srcElement;
            var oNewWidth = parseInt(oimg.offsetWidth * scale);
            var oNewHeight = parseInt(oimg.offsetHeight * scale);

            oimg.style.width = oNewWidth;
            oimg.style.height = oNewHeight;
        }

        function initimg() {
           
            var oimg = document.getElementById("image");
            if (oimg == null) return;
            var ratiow = parseInt(document.body.clientWidth - 200) / oimg.offsetWidth;
            var ratioh = parseInt(document.body.clientHeight - 80) / oimg.offsetHeight;

            var ratio = ratiow > ratioh ? ratioh : ratiow;
            if (ratio < 1.0) {
                scaling(ratio);
            }
        }
    </script>
</head>
<body scroll="no">
    <form id="form1" runat="server">
    <table cellpadding="0" cellspacing="0" border="0" style="width: 100%; height: 100%; border: 0px;">
        <tr>
            <td  style="height: 25px; font-size: 9pt;">
                <div id="ecoolbar">
            <table cellpadding="0" cellspacing="0">
                <tr>
                        <td style="height: 25px; font-size: 9pt;">
                        <div style="float: right; font-size: 9pt; padding-right: 3px; overflow: hidden;">
                            <img id="btnZoomOut" style="cursor: hand;" alt="" title="缩小" src="./images/zoom-out.gif" onclick="scaling(0.8)" />
                            <img id="btnZoomIn" style="cursor: hand;" alt="" title="放大" src="./images/zoom-in.gif" onclick="scaling(1.25)"  />
                            <img id="btnZoomToFit" style="cursor: hand;" alt="" title="适合窗口" src="./images/zoom-to-fit.gif" onclick="event.srcElement.parentElement.parentElement.all.image.width=parseInt(document.body.clientWidth-200,10); event.srcElement.parentElement.parentElement.all.image.height=parseInt(document.body.clientHeight-80,10);" />
                        </div>
                        <div style="float: left; font-size: 10.5pt; overflow:hidden; padding-top: 3px; padding-left: 3px;"> 
                        <%=this.imgName%>
                        </div>
                    </td>
                </tr>
            </table>
            </div>
            </td>
        </tr>
        <tr>
            <td id="picttd" style="text-align: center; background-color: #dcdcdc;">
                <div style="border: 1px solid silver; background: white; margin: 0 auto;">
                    <img id="image" align="middle" src="<%=imgSource%>" onload="initimg()" style="border: 0px;" />
                </div>
            </td>
        </tr>
    </table>
    </form>
    <script type="text/javascript">
    window.setTimeout(doinit, 200);
    </script>
</body>
</html>
