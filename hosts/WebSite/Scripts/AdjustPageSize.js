// The page's size (Scripts/AdjustPageSize.js, loaded by the master page): written from its callers,
// the master page, which calls setSizeMain when a page has loaded and when the window is resized,
// and each page's own size function (SetSizeHome ...).

// Fits the master page's form (height 100%) to the window's height.
function setSizeMain() {
    document.forms[0].style.height = window.innerHeight + "px";
}
