// Left menus (notice/l.aspx): style sheets and the selected link.

// Adds the style sheet <root>CSS/<name> to the page.
function LoadCss(root, name) {
    var link = document.createElement("link");
    link.rel = "stylesheet";
    link.type = "text/css";
    link.href = root + "CSS/" + name;
    document.getElementsByTagName("head")[0].appendChild(link);
}

// Marks the clicked menu link: its div gets the class LeftDiv1Sel, the others lose it.
function SelectLinkStyle(a, n) {
    var divs = document.getElementsByTagName("div");
    for (var i = 0; i < divs.length; i++) {
        divs[i].className = divs[i].className.replace(/Sel$/, "");
    }
    a.parentNode.className = "LeftDiv1Sel";
}
