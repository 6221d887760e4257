// Script of a form shown from its process or for printing (CurWork/oldformcnt.aspx?proc=&title=, inlined in the form's head):
// the form's images come from the site's form image folder (_formimagesrooturl), and its fields are read-only.
function _resetformimagesurl() {
    var imgs = document.getElementsByTagName("img");
    for (var i = 0; i < imgs.length; i++) {
        var src = imgs[i].getAttribute("src") || "";
        if (src.toLowerCase().indexOf("formimages/") >= 0) imgs[i].src = _formimagesrooturl + src.substring(src.lastIndexOf("/") + 1);
    }
    var els = document.querySelectorAll("input, textarea, select");
    for (var j = 0; j < els.length; j++) {
        if (els[j].tagName == "SELECT" || els[j].type == "checkbox" || els[j].type == "radio") els[j].disabled = true; else els[j].readOnly = true;
    }
}
