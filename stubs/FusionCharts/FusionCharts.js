// Stand-in for the FusionCharts library (a Flash chart player, not served by any registry), for the score
// statistics (eval/*.aspx, served as web/fcf/FusionCharts.js): new FusionCharts(swf, id, width, height),
// setDataURL(url), render(div). The data URL answers FusionCharts' XML (<graph caption=...><set name= value= />...);
// the chart is drawn in the div as an SVG: a line for a "Line" chart, columns otherwise, one label per set.
function FusionCharts(swf, id, width, height) {
    this.line = /Line/i.test(swf);
    this.width = parseInt(width, 10) || 500;
    this.height = parseInt(height, 10) || 300;
}

FusionCharts.prototype.setDataURL = function (url) {
    this.url = decodeURIComponent(url);
};

FusionCharts.prototype.render = function (divId) {
    var chart = this, x = new XMLHttpRequest();
    x.open("GET", this.url, true);
    x.onload = function () { chart.draw(document.getElementById(divId), new DOMParser().parseFromString(x.responseText, "text/xml")); };
    x.send(null);
};

FusionCharts.prototype.draw = function (div, xml) {
    var graph = xml.documentElement, sets = graph.getElementsByTagName("set");
    var w = this.width, h = this.height, top = 30, bottom = 30, left = 40;
    var max = parseFloat(graph.getAttribute("yAxisMaxValue")) || 0;
    for (var i = 0; i < sets.length; i++) max = Math.max(max, parseFloat(sets[i].getAttribute("value")) || 0);
    if (max <= 0) max = 1;
    var step = (w - left) / Math.max(sets.length, 1), points = [];
    var svg = "<svg xmlns='http://www.w3.org/2000/svg' width='" + w + "' height='" + h + "' font-size='12'>" +
        "<text x='" + w / 2 + "' y='16' text-anchor='middle'>" + esc(graph.getAttribute("caption")) + " " + esc(graph.getAttribute("subcaption")) + "</text>" +
        "<line x1='" + left + "' y1='" + (h - bottom) + "' x2='" + w + "' y2='" + (h - bottom) + "' stroke='#666'/>" +
        "<text x='" + (left - 4) + "' y='" + (top + 4) + "' text-anchor='end'>" + max + "</text>";
    for (var k = 0; k < sets.length; k++) {
        var v = sets[k].getAttribute("value"), cx = left + step * (k + 0.5), cy = h - bottom - (parseFloat(v) || 0) / max * (h - top - bottom);
        svg += "<text x='" + cx + "' y='" + (h - 10) + "' text-anchor='middle'>" + esc(sets[k].getAttribute("name")) + "</text>";
        if (v == null) continue;
        svg += "<text x='" + cx + "' y='" + (cy - 4) + "' text-anchor='middle'>" + esc(v) + "</text>";
        if (this.line) points.push(cx + "," + cy);
        else svg += "<rect x='" + (cx - step / 4) + "' y='" + cy + "' width='" + step / 2 + "' height='" + (h - bottom - cy) + "' fill='" + (sets[k].getAttribute("color") ? "#" + sets[k].getAttribute("color") : "#4F81BD") + "'/>";
    }
    if (points.length > 0) svg += "<polyline points='" + points.join(" ") + "' fill='none' stroke='#4F81BD' stroke-width='2'/>";
    div.innerHTML = svg + "</svg>";

    function esc(s) { return (s || "").replace(/&/g, "&amp;").replace(/</g, "&lt;").replace(/'/g, "&#39;"); }
};
