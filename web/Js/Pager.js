// Helpers of the paged lists: digits-only keypress for the page-number box, and the list's style sheet.

function onlynumber() {
    var e = window.event;
    if (e && (e.keyCode < 48 || e.keyCode > 57)) {
        e.returnValue = false;
        if (e.preventDefault) e.preventDefault();
    }
}

// adds the style sheet <root>CSS/<name> to the page
function LoadCss(root, name) {
    var link = document.createElement("link");
    link.rel = "stylesheet";
    link.type = "text/css";
    link.href = root + "CSS/" + name;
    document.getElementsByTagName("head")[0].appendChild(link);
}
