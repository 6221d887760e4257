<%@ Page Language="C#" AutoEventWireup="true" Inherits="Common_ShowDepBusinessCatalog_ShowDepCBWF"
    CodeBehind="ShowDepCBWF.aspx.cs" %>
<%@ Import Namespace="norviNia.EConsole.Entity" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>部门固定流程管理</title>
    <link href="../../Css/Main.css" type="text/css" rel="stylesheet" />
    <base target="_self"></base>
</head>
<body>
    <form id="form1" runat="server">

        <script type="text/javascript">
            var autoHeight1;
            var autoHeight3;
            
            function ShowDriftingWindow(businessID) {
                //若要传参数，传入window里面即可
                var strActivityID = document.getElementById("inputIDs").value;

                //点击业务弹出对应活动列表
                var callback = function(res) {
                    showMsg("成功");
                    $("#ShowDialog2").dialog("close");
                }
                var parms = 'showdepcbwf_pid=' + strActivityID + '';//传递参数
                $("#ShowDialog2").dialog(
                {
                    autoOpen: true,
                    width: 620,
                    height: 400,
                    autoResize: true,
                    overflow: "hidden",
                    iframeURL: '/../Common/ShowDepBusinessCatalog/ShowBtns.aspx' + '?' + parms + '&isTrusted=' + Math.random(),
                    modal: true,
                    title: '选择按钮',
                    open: function() {
                        tempArguments = null;
                    },
                    buttons:
                        {
                            "确定": function()
                            {
                                $.post('ShowDepCBWF.aspx?methodType=10', { PID: businessID, 
                                    DID: $("#ShowDialog2").get(0).contentWindow.$("#inputDID").val()
                                    }, function(data) {
                                   
                                    if (data == "true") {
                                        showMsg("成功");
                                        $("#ShowDialog2").dialog("close");
                                        window.frameElement.dialog.callbackfunc("false");
                                    }
                                    else if (data == "-2") {
                                        showMsg("已经绑定过此按钮!");
                                    }
                                    else {
                                        showMsg("修改失败!");
                                    }
                                })
                               
                                
                            },
                            "取消": function() { tempArguments = null; $("#ShowDialog2").dialog("close"); }
                        }
                });
            }


        </script>

        <table id="UI" cellspacing="0" cellpadding="0" width="100%" border="0">
            <tr>
                <td class="GroupTitle">
                    部门固定流程>><%=CodeName %>
                    <asp:GridView ID="CtrlGrid" runat="server" Width="96%"
                        AllowPaging="True" AutoGenerateColumns="False" 
                        BackColor="#C5C5C5" BorderWidth="0px" CellPadding="3" CellSpacing="1" 
                        AllowSorting="True" DataKeyNames="OID,Code,Name" 
                        PageSize="14" BorderStyle="None" onpageindexchanging="CtrlGrid_PageIndexChanging" 
                        onrowdatabound="CtrlGrid_RowDataBound">
                         <AlternatingRowStyle BackColor="#F7F7F7" Wrap="True" />
                        <FooterStyle BackColor="#E7E7E7" Font-Bold="False" />
                        <RowStyle Wrap="False" BackColor="White" HorizontalAlign="Center" />
                        <PagerStyle BackColor="#E7E7E7" BorderColor="White" />
                        <HeaderStyle BackColor="#E8F4FF" Font-Bold="True" CssClass="GVHeader" />
                        <Columns>
                            <asp:BoundField DataField="Code" HeaderText="编码">
                                <itemstyle Width="10%" />
                            </asp:BoundField>
                            <asp:BoundField DataField="Name" HeaderText="名称">
                                <itemstyle Width="25%" />
                            </asp:BoundField>
                            <asp:BoundField DataField="userName" HeaderText="创建人">
                                <itemstyle Width="25%" />
                            </asp:BoundField>

                            <asp:BoundField DataField="Createtime" HeaderText="创建时间" 
                                DataFormatString="{0:yy年MM月dd日}" HtmlEncode="false">
                                <itemstyle Width="20%" />
                            </asp:BoundField>
                            <asp:TemplateField HeaderText="状态">
                                <itemtemplate>
                                    <%#Convert.ToString(((BusinessState)(Convert.ToInt16(Eval("state")))).ToString())%>
                                </itemtemplate>
                                <itemstyle Width="10%" />
                            </asp:TemplateField>
                        </Columns>
                        <PagerSettings NextPageText="下一页" PreviousPageText="上一页" LastPageText="最后页" FirstPageText="第一页"
                            Mode="NextPreviousFirstLast" />
                        <EmptyDataTemplate >
                            <span style="color: #ff3333">暂无业务信息 </span> 
                        </EmptyDataTemplate>
                    </asp:GridView>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
