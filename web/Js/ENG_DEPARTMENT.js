// Organisation forms: CheckData() requires the short name before the form is sent.
function CheckData()
{
    var name = document.getElementById("txtShortname");
    if (name != null && name.value.replace(/^\s+|\s+$/g, "") == "")
    {
        alert("简称不能为空");
        name.focus();
        return false;
    }
    return true;
}
