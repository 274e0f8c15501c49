// The popup side of the site's popups (Scripts/JQuery/PopupPage.js, loaded by each popup page):
// written from its callers. A popup page that ParentPage.js opened sits in a frame of a dialog on
// the page that opened it, where window.close() does nothing: there it closes that dialog. A page
// in a window of its own closes as a window does.
if (window.parent != window && window.parent.ClosePopup)
    window.close = function () {
        window.parent.ClosePopup(window);
    };

// Closes the popup handing a value back: the opening page then posts back through the button it
// named (ParentPage.js OpenPopup).
function closeMe() {
    window.returnValue = true;
    window.close();
}
