// The page script: Ctrl+P prints through the report page's Print, and the report viewer's jQuery
// requests carry the bearer token.
window.GLOBAL = {
    DotNetReference: null,
    SetDotNetReference: function (dotNetReference) {
        GLOBAL.DotNetReference = dotNetReference;
    }
};

document.addEventListener("keydown", function (event) {
    if (event.ctrlKey && event.key.toLowerCase() === "p" && GLOBAL.DotNetReference) {
        event.preventDefault();
        GLOBAL.DotNetReference.invokeMethodAsync("Print");
    }
});

function LoadJQueryInterceptorForReportViewer(bearer) {
    if (window.jQuery) {
        jQuery.ajaxSetup({ headers: { Authorization: bearer } });
    }
}
