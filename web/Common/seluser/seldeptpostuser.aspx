<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SelDeptPostUser.aspx.cs"
    Inherits="Common_seluser_seldeptpostuser" Theme="default" StylesheetTheme="default" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<script type="text/javascript">
    var frmselusers_display = "<%= frmselusers_display%>";
    var skpre = "<%=_skpre %>";
</script>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <link href="../../css/grid.css" type="text/css" rel="stylesheet">
    <script type="text/javascript">
    // The picker's own part: the tree (depttree.aspx) names a department by top.initdept, whose posts and users
    // DeptPostUsers.aspx lists; with several users (multi=1) each one ticked is kept in the session list of this
    // picker (Common/utl.aspx) that selusers.aspx shows. OK hands back "userOID:userName:postOID:postName:deptOID:deptPath"
    // for each user chosen, joined by '|', as window.returnValue.
    var sk = "<%= _skpre %>", multisel = <%= multisel %>;
    function utlcmd(cmd, selusers) {
        var x = new XMLHttpRequest();
        x.open("POST", "../utl.aspx", false);
        x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded");
        x.send("cmd=" + cmd + "&_sk=" + encodeURIComponent(sk) + "&selusers=" + encodeURIComponent(selusers));
    }
    if (multisel == 1) utlcmd("initusermultisel", "<%= HttpUtility.JavaScriptStringEncode(Request.QueryString["selusers"]) %>");
    function initdept() {
        document.getElementById("seldeptusers").src = "DeptPostUsers.aspx?dept=" + _initdeptoid + "&multi=" + multisel + "&_sk=" + sk +
            "&noself=<%= HttpUtility.UrlEncode(Request.QueryString["noself"]) %>";
    }
    function refreshuserpage(deptoid) {
        document.getElementById("frmselusers").contentWindow.location.reload();
        if (deptoid == _initdeptoid) initdept();
    }
    function onbulksel() { document.getElementById("frmselusers").contentWindow.location.reload(); }
    function onok() {
        if (multisel == 1) {
            window.returnValue = document.getElementById("frmselusers").contentWindow.document.getElementById("hdSelectedUsers").value;
        }
        else {
            var w = document.getElementById("seldeptusers").contentWindow, r = w.document ? w.document.getElementsByName("usersrdlist") : [];
            window.returnValue = "";
            for (var i = 0; i < r.length; i++) if (r[i].checked) window.returnValue = r[i].value;
        }
        window.close();
        return false;
    }
    function oncancel() { window.close(); return false; }
    function onclear() {
        if (multisel == 1) { utlcmd("clearusermultisel", ""); refreshuserpage(_initdeptoid); }
        else { window.returnValue = ""; window.close(); }
        return false;
    }
    </script>
</head>
<body bgcolor="#EBF3FF" leftmargin="0" topmargin="0" marginwidth="0" marginheight="0">
    <form id="form1" runat="server" >
    <table id="Table1" height="100%" cellspacing="0" cellpadding="0" width="100%" border="0">
        <tr>
            <td width="220" height="48px">
                <iframe id="selbtnsiframe" width="100%" height="48" src='btns.htm?noempty=<%= noempty %>&multi=<%= multisel %>' frameborder="0" allowtransparency scrolling="no"></iframe>
            </td>
            <td width="2">
                <div id="frmsplit" style='font-size: 6px; display: none; border-top: solid 1px #D3E4F9;
                    border-left: solid 1px #D3E4F9; border-bottom: solid 1px #D3E4F9; border-right: solid 1px #D3E4F9;'>
                    <img id="movearea" style="cursor: hand;" onclick="movearea()" src="../../Images/works/seldeptusers_hide.gif"
                        width="222" height="15">
                </div>
            </td>
        </tr>
        <tr>
            <td width="1%">
                <iframe id="seldepttree" style="width: 220px; height: 100%; border: 0 none;" marginwidth="10"
                marginheight="0" frameborder="0" allowtransparency="" src="depttree.aspx?root=<%= HttpUtility.UrlEncode(Request.QueryString["rootdept"]) %>&_sk=<%= _skpre %>&noempty=<%=noempty %>" scrolling="no"></iframe>
            </td>
            <td width="98%">
                <iframe id="seldeptusers" style="width: 100%; height: 100%; border: 0 none;" marginwidth="0"
                marginheight="0" frameborder="0" allowtransparency="" src="" scrolling="no"></iframe>
            </td>
        </tr>
        <tr style="display: <%= frmselusers_display %>;">
            <td colspan="2" style="border-top: solid 1px #67ABE6;">
                <iframe id="frmselusers" name="frmselusers" src='selusers.aspx?_sk=<%= _skpre %>' frameborder="0" height="100%" width="100%" scrolling="no"></iframe>
            </td>
        </tr>
        <tr>
            <td colspan="2" align="center">
                <asp:Button ID="btnClearSel" runat="server" Text="清除" OnClientClick="return onclear();" />
                <asp:Button ID="btnOK" runat="server" Text="确定" OnClientClick="return onok();" />
                <asp:Button ID="btnCancel" runat="server" Text="取消" OnClientClick="return oncancel();" />
            </td>
        </tr>
    </table>
    </form>
</body>
</html>
<script type="text/javascript">var skpre=new Date().getTime()+"_";
function btncovertop() {
	top.document.all("divwaitProcessing").style.left = document.body.clientWidth/2-160;
	top.document.all("divwaitProcessing").style.top =document.body.clientHeight/2-42;
	top.document.all("divwaitProcessing").style.display = "block";
	top.document.all("divwaitProcessingbg").style.display = "block";
	with (top.document.all("divwaitProcessingbg"))
	{
		style.pixelWidth = document.body.clientWidth;
		style.pixelHeight = document.body.clientHeight;
	}
}
function recordpos(){ //记录鼠标选择位置
	top.document.all.deptpos.value = getdomnodepath(event.srcElement);
}

/*当前是否在自动选择子节点*/
var selauto=[false,false,false,false,false]; 
/*清除选项*/
function delclick(istop)
{
    if (istop == true) {
        try {
            //当前如果有选中则先反选取消
            var op = top.document.all.departs2.options[0];
		    op.selected = !(op.selected);
        } catch (avoid) {
        }
    }
    if (frmselusers_display == "block") {
        var opts = top.document.all.users_select.options;
        for (var i = 0; i < opts.length; i++) {
            if (!opts[i].disabled) {
                opts[i].selected = true;
            }
        }
        delclickselusers();
    }
    else {
        if (top.document.all("txtseluserids").value != "&") {
            if (confirm("是否清除？") == true) {
                top.clearsinglesel();
            }
        }
    }
}

function delclickselusers()
{
	var opts=top.document.all.users_select.options;
	if(opts.length>0)
	{
		var selectedcount=0;
		for(var i=0;i<opts.length;i++)
		{
			if(opts[i].selected==true)
			{
				opts[i].parentNode.removeChild(opts[i]);
                i--;
			}
		}
		top.onbulksel();
	}
}  

/// 1 结构内层
function onDeptPostUsersMiss(postuserdata) { //选中就结束！
    for (var i = 0; i < postuserdata.length; i++) {
        if (postuserdata[i].value != "4:张三:72058093744381372:收文登记员:69111325155642143:n69111501128748383\\n69111325155642143\\nn68110629344850821\\n68110629344701902\\n68110054686109250\\n68110054578031581\\n68110054475916477") {
            postuserdata[i].style.color = "gray";
            postuserdata[i].disabled = true;
            var nbr = postuserdata[i].nextSibling;
            nbr.disabled = true; //label可被单击,名字变黑

        }
    }

    top.document.all.selpost.style.display = "";
    document.all.displayuserbtn[0].checked = true; //处理单OID问题
    chkdisplayuserandpost(document.all.displayuserbtn[0]); //  用户姓名
    tryuncovertop();
}

//功能是实现控件指定部分的父子关系
function oncheck(src, destname) {
    if (selauto[2]) return;
    selauto[1] = true;
    var sitem = document.getElementById(destname);
    if (sitem && sitem.checked != null) {
        sitem.checked = src.checked;
    }
    selauto[1] = false;
}
//使控件指定部分中的子部门与根节点的状态一样
function oncheckall(src, destname) {
    if (selauto[1]) return; //如果当前的状态不为部分选中，则不执行函数
    selauto[2] = true; //考虑到对于点击根部门对子部门的影响
    if (destname.length > 0) {
        frames['seldepttree'].selectallcheckbox(destname);
    }
    selauto[2] = false;

}
function tryuncovertop() {
    top.document.all.divwaitProcessing.style.display = "none";
    top.document.all.divwaitProcessingbg.style.display = "none";


}
// 处理ff支持
try {
    var ff_evt = HTMLElement.prototype.__defineGetter__('innerText', function () {
        return this.textContent;
    })
    HTMLElement.prototype.__defineSetter__('innerText', function (sTxt) {
        this.textContent = sTxt;
    });
}
catch (e) { }
//15:35 2008-12-22 处理：如果是viewuser,div有下拉条
function viewallusers() {
    if (frmselusers_display == "block") {
        document.all.selusers.style.width = "auto";
        if (isIE) {
            document.all("seldeptuserdiv").style.overflowX = "auto";
            document.all("seldeptuserdiv").style.overflowY = "auto";
            // for onscrollendbug.js, automatically bind scroll end event to such a div.

            if (isIE && document.all("seldeptuserdiv")) document.all("seldeptuserdiv").attachEvent('onscroll', scrollEnded);
        }
        else {
            document.all("seldeptuserdiv").style.overflow = "auto";
        }
    }
    else {
        frames['seldepttree'].viewall();
        document.all.seldepttreediv.style.width = "auto";
        if (isIE) {
            document.all.seldepttreediv.style.overflowX = "visible";
            document.all.seldepttreediv.style.overflowY = "auto";
            document.all("seldepttreediv").attachEvent('onscroll', scrollEnded);
        }
        else {
            document.all.seldepttreediv.style.overflow = "auto";
        }
    }
    frames['selbtnsiframe'].document.all.viewalltd.style.display = "none";
    frames['selbtnsiframe'].showmoveareaandfreesize();
}

function onstartdivresize() {
    if (isIE) document.all.frmsplit.style.display = "none";
    if (isIE) document.all.selbtnsiframe.style.display = "none";
}
///////////////////////////////////////////////
var viewednotes = ["帮助提示:\n\n上述各用户列表是通过您点击的部门(在当前只做为个人通讯簿使用的情况下不会出现的顶级非点击部门)下的用户构成,\n通过字母、拼音、姓找到您期望达到的用户.\n 当在View模式下双击人或人名+双击部门结果区，可将此部门下的人全部选出;\n 当在View模式下点击一下人名＋双击部门结果区可收回.\n 注意不能多次双击;等发送部门选后,再按删除部门.\n单击选择部门用户后,可使用Viewall功能直接选择子部门的用户；记住您先选的是哪一个部门下的，以免将无关用户添加进去.\n注：目前是当选择子部门时，自动选中对象.", "Tip:双击'人或人名'＋拖动鼠标到收件人框可直接选出所有此部门的用户.\n双击'人或人名'＋点击'部门发送框'可直接选出所有此部门的用户.\n点击选中用户,双击选框下方空白处或按Del键,可将您选的全部清空.", "请选择下一动作(再次单击编辑状态取消)", '请选择部门(再单击部门编辑状态取消)'];
function beforebeview() {
    removebottomeditstatus();
}
function removebottomeditstatus() {
    try {
        if (frmselusers_display == "block") {
            buttondown(3);
            top.txt3.style.display = "none";
            top.document.all.divwaitProcessingbg.style.display = "none";
            top.loadingObj.style.display = "none";
            top.txt4.innerText = "请选择下一动作(再次单击编辑状态取消)";
        }
        else {
            buttondown(4);
            top.txt4.innerText = '请选择部门(再单击部门编辑状态取消)';
        }
    }
    catch (error) { }
}
///////////////////////////////////////////////
function movearea() {
    if (document.all.selbid.width > 180) {
        top.gvalidatetimestamp = new Date();
        document.all.movearea.src = "../../Images/works/seldeptusers_show.gif"
        document.all.selbid.width = 180;
        onstartdivresize();
        startdivresize();
        return;
    }
    document.all.movearea.src = "../../Images/works/seldeptusers_hide.gif"
    document.all.selbid.width = 1090;
    document.all.seldeptuser.width = 1080;
    document.all.seldepttreediv.style.overflow = "auto";
    document.all.seldepttreediv.style.overflow = "hidden";
    document.all.seldeptuserdiv.style.overflowX = "auto";
    document.all.seldeptuserdiv.style.overflowY = "auto";
}
function sethelp(obj, n, flag)//flag =1 表示函数直接调用 flag!=1 表示使用mouseover触发,目前对flag值得唯一要求是不能用1. 
{
    if(flag != 1 )
    {
        top.document.all.helpintitle.parentElement.bgColor="black";
        var pos=getwinpos(top.txt4);
        top.document.all.helpintitle.parentElement.style.pixelLeft=pos[0];
        top.document.all.helpintitle.parentElement.style.pixelTop=pos[1]-18;
	}
	else
	{
		if(frmselusers_display == "block" && top.cantalert) return ;
    } 
	top.document.all.helpintitle.parentElement.style.display = "";
    top.document.all.helpintitle.parentElement.children[0].children[1].insertAdjacentHTML("afterBegin",viewednotes[n]);
}
function closehelpwin()
{
    try
    {
      top.document.all.helpintitle.parentElement.style.display="none";
    }catch(avoid){}
}


function allowdivresize() {
    if (top.gvalidatetimestamp == null) {
        return [document.body.clientHeight - 25, document.body.clientWidth - 250];
    }
    else {
        if (new Date() - top.gvalidatetimestamp > 1000) {
            top.gvalidatetimestamp = null;
            return [document.body.clientHeight - 25, document.body.clientWidth - 430];
        }
        else {
            return [document.body.clientHeight - 25, document.body.clientWidth - 250];
        }
    }
}

function calexpanddiv() {
    var fsdivheight = window.document.body.clientHeight - 120;
    if (fsdivheight > 0 && fsdivheight < 250) {
        return true;
    }
    else {
        return false;
    }
}

function ssd1() {
    var obj;
    while (true) {
        if (frmselusers_display == "block") {
            obj = document.all["selusers"];
        }
        else {
            obj = document.all["seldepttreediv"];
        }
        if (typeof(obj) == "object") {
            break;
        }
    }
    obj.style.position = "fixed";
    obj.style.overflow = "auto";
    obj.style.width = "100%";
    obj.style.height = "100%";
}
function ssd2() {
    var obj;
    if (frmselusers_display == "block") {
        obj = document.all["seldeptuserdiv"];
    }
    else {
        obj = document.all["seldepttreediv"];
    }
    obj.style.height = top.getframeheightinmove(window.document.body.clientHeight - 200);
    obj.style.width = top.getframeheightinmove(window.document.body.clientWidth - 10);
}
//底部多点击一次自动收
function onscrollbtmserver(evt) {
    while (true) {
        if (typeof(document.body) == "object") {
            break;
        }
    }
    if (evt) {
        if (document.body.scrollTop >= document.body.scrollHeight - window.document.body.clientHeight && evt.wheelDeltaY < 0) {
            document.body.scrollTop = document.body.scrollHeight; // 自动增加部门/用户到大小，时刻显示滚动条
        }
        else if (document.body.scrollTop <= 0 && evt.wheelDeltaY > 0) {
            document.body.scrollTop = 0;
        }
    } else {
        document.body.scrollTop = document.body.scrollHeight;
    }
}
/////////////////////////////////////////////////////////////////////////////////
function reatoretvdivscrollpos(obj) {
    obj.scrollLeft = parent.document.all("tvdiv_scrollLeft").value;
    obj.scrollTop = parent.document.all("tvdiv_scrollTop").value;
}

function savetvdivscrollpos(obj) {
    parent.document.all("tvdiv_scrollLeft").value = obj.scrollLeft;
    parent.document.all("tvdiv_scrollTop").value = obj.scrollTop;
};
</script>
