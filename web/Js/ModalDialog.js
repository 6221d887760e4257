// In-page dialog windows: createMDIWindow(title, width, height) gives a window over the page that show() opens
// on the address of setURL, as window.open does (the page in it has the page that opened it as window.opener, which
// the pages that must stand in a dialog check). The page in it (or a frame of it) closes it as the site's dialog
// pages do: it sets window.returnValue and calls window.close() (in either order), or calls closeWin(value)
// (Js/iframedlgclose.js). Each dialog's frame takes a name of its own (the time it opened), so that a dialog opened from
// a page inside a dialog opens over it instead of in its opener's frame. A link in the dialog that targets a frame by name
// opens in the dialog's own frame of that name (a picker's frameset names its frames as the pages around the dialog
// do), as it did when the dialog was a window of its own. The handler of setCloseHandler then gets the dialog and the value (undefined when the
// dialog was closed by its × button).
var mdiWindowCount = 0;
function createMDIWindow(title, width, height) {
    var dlg = { url: "about:blank", mask: false, onclose: null, div: null, timer: null };
    dlg.setURL = function (url) { dlg.url = url; };
    dlg.setMask = function (mask) { dlg.mask = mask; };
    dlg.setResizable = function (resizable) { };
    dlg.setMaximize = function (maximize) { };
    dlg.setCloseHandler = function (handler) { dlg.onclose = handler; };
    dlg.show = function () {
        dlg.div = document.createElement("div");
        dlg.div.style.cssText = "position:fixed;left:0;top:0;width:100%;height:100%;z-index:1000;" + (dlg.mask ? "background:rgba(0,0,0,0.2);" : "");
        dlg.div.innerHTML = "<div style='position:absolute;left:50%;top:50%;margin-left:-" + width / 2 + "px;margin-top:-" + height / 2 +
            "px;width:" + width + "px;background:#fff;border:1px solid #2C73AB;'><div style='background:#2C73AB;color:#fff;padding:3px;font-size:12px;'>" +
            "<a href='javascript:' style='float:right;color:#fff;text-decoration:none;'>×</a><span></span></div>" +
            "<iframe name='mdiwindow" + new Date().getTime() + "_" + (++mdiWindowCount) + "' frameborder='0' style='width:100%;height:" + (height - 24) + "px;'></iframe></div>";
        dlg.div.getElementsByTagName("span")[0].textContent = title;
        dlg.div.getElementsByTagName("a")[0].onclick = function () { dlg.close(); };
        document.body.appendChild(dlg.div);
        window.open(dlg.url, dlg.div.getElementsByTagName("iframe")[0].name);
        dlg.timer = setInterval(function () { watch(dlg.div.getElementsByTagName("iframe")[0].contentWindow); }, 200);
    };
    dlg.close = function (value) {
        if (dlg.div == null) return;
        clearInterval(dlg.timer);
        document.body.removeChild(dlg.div);
        dlg.div = null;
        if (dlg.onclose) dlg.onclose(dlg, value);
    };
    // Every window of the dialog (but a dialog opened from it, which closes itself): a returnValue set closes the
    // dialog; close() is taken over to close it.
    function watch(w) {
        try {
            if (w.returnValue !== undefined) {
                dlg.close(w.returnValue);
                return true;
            }
            if (!w.mdiCloseTaken) {
                w.mdiCloseTaken = true;
                w.close = function () { setTimeout(function () { dlg.close(w.returnValue); }, 0); };
            }
            if (!w.document.mdiTargetsTaken) {
                w.document.mdiTargetsTaken = true;
                w.document.addEventListener("click", function (e) {
                    var a = e.target;
                    while (a && !(a.tagName == "A" && a.target)) a = a.parentNode;
                    if (!a || /^javascript:/i.test(a.href) || !dlg.div) return;
                    var f = frame(dlg.div.getElementsByTagName("iframe")[0].contentWindow, a.target);
                    if (f) { e.preventDefault(); f.location.href = a.href; }
                }, true);
            }
            for (var i = 0; i < w.frames.length; i++) {
                if (w.frames[i].name.indexOf("mdiwindow") != 0 && watch(w.frames[i])) return true;
            }
        } catch (e) { }
        return false;
    }
    // The frame of the given name among the frames of w (at any depth).
    function frame(w, name) {
        for (var i = 0; i < w.frames.length; i++) {
            try {
                if (w.frames[i].name == name) return w.frames[i];
                var f = w.frames[i].name.indexOf("mdiwindow") == 0 ? null : frame(w.frames[i], name);
                if (f) return f;
            } catch (e) { }
        }
        return null;
    }
    return dlg;
}
