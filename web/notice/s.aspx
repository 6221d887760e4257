<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="s.aspx.cs" Inherits="notice_s" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd" >
<html>
<head>
    <title>无标题页</title>
    <script src="../Js/ModalDialog.js" type="text/javascript"></script>
    <script src="../Js/iframedlgclose.js" type="text/javascript"></script>
    <script language="javascript">
        function releaseRight() {
            // 打开人员选择页面
            var popupwin = createMDIWindow("选择接收人", 350, 460);

            // 注意返回的url参数有两种形式，区分是按人员还是按部门返回。
            // 按人员返回形式：每个人员作为一个参数，7个冒号分隔，最前为1表示按人员返回
            // 按部门返回形式：一个部门作为一个参数，7个冒号分隔，最前为2表示按部门返回。7个参数固定取值

            // 第二个返回参数，意思是使用是单选方式，还是多选方式，0表示单选，1表示多选。此界面采取多选方式。
            var url = "../eworkflowV3/selectoperator.aspx?isShowUserPost=0&ReturnValues=1,,,0,2,,," + Math.abs(new Date().getTime());
            popupwin.setURL(url);
            popupwin.setMask(true);
            popupwin.setResizable(false);
            popupwin.setMaximize(false);
            popupwin.setCloseHandler(function (es, ea) {
                return;
            });

            window.dlgClosed_PeopleDepartSelect = function (dlgvalue) {
                var o = document.getElementById("<%= btnAddUser.ClientID %>");
                o.click();
            }
            popupwin.show();
        }

        function deptRight() {
            // 打开人员选择页面
            var popupwin = createMDIWindow("选择接收人", 350, 460);

            // 注意返回的url参数有两种形式，区分是按人员还是按部门返回。
            // 按人员返回形式：每个人员作为一个参数，7个冒号分隔，最前为1表示按人员返回
            // 按部门返回形式：一个部门作为一个参数，7个冒号分隔，最前为2表示按部门返回。7个参数固定取值

            // 第二个返回参数，意思是使用是单选方式，还是多选方式，0表示单选，1表示多选。此界面采取多选方式。
            var url = "../eworkflowV3/selectoperator.aspx?isShowUserPost=1&ReturnValues=2,,,1,2,,," + Math.abs(new Date().getTime());
            popupwin.setURL(url);
            popupwin.setMask(true);
            popupwin.setResizable(false);
            popupwin.setMaximize(false);
            popupwin.setCloseHandler(function (es, ea) {
                return;
            });
            popupwin.show();
        }

        // 自定义的回调函数，选择到部门之后都会回调此函数
        window.dlgClosed_PeopleDepartSelect = function (dlgValue) {
            var o = document.getElementById("<%= btnAddDept.ClientID %>");
            o.click();
        }

        // 添加部门: the department chosen in the department picker ([oid, path, name]) goes to btnAddDept as "oid,name".
        function adddept() {
            var arg = document.getElementById("fieldArg");
            if (arg.value != "") return true;
            var dlg = createMDIWindow("选择部门", 300, 420);
            dlg.setURL("../Biz/seldept.aspx?root=&noclear=1");
            dlg.setMask(true);
            dlg.setCloseHandler(function (d, v) {
                if (!v || !v[0]) return;
                arg.value = v[0] + "," + v[2];
                document.getElementById("btnAddDept").click();
            });
            dlg.show();
            return false;
        }

        // 添加人员: the people picker (addExtRight) fills fieldArg and clicks btnAddUser.
        function adduser() {
            if (document.getElementById("fieldArg").value != "") return true;
            addExtRight();
            return false;
        }

        function remRight() {
            var o = document.getElementById("<%= btnRemove.ClientID %>");
            o.click();
        }
    </script>
</head>
<body>
    <div id="divLoading" style="display: none; position: absolute; left: 0; top: 0; height: 90%; width: 90%; text-align: center;">
        <table background="">
            <tr>
                <td align="center" width="400">
                    <h3>正在发布，请稍后...</h3>
                </td>
            </tr>
        </table>
    </div>
    <form id="form1" runat="server">
        <table class="formtable">
            <tr>
                <td class="tdcontent">接收人：</td>
                <td class="tdcontent">发送形式：</td>
            </tr>
            <tr>
                <td class="tdcontent">
                    <div style="overflow-y: auto; overflow-x: auto;">
                        <asp:ListBox ID="listReceivers" Height="200" Width="470" runat="server" SelectionMode="Multiple"></asp:ListBox>
                    </div>
                </td>
                <td class="tdcontent">
                    <asp:CheckBox ID="chkSendBody" Checked="true" runat="server" Text="发送通知全文" />
                    <br />
                    <asp:CheckBox ID="chkSendEmail" Checked="true" runat="server" Text="发送到各个用户的邮箱(如邮箱验证未通过，则跳过)" />
                    <br />
                    <asp:CheckBox ID="chkSendSMS" Checked="true" runat="server" Text="I消息通知" />

                    <br />
                    <input type="hidden" id="fieldArg" name="fieldArg" />
                    <asp:Button ID="btnAddDept" runat="server" CssClass="imgbtn" Text="添加部门" OnClientClick="return adddept()" OnClick="btnAddDept_Click" />
                    <asp:Button ID="btnAddUser" runat="server" CssClass="imgbtn" Text="添加人员" OnClientClick="return adduser()" OnClick="btnAddUser_Click" />
                    <asp:Button ID="btnRemove" runat="server" CssClass="imgbtn" Text="移  除" OnClick="btnRemove_Click" />
                    <span style="display: none">
                        <input id="btnAddExtUsr" type="button" value="添加外部人员" onclick="addExtRight()" />
                    </span>
                </td>
            </tr>
        </table>

        <br />
        <asp:Button ID="btnSend" runat="server" Text="确认发布" Width="120px" OnClick="btnSend_Click" />
        <input id="btnCancel" type="button" visible="false" value="取消" onclick="closeWin();" />
    </form>
</body>
</html>
