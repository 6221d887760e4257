// Published process documents (main.aspx): search, paging, and viewing or downloading an attachment.

// Searching starts again from the first page.
function onExec() {
    downloadField().value = "";
    document.getElementById("currentPageNumber").value = 1;
    return true;
}

// A page link of the pager: posts the page back for that page.
function onEcoPagingLinkClick(page) {
    downloadField().value = "";
    document.getElementById("currentPageNumber").value = page;
    document.forms[0].submit();
}

// Shows the icon of the attachment chosen in the list.
function changeFileImg(ddlID, imgID) {
    var opt = document.getElementById(ddlID);
    opt = opt.options[opt.selectedIndex];
    var img = document.getElementById(imgID);
    if (img && opt) img.title = opt.text;
}

// Opens the attachment chosen in the list in the viewer of its kind (22 text, 32 image, else streamed).
function viewAttach(ddlID) {
    var ddl = document.getElementById(ddlID);
    var opt = ddl.options[ddl.selectedIndex];
    var type = getAttachFileType(opt.getAttribute("attachext"));
    var page = type == 22 ? "../docxs/viewtext.aspx" : type == 32 ? "../docxs/viewimg.aspx" : (type == 2 || type == 4 || type == 8) ? "../docxs/viewms.aspx" : "../docxs/viewstream.aspx";
    window.open(page + "?arccnt=" + opt.value, "", "width=" + windefw + ",height=" + windefh + ",resizable=yes,scrollbars=yes");
}

// Posts the page back with the attachment to download.
function downloadAttach(ddlID) {
    var ddl = document.getElementById(ddlID);
    var input = downloadField();
    input.value = ddl.options[ddl.selectedIndex].value;
    document.forms[0].submit();
    input.value = "";
}

// The field the page reads on every postback: the archived attachment to download, or empty.
function downloadField() {
    var input = document.getElementById("dlarccontentoid");
    if (!input) {
        input = document.createElement("input");
        input.type = "hidden";
        input.id = input.name = "dlarccontentoid";
        document.forms[0].appendChild(input);
    }
    return input;
}

// The list has no scroll areas of its own to lay out.
function layoutDivs() {
}
