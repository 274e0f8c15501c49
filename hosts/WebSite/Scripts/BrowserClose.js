// Closing the browser (Scripts/BrowserClose.js, loaded by the master page): written from its
// callers, the master page's <body onbeforeunload="HandleClose(event)" onkeydown="return
// getKeyCode(event)" onmousedown="getMouseButton(event)">, and from each master page's page method
// DeleteSession, which removes the platform's record of this browser's session.

// A page is left through the page itself (a link, a button, a key in a field) only after a mouse
// button or a key was pressed in it; otherwise the window is being closed.
var PageActionTaken = false;

function getMouseButton(e) {
    PageActionTaken = true;
}

function getKeyCode(e) {
    PageActionTaken = true;
    return true;
}

// The window is closing: the session's record goes, as when the user logs out.
function HandleClose(e) {
    if (!PageActionTaken && typeof PageMethods != "undefined" && PageMethods.DeleteSession)
        PageMethods.DeleteSession();
}
