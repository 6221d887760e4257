// Page helpers of the console lists: digits-only keypress for the page-number box; layoutDivs
// re-lays the page's scroll areas on resize (the lists here have none).
function onlynumber() {
    var e = window.event;
    if (e && (e.keyCode < 48 || e.keyCode > 57)) {
        e.returnValue = false;
        if (e.preventDefault) e.preventDefault();
    }
}

function layoutDivs() {
}
