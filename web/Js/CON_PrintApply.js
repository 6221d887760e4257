// Print request form: SelUser() picks the applicant (the picker answers "OID,ID【NAME】") and refreshes the posts;
// CheckData() requires applicant, post and reason before the request is sent; SetReadOnly() keeps the name box read-only.
function SelUser(ctrlId, depOid)
{
    var ret = window.showModalDialog ? window.showModalDialog("../../Common/UserControl/SelectUser/Index.aspx?d=" + depOid, "", "dialogWidth:600px;dialogHeight:480px") : null;
    if (ret)
    {
        var parts = ret.split(",");
        document.getElementById(ctrlId).value = parts[1].replace(/^.*【/, "").replace(/】$/, "");
        document.getElementById(ctrlId + "Value").value = parts[0];
        document.getElementById("btnRefreshPost").click();
    }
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
