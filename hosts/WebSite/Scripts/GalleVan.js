// The site's general script (Scripts/GalleVan.js, loaded by the master page): written from its
// callers, only the functions they call.

// Called by the master page's <body onload> with the images its buttons switch to on hover, so
// that they are at hand when the mouse first passes over a button.
function MM_preloadImages() {
    for (var i = 0; i < arguments.length; i++)
        new Image().src = arguments[i];
}

// Sets a cookie of the whole session (expires "" ) or until the given date (a UTC date string),
// for the given path: the pages keep the page shown ("PageName") and the tab chosen ("SelTab",
// which GenerateResultTemplate reads back on the server) in one.
function setTabCookie(name, value, expires, path) {
    document.cookie = name + "=" + escape(value) + (expires ? "; expires=" + expires : "") + (path ? "; path=" + path : "");
}
