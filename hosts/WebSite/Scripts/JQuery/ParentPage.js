// The opening side of the site's popups (Scripts/JQuery/ParentPage.js, loaded by the master page
// after jQuery and jQuery UI): written from its callers and from the popup pages, which load
// PopupPage.js beside this file. A popup page opens in a jQuery UI dialog on this page, in a frame.

// Opens url in a dialog of the given height and width (modal or not). postBackButton is the client
// id of a button of this page through which the server reads what the popup left in the session:
// it is clicked when the popup closes handing a value back (closeMe(), or window.returnValue set
// to true before window.close()), and on every close when postBackOnClose is set.
function OpenPopup(url, height, width, modal, postBackButton, postBackOnClose) {
    var frame = $("<iframe frameborder='0' style='width: 100%; height: 100%;'></iframe>").attr("src", url);
    var popup = $("<div style='padding: 0; overflow: hidden;'></div>").append(frame);
    frame.on("load", function () {
        popup.dialog("option", "title", frame[0].contentWindow.document.title);
    });
    popup.dialog({
        height: height, width: width, modal: modal,
        close: function () {
            var handedBack = frame[0].contentWindow.returnValue === true;
            popup.dialog("destroy").remove();
            var button = postBackButton ? document.getElementById(postBackButton) : null;
            if (button && (handedBack || postBackOnClose))
                button.click();
        }
    });
    // Above the pages' own positioned parts (the explorer's row of dates has z-index 500).
    popup.dialog("widget").css("z-index", 1000);
}

var OpenJQPopup = OpenPopup;

// Closes the dialog of the popup window popupWindow (called by PopupPage.js).
function ClosePopup(popupWindow) {
    $("iframe").each(function () {
        if (this.contentWindow == popupWindow && $(this).parent().dialog("instance"))
            $(this).parent().dialog("close");
    });
}
