// Script of the parallel submit dialog (CurWork/SelectHandler/ParallelActs3.aspx).

var msrmenuRoot = document.currentScript.src.replace(/common\/msrmenu\.js.*$/i, "");

// The process's flow diagram with its steps so far.
function ShowProcImg(procOID) {
    window.open(msrmenuRoot + "flow/flowimg.aspx?proc=" + procOID, "_blank", "width=800,height=600,resizable=yes,scrollbars=yes");
}

// Called as the branches are submitted; the page is not covered (as in the other submit dialogs).
function coverdoc() {
}
