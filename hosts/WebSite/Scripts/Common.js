// Shared page functions (Scripts/Common.js, loaded by the results entry's multi-component page,
// 037): written from its callers, only the functions they call.

// Opens url in a window of its own, named name, of the size that features gives in the form of a
// modal dialog's features ("dialogHeight: 180px; dialogWidth: 370px; ...").
function openModalDialog(url, name, features) {
    var height = /dialogHeight:\s*(\d+)/.exec(features)[1];
    var width = /dialogWidth:\s*(\d+)/.exec(features)[1];
    return window.open(url, name, "height=" + height + ",width=" + width + ",resizable=yes,scrollbars=yes");
}
