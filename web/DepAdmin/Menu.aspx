<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Menu.aspx.cs" Inherits="DepAdmin_Menu"%>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>无标题页</title>
    <link href="../CSS/Tree.css" type="text/css" rel="stylesheet"/>
    <script type="text/javascript">
    function SelectedChange(sender,e)
    {
    }
    function layoutdivs()
    {
    }
    function ondicitems()
    {
        window.open("../Common/dicitems.aspx","MainFrame");
    }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table cellspacing="0" cellpadding="0" width="189" height="100%" border="0" id="navigationFrame">
            <tr id="Tr2">
                <td id="MenuTd" valign="top">
                            <table cellpadding="0" cellspacing="0" width="100%" height="100%" border="0">
                               
                                <tr>
                                    <td valign="top">
                                        <div id="TreeBar" class="TreeBar">
                                            <asp:TreeView  ID="CtrlTree" ShowLines="True" runat="server">
                                                <Nodes>
                                                    <asp:TreeNode Text="组织机构管理" Value="组织机构管理" Target="MiddleFrame" NavigateUrl="~/Common/DepManage/Index.aspx" />
                                                    <asp:TreeNode NavigateUrl="#" Text="基础岗位管理" Target="_self" Value="基础岗位管理" > 
                                                         <asp:TreeNode Text="基础岗位" Value="基础岗位" NavigateUrl="~/Common/BasicPost/BasicPostMain.aspx" Target="MainFrame"/> 
                                                         <asp:TreeNode Text="互斥岗位" Value="互斥岗位" NavigateUrl="~/Common/BasicPost/ExcPostMain.aspx" Target="MainFrame"/>
                                                    </asp:TreeNode>
                                                    <asp:TreeNode Text="岗位管理" NavigateUrl="~/DepAdmin/ActualPost/Index.aspx" Target="_parent" Value="岗位管理" />
                                                    <asp:TreeNode Text="用户管理" Target="MiddleFrame" Value="用户管理" NavigateUrl="~/DepAdmin/UserManage/Index.aspx" />
                                                    <asp:TreeNode Text="部门管理员设置" Target="MainFrame" Value="部门管理员设置" NavigateUrl="~/Common/SubAdmin/Main.aspx" />
                                                    <asp:TreeNode Text="表单分类及数据表设置" NavigateUrl="~/DepAdmin/BusinessPlan/Catalog/Index.aspx" Target="_parent" Value="表单分类及数据表设置" />
                                                    <asp:TreeNode Text="业务分类设置" Target="MiddleFrame" Value="业务分类设置" NavigateUrl="~/DepAdmin/DEPTBUSINESSCATALOG/Index.aspx" />
                                                    <asp:TreeNode Text="固定流程设置" Target="MainFrame" Value="固定流程设置" NavigateUrl="~/DepAdmin/FixWFManage/Index.aspx" />
                                                    <asp:TreeNode Text="数据管理设置" NavigateUrl="~/mis/admin/def.aspx" Target="_parent" Value="数据管理设置" />
                                                    
                                                    <asp:TreeNode Text="计划任务管理" Target="MiddleFrame" Value="计划任务管理" NavigateUrl="~/DepAdmin/scheming/default.aspx" />
                                                    <asp:TreeNode Text="定时消息发送设置" NavigateUrl="~/DepAdmin/msgtimer/list.aspx" Target="MainFrame" Value="定时消息发送设置" />
                                                    <asp:TreeNode NavigateUrl="#" Text="消息管理" Value="消息管理" Target="_self"  > 
                                                    <asp:TreeNode Text="桌面消息" Value="桌面消息" NavigateUrl="~/Common/MessageManage/DeskMessage.aspx" Target="MainFrame" /> 
                                                    <asp:TreeNode Text="手机短信" Value="手机短信" NavigateUrl="~/Common/MessageManage/MobileMessage.aspx" Target="MainFrame" /> 
                                                    </asp:TreeNode>
                                                    
                                                    <asp:TreeNode Text="日志管理" Value="日志管理" NavigateUrl="#" Target="_self"  > 
                                                    <asp:TreeNode Text="登录日志" Value="日志管理" NavigateUrl="~/Common/LogManage/LoginLog.aspx" Target="MainFrame" /> 
                                                    <asp:TreeNode Text="操作日志" Value="日志管理" NavigateUrl="~/Common/LogManage/OpeLog.aspx" Target="MainFrame" /> 
                                                    </asp:TreeNode>
                                                    <asp:TreeNode Text="在线用户" Target="MiddleFrame" Value="在线用户" NavigateUrl="~/Common/GetOnLineUser/Frame.aspx"/> 
                                                    <asp:TreeNode Text="工作日/工作时间设置" Target="MainFrame" Value="工作日/工作时间设置" NavigateUrl="~/Common/WorkDateSet/settings.aspx"/>
                                                    <asp:TreeNode Text="永久删除" Target="MainFrame" Value="永久删除" NavigateUrl="~/DepAdmin/deled.aspx"/>
                                                    <asp:TreeNode Text="登录限制" Target="MainFrame" Value="登录限制" NavigateUrl="~/Common/exclusiveset.aspx"/>
                                                    <asp:TreeNode Text="业务数据码表维护" Value="业务数据码表维护" NavigateUrl="javascript:ondicitems()" />
                                                    <asp:TreeNode Text="工作内容解锁" Target="MainFrame" Value="工作内容解锁" NavigateUrl="~/Common/UnLock.aspx"/>
                                                    <asp:TreeNode Text="评分细则属性" Target="MainFrame" Value="评分细则属性" NavigateUrl="~/SysAdmin/DictionaryManage/Main.aspx?TABLENAME=CON_EVALPROP&CNNAME=评分细则属性"/>
                                                    <asp:TreeNode Text="系统广播" Target="MainFrame" Value="系统广播" NavigateUrl="~/Common/bmsg.aspx"/>
                                                </Nodes>
                                                <SelectedNodeStyle CssClass="TreeSelect" Font-Bold="True" />
                                                <ParentNodeStyle ImageUrl="~/Images/Tree/hot.gif" />
                                                <NodeStyle ImageUrl="~/Images/Tree/hot.gif" />
                                            </asp:TreeView>
                                        </div>
                                    </td>
                                </tr>
                            </table>
                </td>
            </tr>
        </table>
    </form>
    <script type="text/javascript">
    window.setTimeout(layoutdivs, 100);
    </script>
</body>
</html>
