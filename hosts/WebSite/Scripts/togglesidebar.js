// The side menu's sections (Scripts/togglesidebar.js, loaded by the master page): written from its
// callers, the vertical header (060), which draws each section <name> as the cell <name>MainTd
// holding the section's name <name>LMMainLinkName, its icons <name>PlusIcon and <name>MinusIcon,
// and the panel of its links <name>LMRightRowDivExpansion; the section of the page shown is drawn
// open, its cell of class LMMainTdHov.

// A click on a section's icon or name opens the panel of its links, the given height (22px a link)
// high, or closes it.
function MenuClicked(name, height) {
    var panel = document.getElementById(name + "LMRightRowDivExpansion");
    var open = panel.style.display == "none";
    panel.style.display = open ? "block" : "none";
    panel.style.height = height + "px";
    document.getElementById(name + "PlusIcon").style.display = open ? "none" : "";
    document.getElementById(name + "MinusIcon").style.display = open ? "" : "none";
    LMenuOut(name);
}

// The mouse over a section marks its cell as an open section is marked ...
function LMenuHover(name) {
    document.getElementById(name + "MainTd").className = "LMMainTdHov";
}

// ... and leaving it gives the cell back the mark of its state.
function LMenuOut(name) {
    var open = document.getElementById(name + "LMRightRowDivExpansion").style.display != "none";
    document.getElementById(name + "MainTd").className = open ? "LMMainTdHov" : "";
}
