// Left menus (notice/l.aspx): the selected link (LoadCss comes with the page's Js/CurWork/Include_Script0.js).

// Marks the clicked menu link: its div gets the class LeftDiv1Sel, the others lose it.
function SelectLinkStyle(a, n) {
    var divs = document.getElementsByTagName("div");
    for (var i = 0; i < divs.length; i++) {
        divs[i].className = divs[i].className.replace(/Sel$/, "");
    }
    a.parentNode.className = "LeftDiv1Sel";
}
