// Stand-in (stubs/Infragistics.Web): the client side of 063's controls, whose client scripts are not
// in the tree. Served as the framework's core script (resource Infragistics.Web.UI.Scripts.0_igControlMain.js,
// which RunBot hands every control), on the page's MicrosoftAjax library. Written from what the
// pages' handlers and the stand-in's renderers call: the client object of each control ($find(id)),
// the client events named in markup, raised with the members their handlers read, and the changes
// written into the <ClientID>_clientState field the server reads (see stubs/Infragistics.Web's
// ObjectBase and the behaviors): selection, cell edits and ticked check boxes, paging, sorting,
// splitter bar moves. An event whose auto-postback flag is set posts back.
Type.registerNamespace('Infragistics.Web.UI');

(function () {
    var IG = Infragistics.Web.UI;

    function constant(value) {
        return function () { return value; };
    }

    // Event arguments: a cancelable Sys.CancelEventArgs with a getter for each member given.
    function eventArgs(members) {
        var args = new Sys.CancelEventArgs();
        for (var name in members)
            args[name] = constant(members[name]);
        return args;
    }

    // The value of name in an element's data-ig attribute ("adr:0;mkr:tbl").
    function igData(element, name) {
        var data = element && element.getAttribute ? element.getAttribute('data-ig') : null;
        var parts = data ? data.split(';') : [];
        for (var i = 0; i < parts.length; i++) {
            if (parts[i].indexOf(name + ':') === 0)
                return parts[i].substring(name.length + 1);
        }
        return null;
    }

    // The nearest element from start up to (not including) stop with the tag name or test.
    function ancestor(start, stop, test) {
        for (var element = start; element && element !== stop; element = element.parentNode) {
            if (element.nodeType === 1 && (typeof test === 'string' ? element.tagName === test : test(element)))
                return element;
        }
        return null;
    }

    // "Name:handler" or "Name:handler:flag" (ClientEventsBase.Render) into {Name: {handler, flag}}.
    function parseEvents(list) {
        var events = {};
        for (var i = 0; list && i < list.length; i++) {
            var parts = list[i].split(':');
            events[parts[0]] = { handler: parts[1], flag: parseInt(parts[2] || '0', 10) };
        }
        return events;
    }

    // A list the handlers read with get_length() and getItem(i).
    function collection(items) {
        return {
            get_length: function () { return items.length; },
            getItem: function (index) { return items[index]; }
        };
    }

    // The state of one object in a client state field: [[positional values, client-only values,
    // client events], child states, collections, additional, {changes}, [collection transactions]].
    function changes(state) {
        if (!state[4])
            state[4] = {};
        return state[4];
    }

    // The base of every control's client object: the ids, the client events and the client state.
    IG.ControlMain = function (element) {
        IG.ControlMain.initializeBase(this, [element || document.createElement('span')]);
        this._clientEvents = {};
    };
    IG.ControlMain.prototype = {
        get_uniqueID: function () { return this._uniqueID; },
        set_uniqueID: function (value) { this._uniqueID = value; },
        get_clientEvents: function () { return this._clientEvents; },
        set_clientEvents: function (list) { this._clientEvents = parseEvents(list); },

        initialize: function () {
            IG.ControlMain.callBaseMethod(this, 'initialize');
            // Initialize is raised once every control of the page exists (the handlers look others up).
            var self = this;
            var loaded = function () {
                Sys.Application.remove_load(loaded);
                self._raise('Initialize', eventArgs({}));
            };
            Sys.Application.add_load(loaded);
        },

        // The parsed client state field, written back by _saveState.
        _getState: function () {
            if (this._state === undefined) {
                var field = $get(this.get_id() + '_clientState');
                this._state = field && field.value ? Sys.Serialization.JavaScriptSerializer.deserialize(field.value) : null;
            }
            return this._state;
        },
        _saveState: function () {
            var field = $get(this.get_id() + '_clientState');
            if (field && this._state)
                field.value = Sys.Serialization.JavaScriptSerializer.serialize(this._state);
        },

        // Calls the handler named for the event with (this, args); posts back when the event's flag
        // is set and no handler cancelled it.
        _raise: function (name, args, events, postBackArgument) {
            var event = (events || this._clientEvents)[name];
            if (!event)
                return args;
            var handler = event.handler ? window[event.handler] : null;
            if (typeof handler === 'function')
                handler(this, args);
            if (event.flag && !args.get_cancel())
                this._postBack(postBackArgument || name);
            return args;
        },
        // 063's own asynchronous requests are absent: a control's postback is a full one, past the
        // page's UpdatePanels (as the grids' EnableAjax="False" asks).
        _postBack: function (argument) {
            var manager = Sys.WebForms ? Sys.WebForms.PageRequestManager.getInstance() : null;
            (manager && manager._originalDoPostBack || __doPostBack)(this._uniqueID, argument);
        },

        // Shows a control its renderer wrote hidden until the script runs.
        _show: function () {
            var element = this.get_element();
            if (element.style.display !== 'none')
                element.style.visibility = 'visible';
        }
    };
    IG.ControlMain.registerClass('Infragistics.Web.UI.ControlMain', Sys.UI.Behavior);

    // The type of the controls that name no client type of their own.
    window.ExtenderBase = function (element) {
        ExtenderBase.initializeBase(this, [element]);
    };
    ExtenderBase.registerClass('ExtenderBase', IG.ControlMain);

    // ---------------------------------------------------------------------------------------------
    // WebDataGrid (and each ContainerGrid of a WebHierarchicalDataGrid): GridRenderer's table,
    // rows carrying their id pair, header captions their field key.

    IG.GridColumn = function (grid, key) {
        this._grid = grid;
        this._key = key;
    };
    IG.GridColumn.prototype = {
        get_key: function () { return this._key; },
        // The field's index in the grid's fields (hidden ones included), as the server counts it.
        get_index: function () { return Array.indexOf(this._grid._fieldKeys, this._key); },
        get_grid: function () { return this._grid; }
    };

    IG.GridCell = function (row, element, column) {
        this._row = row;
        this._element = element;
        this._column = column;
        this._original = this.get_value();
    };
    IG.GridCell.prototype = {
        get_row: function () { return this._row; },
        get_column: function () { return this._column; },
        get_element: function () { return this._element; },
        get_index: function () { return this._column.get_index(); },
        _checkBox: function () {
            var input = this._element.getElementsByTagName('input')[0];
            return input && input.type === 'checkbox' ? input : null;
        },
        get_text: function () { return (this._element.textContent || '').replace(/^\s+|\s+$/g, ''); },
        get_value: function () {
            var box = this._checkBox();
            return box ? box.checked : this.get_text();
        },
        // Shows the value and hands it to the grid's editing, as an edit in the browser does.
        set_value: function (value) {
            var box = this._checkBox();
            if (box)
                box.checked = !!value;
            else
                this._element.textContent = value === null || value === undefined ? '' : String(value);
            this._row.get_grid()._cellChanged(this, value);
        }
    };

    IG.GridRow = function (grid, element) {
        this._grid = grid;
        this._element = element;
        this._idPair = Sys.Serialization.JavaScriptSerializer.deserialize(element.getAttribute('idpair'));
        this._cells = [];
        for (var i = 0; i < element.cells.length && i < grid._columns.length; i++)
            this._cells.push(new IG.GridCell(this, element.cells[i], grid._columns[i]));
    };
    IG.GridRow.prototype = {
        get_grid: function () { return this._grid; },
        get_element: function () { return this._element; },
        get_index: function () { return parseInt(this._element.getAttribute('adr'), 10); },
        get_idPair: function () { return this._idPair; },
        get_dataKey: function () { return this._idPair.key; },
        get_cellCount: function () { return this._cells.length; },
        get_cell: function (index) { return this._cells[index]; },
        get_cellByColumnKey: function (key) {
            for (var i = 0; i < this._cells.length; i++) {
                if (this._cells[i]._column._key === key)
                    return this._cells[i];
            }
            return null;
        },
        get_cellByColumn: function (column) { return this.get_cellByColumnKey(column.get_key()); }
    };

    IG.WebDataGrid = function (element) {
        IG.WebDataGrid.initializeBase(this, [element]);
    };
    IG.WebDataGrid.prototype = {
        initialize: function () {
            IG.WebDataGrid.callBaseMethod(this, 'initialize');
            var element = this.get_element();
            var tables = element.getElementsByTagName('table');
            for (var i = 0; i < tables.length && !this._table; i++) {
                if (tables[i].getAttribute('role') === 'grid')
                    this._table = tables[i];
            }
            var state = this._getState() || [[[], {}], []];
            this._fieldKeys = state[0][1].fieldKeys || [];
            this._columns = [];
            var header = this._table && this._table.tHead ? this._table.tHead.rows[0] : null;
            for (i = 0; header && i < header.cells.length; i++)
                this._columns.push(new IG.GridColumn(this, header.cells[i].getAttribute('key')));
            this._rows = [];
            var body = this._table ? this._table.tBodies[0] : null;
            for (i = 0; body && i < body.rows.length; i++) {
                if (body.rows[i].getAttribute('adr') !== null)
                    this._rows.push(new IG.GridRow(this, body.rows[i]));
            }
            this._behaviors = new IG.GridBehaviors(this, state[1] || []);
            $addHandlers(element, { mousedown: this._onMouseDown, click: this._onClick }, this);
        },
        dispose: function () {
            $clearHandlers(this.get_element());
            IG.WebDataGrid.callBaseMethod(this, 'dispose');
        },

        get_rows: function () {
            var rows = this._rows;
            var list = collection(rows);
            list.get_row = function (index) { return rows[index]; };
            return list;
        },
        get_columns: function () {
            var columns = this._columns;
            var list = collection(columns);
            list.get_column = function (index) { return columns[index]; };
            list.get_columnFromKey = function (key) {
                for (var i = 0; i < columns.length; i++) {
                    if (columns[i]._key === key)
                        return columns[i];
                }
                return null;
            };
            return list;
        },
        get_behaviors: function () { return this._behaviors; },

        // The cell (or header caption, or pager page) of this grid's own table under a DOM event.
        _cellOf: function (target) {
            var td = ancestor(target, this.get_element(), function (e) { return e.tagName === 'TD' || e.tagName === 'TH'; });
            var tr = td ? td.parentNode : null;
            if (!tr || ancestor(tr, this.get_element(), 'TABLE') !== this._table)
                return null;
            for (var i = 0; i < this._rows.length; i++) {
                if (this._rows[i]._element === tr)
                    return this._rows[i]._cells[td.cellIndex] || null;
            }
            return td.tagName === 'TH' ? this._columns[td.cellIndex] : null;
        },
        _onMouseDown: function (e) {
            if (this._editor && e.target === this._editor.input)
                return;
            var item = this._cellOf(e.target);
            // Ticking a check box edits its cell and leaves the selection as it is.
            if (item instanceof IG.GridCell && !(e.target.tagName === 'INPUT' && e.target.type === 'checkbox'))
                this._behaviors._select(item, e);
            this._raise('MouseDown', eventArgs({ get_item: item instanceof IG.GridCell ? item : null, get_type: item instanceof IG.GridCell ? 'cell' : item ? 'header' : null, get_browserEvent: e }));
        },
        _onClick: function (e) {
            if (this._editor && e.target === this._editor.input)
                return;
            var page = e.target.getAttribute ? e.target.getAttribute('page') : null;
            if (page !== null && this._behaviors._paging) {
                this._behaviors._postChange(this._behaviors._paging, '1', parseInt(page, 10));
                return;
            }
            var item = this._cellOf(e.target);
            if (item instanceof IG.GridColumn) {
                this._behaviors._sort(item);
                return;
            }
            if (item && e.target.tagName === 'INPUT' && e.target.type === 'checkbox')
                this._cellChanged(item, e.target.checked);
            else if (item)
                this._behaviors._edit(item);
            this._raise('Click', eventArgs({ get_item: item, get_type: item ? 'cell' : null, get_browserEvent: e }));
        },

        // A changed cell: an edit for the EditingCore behavior (dropped when the value is back to the
        // one the server sent), then its CellValueChanged event.
        _cellChanged: function (cell, value) {
            var editing = this._behaviors._editingCore;
            if (!editing)
                return;
            var key = cell._column._key;
            var list = changes(editing)['1'] || [];
            var edits = [];
            for (var i = 0; i < list.length; i++) {
                if (list[i][1] !== key || list[i][0].index !== cell._row._idPair.index)
                    edits.push(list[i]);
            }
            if (String(value) !== String(cell._original))
                edits.push([cell._row._idPair, key, value]);
            changes(editing)['1'] = edits;
            this._saveState();
            this._raise('CellValueChanged', eventArgs({ get_cell: cell, getCell: cell, get_oldValue: cell._original, get_newValue: value }), parseEvents(editing[0][2]));
        }
    };
    IG.WebDataGrid.registerClass('Infragistics.Web.UI.WebDataGrid', IG.ControlMain);

    IG.ContainerGrid = function (element) {
        IG.ContainerGrid.initializeBase(this, [element]);
    };
    IG.ContainerGrid.registerClass('Infragistics.Web.UI.ContainerGrid', IG.WebDataGrid);

    // The behaviors a grid's client state lists, each state starting with the behavior's name.
    IG.GridBehaviors = function (grid, states) {
        this._grid = grid;
        for (var i = 0; i < states.length; i++) {
            var name = states[i][0][0][0];
            if (name === 'Selection')
                this._selection = new IG.GridSelection(grid, states[i]);
            else if (name === 'Paging')
                this._paging = states[i];
            else if (name === 'Sorting')
                this._sorting = states[i];
            else if (name === 'EditingCore') {
                this._editingCore = states[i];
                for (var j = 0; j < states[i][1].length; j++) {
                    if (states[i][1][j][0][0][0] === 'CellEditing')
                        this._cellEditing = states[i][1][j];
                }
            }
        }
    };
    IG.GridBehaviors.prototype = {
        get_selection: function () { return this._selection || null; },

        _select: function (cell, e) {
            if (this._selection)
                this._selection._click(cell, e);
        },

        // A change the server takes at once: a page or a sort posts back.
        _postChange: function (state, slot, value) {
            changes(state)[slot] = value;
            this._grid._saveState();
            this._grid._postBack(state[0][0][0]);
        },

        // A header click sorts by the column, the other way round when it is sorted already.
        _sort: function (column) {
            if (!this._sorting)
                return;
            var sorted = this._sorting[0][0][1] || [];
            var direction = sorted.length && sorted[0][0] === column._key && sorted[0][1] === 1 ? 2 : 1;
            this._postChange(this._sorting, '1', [[column._key, direction]]);
        },

        // Cell editing: a click on a cell of a column that is not read-only opens a text box on it;
        // Enter or leaving it keeps the value, Escape drops it.
        _edit: function (cell) {
            var grid = this._grid;
            var editing = this._cellEditing;
            if (!editing || grid._editor || cell._checkBox() || cell._element.getElementsByTagName('*').length)
                return;
            var settings = editing[2] && editing[2][0] ? editing[2][0][cell._column._key] : null;
            if (settings && settings[1].ro)
                return;
            var events = parseEvents(editing[0][2]);
            if (grid._raise('EnteringEditMode', eventArgs({ getCell: cell, get_cell: cell }), events).get_cancel())
                return;
            var input = document.createElement('input');
            var old = cell.get_text();
            input.value = old;
            input.style.width = '95%';
            cell._element.textContent = '';
            cell._element.appendChild(input);
            grid._editor = { input: input };
            var done = function (keep) {
                if (grid._editor === null)
                    return;
                grid._editor = null;
                var value = input.value;
                cell._element.removeChild(input);
                cell._element.textContent = keep ? value : old;
                if (keep && value !== old)
                    grid._cellChanged(cell, value);
                grid._raise('ExitedEditMode', eventArgs({ getCell: cell, get_cell: cell }), events);
            };
            $addHandler(input, 'blur', function () { done(true); });
            $addHandler(input, 'keydown', function (e) {
                if (e.keyCode === 13 || e.keyCode === 27) {
                    e.preventDefault();
                    done(e.keyCode === 13);
                }
            });
            input.focus();
        }
    };

    // Selection: CellClickAction (slot 1: 0 cell, 1 row), the cell and row select types (slots 2,
    // 3: 0 none, 1 single, 2 multiple); the selected cells and rows go back in slots 5 and 6.
    IG.GridSelection = function (grid, state) {
        this._grid = grid;
        this._state = state;
        var values = state[0][0];
        this._clickAction = values[1] === null || values[1] === undefined ? 0 : values[1];
        this._cellType = values[2] === null || values[2] === undefined ? 1 : values[2];
        this._rowType = values[3] || 0;
        this._cellCss = state[0][1].sc;
        this._clientEvents = parseEvents(state[0][2]);
        this._rows = [];
        this._cells = [];
        var rows = values[6] || [];
        var cells = values[5] || [];
        for (var i = 0; i < grid._rows.length; i++) {
            var row = grid._rows[i];
            for (var j = 0; j < rows.length; j++) {
                if (rows[j].index === row._idPair.index)
                    this._rows.push(row);
            }
            for (j = 0; j < cells.length; j++) {
                if (cells[j][0].index === row._idPair.index && row.get_cellByColumnKey(cells[j][2]))
                    this._cells.push(row.get_cellByColumnKey(cells[j][2]));
            }
        }
        this._mark();
    };
    IG.GridSelection.prototype = {
        get_selectedRows: function () { return collection(this._rows.slice(0)); },
        get_selectedCells: function () { return collection(this._cells.slice(0)); },
        selectRow: function (row) { this._change(this._rows.concat([row]), null); },
        clearSelection: function () { this._change([], []); },

        _click: function (cell, e) {
            var multiple = e.ctrlKey || e.metaKey;
            if (this._clickAction === 1 && this._rowType) {
                var row = cell._row;
                var rows = this._rowType === 2 && multiple ? this._rows.slice(0) : [];
                var at = Array.indexOf(rows, row);
                if (at < 0)
                    rows.push(row);
                else
                    rows.splice(at, 1);
                if (rows.length !== this._rows.length || rows[0] !== this._rows[0])
                    this._change(rows, null);
            }
            else if (this._clickAction === 0 && this._cellType) {
                var cells = this._cellType === 2 && multiple ? this._cells.slice(0) : [];
                var index = Array.indexOf(cells, cell);
                if (index < 0)
                    cells.push(cell);
                else
                    cells.splice(index, 1);
                if (cells.length !== this._cells.length || cells[0] !== this._cells[0])
                    this._change(null, cells);
            }
        },

        // Takes the new rows or cells into the state and raises RowSelectionChanged or
        // CellSelectionChanged (which post back when the AutoPostBackFlags say so).
        _change: function (rows, cells) {
            var state = changes(this._state);
            if (rows) {
                this._rows = rows;
                var pairs = [];
                for (var i = 0; i < rows.length; i++)
                    pairs.push(rows[i]._idPair);
                state['6'] = pairs;
            }
            if (cells) {
                this._cells = cells;
                var items = [];
                for (i = 0; i < cells.length; i++)
                    items.push([cells[i]._row._idPair, cells[i].get_index(), cells[i]._column._key]);
                state['5'] = items;
            }
            this._mark();
            this._grid._saveState();
            var args = eventArgs({ getSelectedRows: this.get_selectedRows(), getSelectedCells: this.get_selectedCells() });
            this._grid._raise(rows ? 'RowSelectionChanged' : 'CellSelectionChanged', args, this._clientEvents);
        },

        // Selected cells (and the cells of selected rows) take the selected style.
        _mark: function () {
            var rows = this._grid._rows;
            for (var i = 0; i < rows.length; i++) {
                var rowSelected = Array.indexOf(this._rows, rows[i]) >= 0;
                for (var j = 0; j < rows[i]._cells.length; j++) {
                    var cell = rows[i]._cells[j];
                    var on = rowSelected || Array.indexOf(this._cells, cell) >= 0;
                    if (this._cellCss)
                        Sys.UI.DomElement[on ? 'addCssClass' : 'removeCssClass'](cell._element, this._cellCss);
                    else
                        cell._element.style.backgroundColor = on ? '#c0d8f0' : '';
                }
            }
        }
    };

    // WebHierarchicalDataGrid: its rows, columns and behaviors are those of its grid view (the
    // top ContainerGrid), which raises the grid's client events.
    IG.WebHierarchicalDataGrid = function (element) {
        IG.WebHierarchicalDataGrid.initializeBase(this, [element]);
    };
    IG.WebHierarchicalDataGrid.prototype = {
        get_gridView: function () {
            var state = this._getState();
            return state ? $find(state[0][1].gvId) : null;
        },
        get_rows: function () { return this.get_gridView().get_rows(); },
        get_columns: function () { return this.get_gridView().get_columns(); },
        get_behaviors: function () { return this.get_gridView().get_behaviors(); }
    };
    IG.WebHierarchicalDataGrid.registerClass('Infragistics.Web.UI.WebHierarchicalDataGrid', IG.ControlMain);

    // ---------------------------------------------------------------------------------------------
    // WebSplitter: panes side by side (orientation flag 1) or stacked; a bar dragged resizes the two
    // panes beside it, raises SplitterBarPositionChanged and posts the new sizes (pane property 10)
    // and the bar's panes ("prev:next", slot 2).

    IG.SplitterPane = function (splitter, cell, index) {
        this._splitter = splitter;
        this._cell = cell;
        this._index = index;
    };
    IG.SplitterPane.prototype = {
        get_index: function () { return this._index; },
        get_element: function () { return this._cell.firstChild && this._cell.firstChild.nodeType === 1 ? this._cell.firstChild : this._cell; },
        get_size: function () { return this._splitter._vertical ? this._cell.offsetWidth : this._cell.offsetHeight; },
        set_size: function (size) {
            this._cell.style[this._splitter._vertical ? 'width' : 'height'] = Math.max(10, size) + 'px';
        }
    };

    IG.WebSplitter = function (element) {
        IG.WebSplitter.initializeBase(this, [element]);
    };
    IG.WebSplitter.prototype = {
        initialize: function () {
            IG.WebSplitter.callBaseMethod(this, 'initialize');
            var state = this._getState();
            this._vertical = state ? state[0][1].ow.charAt(0) === '1' : true;
            var table = this.get_element().getElementsByTagName('table')[0];
            this._panes = [];
            this._bars = [];
            var cells = table ? table.getElementsByTagName('td') : [];
            for (var i = 0; i < cells.length; i++) {
                if (ancestor(cells[i], this.get_element(), 'TABLE') !== table)
                    continue;
                var address = igData(cells[i], 'adr');
                if (address !== null)
                    this._panes.push(new IG.SplitterPane(this, cells[i], parseInt(address, 10)));
                else if ((igData(cells[i], 'mkr') || '').charAt(0) === 'b') {
                    this._bars.push(cells[i]);
                    $addHandler(cells[i], 'mousedown', Function.createDelegate(this, this._onBarDown));
                    // The bar's size comes from the absent style sheet: without it, it gets one to grab.
                    cells[i].style.cursor = this._vertical ? 'col-resize' : 'row-resize';
                    cells[i].style[this._vertical ? 'width' : 'height'] = '5px';
                }
            }
            this._show();
        },
        get_panes: function () { return this._panes.slice(0); },

        _onBarDown: function (e) {
            var bar = ancestor(e.target, this.get_element(), function (element) { return Array.indexOf(this._bars, element) >= 0; }.bind(this));
            var index = parseInt(igData(bar, 'mkr').substring(1), 10);
            var prev = this._panes[index], next = this._panes[index + 1];
            if (!prev || !next)
                return;
            e.preventDefault();
            var self = this;
            var start = this._vertical ? e.clientX : e.clientY;
            var prevSize = prev.get_size(), nextSize = next.get_size();
            var move = function (m) {
                var delta = (self._vertical ? m.clientX : m.clientY) - start;
                prev.set_size(prevSize + delta);
                next.set_size(nextSize - delta);
            };
            var up = function () {
                document.removeEventListener('mousemove', move);
                document.removeEventListener('mouseup', up);
                self._moved(prev, next);
            };
            document.addEventListener('mousemove', move);
            document.addEventListener('mouseup', up);
        },
        _moved: function (prev, next) {
            var state = this._getState();
            if (state) {
                changes(state)['2'] = prev._index + ':' + next._index;
                if (!state[5] || !state[5].length)
                    state[5] = [{}];
                var transactions = state[5][0];
                var count = 0;
                for (var id in transactions)
                    count++;
                transactions[count] = [String(prev._index), 10, prev.get_size() + 'px'];
                transactions[count + 1] = [String(next._index), 10, next.get_size() + 'px'];
                this._saveState();
            }
            this._raise('SplitterBarPositionChanged', eventArgs({ get_prevPane: prev, get_nextPane: next }));
        }
    };
    IG.WebSplitter.registerClass('Infragistics.Web.UI.WebSplitter', IG.ControlMain);

    // ---------------------------------------------------------------------------------------------
    // WebDialogWindow, WebTab, WebDataTree: shown once the script runs. A dialog window shows and
    // hides; a tree node's content raises NodeClick (posting back "NodeClick:<address>" when its
    // flag is set) and its expand image opens or closes its child nodes.

    IG.WebDialogWindow = function (element) {
        IG.WebDialogWindow.initializeBase(this, [element]);
    };
    IG.WebDialogWindow.prototype = {
        initialize: function () {
            IG.WebDialogWindow.callBaseMethod(this, 'initialize');
            this._show();
        },
        show: function () {
            this.get_element().style.display = '';
            this._show();
        },
        hide: function () { this.get_element().style.display = 'none'; },
        get_windowState: function () { return this.get_element().style.display === 'none' ? 3 : 0; },
        set_windowState: function (state) {
            if (state === 3)
                this.hide();
            else
                this.show();
        }
    };
    IG.WebDialogWindow.registerClass('Infragistics.Web.UI.WebDialogWindow', IG.ControlMain);

    IG.WebTab = function (element) {
        IG.WebTab.initializeBase(this, [element]);
    };
    IG.WebTab.prototype = {
        initialize: function () {
            IG.WebTab.callBaseMethod(this, 'initialize');
            this._show();
        }
    };
    IG.WebTab.registerClass('Infragistics.Web.UI.WebTab', IG.ControlMain);

    IG.WebDataTree = function (element) {
        IG.WebDataTree.initializeBase(this, [element]);
    };
    IG.WebDataTree.prototype = {
        initialize: function () {
            IG.WebDataTree.callBaseMethod(this, 'initialize');
            $addHandler(this.get_element(), 'click', Function.createDelegate(this, this._onClick));
            this._show();
        },
        _onClick: function (e) {
            var root = this.get_element();
            var node = ancestor(e.target, root, function (element) { return element.tagName === 'LI' && igData(element, 'adr') !== null; });
            if (!node)
                return;
            if (e.target.tagName === 'IMG' && e.target.parentNode === node) {
                var group = node.getElementsByTagName('ul')[0];
                if (group)
                    group.style.display = group.style.display === 'none' ? '' : 'none';
                return;
            }
            if (!ancestor(e.target, node, function (element) { return igData(element, 'mkr') === 'dtnContent'; }))
                return;
            var address = igData(node, 'adr');
            var event = this._clientEvents.NodeClick;
            if (event && event.flag && e.target.getAttribute('href') === '#')
                e.preventDefault();
            this._raise('NodeClick', eventArgs({ getNode: { get_address: constant(address), get_text: constant(node.textContent) }, get_browserEvent: e }), null, 'NodeClick:' + address);
        }
    };
    IG.WebDataTree.registerClass('Infragistics.Web.UI.WebDataTree', IG.ControlMain);

    // WebDataMenu: its items post back as links (DataMenuRenderer); a context menu is shown by the
    // page's handlers at a point and hidden again by them or by the next click.
    IG.WebDataMenu = function (element) {
        IG.WebDataMenu.initializeBase(this, [element]);
    };
    IG.WebDataMenu.prototype = {
        showAt: function (x, y) {
            var element = this.get_element();
            element.style.position = 'absolute';
            element.style.left = x + 'px';
            element.style.top = y + 'px';
            element.style.zIndex = 10000;
            element.style.display = '';
            var self = this;
            var close = function () {
                document.removeEventListener('click', close);
                self.hide();
            };
            setTimeout(function () { document.addEventListener('click', close); }, 0);
        },
        hide: function () { this.get_element().style.display = 'none'; },
        dismiss: function () { this.hide(); }
    };
    IG.WebDataMenu.registerClass('Infragistics.Web.UI.WebDataMenu', IG.ControlMain);

    // The suite's older lookups that results entry's column menu handlers call: a menu by its id,
    // and a grid column by the id of its header caption (its Key the caption's field key).
    window.igmenu_getMenuById = function (id) { return $find(id); };
    window.igtbl_getColumnById = function (id) {
        var caption = $get(id);
        return caption ? { Key: caption.getAttribute('key') } : null;
    };
})();

if (typeof Sys !== 'undefined' && Sys.Application)
    Sys.Application.notifyScriptLoaded();
