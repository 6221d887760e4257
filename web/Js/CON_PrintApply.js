// Print request form: SelUser() picks the applicant among the users of the department (the picker, in a dialog of
// Js/ModalDialog.js, answers "OID,ID【NAME】") and refreshes the posts;
// CheckData() requires applicant, post and reason before the request is sent; SetReadOnly() keeps the name box read-only.
function SelUser(ctrlId, depOid)
{
    var dlg = createMDIWindow("选择申请人", 600, 480);
    dlg.setURL("../../Common/UserControl/SelectUser/Index.aspx?DEPOID=" + depOid);
    dlg.setMask(true);
    dlg.setCloseHandler(function (d, ret)
    {
        if (!ret) return;
        var parts = ret.split(",");
        document.getElementById(ctrlId).value = parts[1].replace(/^.*【/, "").replace(/】$/, "");
        document.getElementById(ctrlId + "Value").value = parts[0];
        document.getElementById("btnRefreshPost").click();
    });
    dlg.show();
}
function SetReadOnly()
{
    event.returnValue = false;
}
function CheckData()
{
    if (document.getElementById("selTxtRequestuseroidValue").value == "")
    {
        alert("请选择申请人");
        return false;
    }
    var post = document.getElementById("drpPost");
    if (post.options.length == 0)
    {
        alert("请选择岗位");
        return false;
    }
    if (document.getElementById("txtRequestreason").value.replace(/^\s+|\s+$/g, "") == "")
    {
        alert("申请原因不能为空");
        return false;
    }
    return true;
}
