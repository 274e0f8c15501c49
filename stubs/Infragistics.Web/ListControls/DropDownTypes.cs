// Stand-in (stubs/Infragistics.Web): the WebDropDown types 063 names but does not hold: its
// enumerations, event arguments and handlers, its RunBot and its renderer, written from
// WebDropDown's calls. Client scripts are not in the tree, so the renderer writes the drop-down as
// a plain HTML select whose options carry the item indexes; the bot takes the posted index as the
// selection and raises SelectionChanged and ValueChanged.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Web.UI;
using Infragistics.Web.UI.Framework;

namespace Infragistics.Web.UI.ListControls
{
    public enum DropDownDisplayMode
    {
        DropDown,
        DropDownList,
        ReadOnly,
        ReadOnlyList
    }

    public enum DropDownValueDisplayType
    {
        Simple,
        Template
    }

    public enum DropDownOrientation
    {
        BottomLeft,
        BottomRight,
        TopLeft,
        TopRight
    }

    public enum DropDownMultipleSelectionType
    {
        Checkbox,
        Keyboard
    }

    public enum DropDownAutoFilterSortOrder
    {
        None,
        Ascending,
        Descending
    }

    public enum DropDownAnimationTypes
    {
        Linear,
        EaseIn,
        EaseOut
    }

    public enum AutoFiltering
    {
        Off,
        Client,
        Server
    }

    public enum AutoFilterQueryTypes
    {
        StartsWith,
        EndsWith,
        Contains,
        DoesNotContain,
        Equals,
        DoesNotEqual
    }

    public enum EmptyFilterBehavior
    {
        CompleteItemsList,
        NoItemsList
    }

    /// <summary>
    /// A replacement of how the drop-down shows its value; none is set unless a host provides one.
    /// </summary>
    public abstract class DropDownValueDisplay
    {
    }

    public delegate void DropDownValueChangedEventHandler(object sender, DropDownValueChangedEventArgs e);
    public delegate void DropDownSelectionChangedEventHandler(object sender, DropDownSelectionChangedEventArgs e);
    public delegate void DropDownItemsRequestedEventHandler(object sender, DropDownItemsRequestedEventArgs e);
    public delegate void DropDownItemAddedEventHandler(object sender, DropDownItemAddedEventArgs e);
    public delegate void DropDownItemRemovedEventHandler(object sender, DropDownItemRemovedEventArgs e);
    public delegate void DropDownItemInsertedEventHandler(object sender, DropDownItemInsertedEventArgs e);
    public delegate void DropDownItemBoundEventHandler(object sender, DropDownItemBoundEventArgs e);

    public class DropDownValueChangedEventArgs : EventArgs
    {
        public DropDownValueChangedEventArgs(object oldValue, object newValue)
        {
            this.OldValue = oldValue;
            this.NewValue = newValue;
        }

        public object OldValue { get; private set; }

        public object NewValue { get; private set; }
    }

    public class DropDownSelectionChangedEventArgs : EventArgs
    {
        public DropDownSelectionChangedEventArgs(List<int> oldSelection, List<int> newSelection)
        {
            this.OldSelection = oldSelection;
            this.NewSelection = newSelection;
        }

        public List<int> OldSelection { get; private set; }

        public List<int> NewSelection { get; private set; }
    }

    public class DropDownItemsRequestedEventArgs : EventArgs
    {
        public DropDownItemsRequestedEventArgs(string value)
        {
            this.Value = value;
        }

        public string Value { get; private set; }
    }

    public class DropDownItemEventArgs : EventArgs
    {
        public DropDownItemEventArgs(DropDownItem item)
        {
            this.Item = item;
        }

        public DropDownItem Item { get; private set; }
    }

    public class DropDownItemAddedEventArgs : DropDownItemEventArgs
    {
        public DropDownItemAddedEventArgs(DropDownItem item)
            : base(item)
        {
        }
    }

    public class DropDownItemRemovedEventArgs : DropDownItemEventArgs
    {
        public DropDownItemRemovedEventArgs(DropDownItem item)
            : base(item)
        {
        }
    }

    public class DropDownItemInsertedEventArgs : DropDownItemEventArgs
    {
        public DropDownItemInsertedEventArgs(DropDownItem item, int index)
            : base(item)
        {
            this.Index = index;
        }

        public int Index { get; private set; }
    }

    public class DropDownItemBoundEventArgs : DropDownItemEventArgs
    {
        public DropDownItemBoundEventArgs(DropDownItem item)
            : base(item)
        {
        }
    }

    /// <summary>
    /// Positional slots of the WebDropDown's state in its RunBot (DropDownBot): the editor part,
    /// then the drop-down settings. Slot 36 is PagerSettings.PagerMode (063's PagerSettings uses
    /// it by number), so the numbering goes round it; slot 0 is RunBot's own.
    /// </summary>
    internal enum EditorStateKeys
    {
        EditorID = 1,
        CurrentValue = 2,
        SelectedItemIndex = 3,
        ActiveItemIndex = 4,
        LastPageIndex = 5,
        DropDownAnimationType = 6,
        DropDownAnimationDuration = 7,
        DropDownOrientation = 8
    }

    internal enum DropDownStateKeys
    {
        AutoFilterQueryType = 40,
        AutoFilterResultSize = 41,
        AutoFilterSortOrder = 42,
        AutoFilterTimeoutMs = 43,
        AutoSelectFirst = 44,
        DisplayMode = 45,
        DropDownContainerHeight = 46,
        DropDownContainerMaxHeight = 47,
        DropDownContainerWidth = 48,
        DropDownOffsetX = 49,
        DropDownOffsetY = 50,
        EnableAnimations = 51,
        EnableAutoCompleteFirstMatch = 52,
        EnableAutoFiltering = 53,
        EnableCachingOnClient = 54,
        EnableCaseSensitivity = 55,
        EnableClientRendering = 56,
        EnableClosingDropDownOnBlur = 57,
        EnableClosingDropDownOnSelect = 58,
        EnableCustomValueSelection = 59,
        EnableCustomValues = 60,
        EnableDropdownAsChild = 61,
        EnableLoadOnDemand = 62,
        EnableMultipleSelection = 63,
        EnablePaging = 64,
        EnablePersistCustomvalues = 65,
        Enabled = 66,
        KeepFocusOnSelection = 67,
        LoadingItemsMessageText = 68,
        MarkMatchedText = 69,
        MultiSelectValueDelimiter = 70,
        MultipleSelectionType = 71,
        NullText = 72,
        PageSize = 73,
        ShouldFireMultipleSelect = 74,
        ShowDropDownButton = 75,
        ValueDisplayType = 76
    }

    /// <summary>The RunBot slot of the filter text a load-on-demand request carries.</summary>
    internal enum XmlHttpCallbackStateInfo
    {
        XState5 = 78
    }

    /// <summary>
    /// The slot of a DropDownItem that marks it as the item shown in the input. The item's own
    /// properties use slots 0 to 10.
    /// </summary>
    internal enum DropDownItemStateKeys
    {
        Showing = 11
    }

    /// <summary>How a drop-down's pager shows the pages.</summary>
    public enum PagerMode
    {
        Numeric = 0
    }

    /// <summary>
    /// The RunBot of a WebDropDown: the slots above, and the item chosen in the select the renderer
    /// writes. A selection posted before the items are back (a page that binds them in Load) is
    /// taken when the post data changed events run.
    /// </summary>
    internal class DropDownBot : RunBot
    {
        private const string SelectionChangedEvent = "selectionChanged";
        private const string ValueChangedEvent = "valueChanged";

        private readonly WebDropDown _dropDown;
        private int _pendingIndex = -1;

        public DropDownBot(WebDropDown dropDown)
            : base(dropDown)
        {
            _dropDown = dropDown;
        }

        protected override int PropCount
        {
            get { return 79; }
        }

        protected internal override bool HandleLoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            bool changed = base.HandleLoadPostData(postDataKey, postCollection);
            int index;
            string posted = postCollection[_dropDown.UniqueID + DropDownRenderer.SelectNameSuffix];
            if (posted == null || !int.TryParse(posted, NumberStyles.Integer, CultureInfo.InvariantCulture, out index) || index < 0)
                return changed;
            if (_dropDown.Items.Count == 0)
            {
                _pendingIndex = index;
                return true;
            }
            return this.SelectPosted(index) || changed;
        }

        /// <summary>Selects the posted item and queues the events when the selection changed.</summary>
        private bool SelectPosted(int index)
        {
            int oldIndex = _dropDown.SelectedItemIndex;
            if (index == oldIndex || index >= _dropDown.Items.Count)
                return false;
            string oldValue = _dropDown.CurrentValue;
            _dropDown.SelectedItemIndex = index;
            List<int> oldSelection = new List<int>();
            if (oldIndex >= 0)
                oldSelection.Add(oldIndex);
            this.EventList.Add(new Pair(SelectionChangedEvent, new DropDownSelectionChangedEventArgs(oldSelection, new List<int>(new int[] { index }))));
            this.EventList.Add(new Pair(ValueChangedEvent, new DropDownValueChangedEventArgs(oldValue, _dropDown.CurrentValue)));
            return true;
        }

        protected internal override void HandleRaisePostDataChangedEvent()
        {
            if (_pendingIndex >= 0)
            {
                this.SelectPosted(_pendingIndex);
                _pendingIndex = -1;
            }
            base.HandleRaisePostDataChangedEvent();
        }

        protected override void RaisePostDataChangedEvent()
        {
            foreach (Pair change in this.EventList)
            {
                if (SelectionChangedEvent.Equals(change.First))
                    _dropDown.OnSelectionChanged((DropDownSelectionChangedEventArgs)change.Second);
                else if (ValueChangedEvent.Equals(change.First))
                    _dropDown.OnValueChanged((DropDownValueChangedEventArgs)change.Second);
            }
        }
    }

    /// <summary>
    /// Writes a WebDropDown as an HTML select of its items.
    /// </summary>
    public class DropDownRenderer : RendererBase
    {
        /// <summary>Appended to the drop-down's UniqueID to name its select.</summary>
        internal const string SelectNameSuffix = "$sel";

        protected WebDropDown DropDown
        {
            get { return this.Control as WebDropDown; }
        }

        protected internal override void RenderContents(HtmlTextWriter writer)
        {
            this.AddAttributesToRender(writer);
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            writer.AddAttribute(HtmlTextWriterAttribute.Name, this.UniqueID + SelectNameSuffix);
            writer.RenderBeginTag(HtmlTextWriterTag.Select);
            this.RenderItems(writer, false);
            writer.RenderEndTag();
            this.RenderClientSideTemplate(writer);
            base.RenderContents(writer);
            writer.RenderEndTag();
        }

        public virtual void RenderItems(HtmlTextWriter writer, bool loadOnDemand)
        {
            List<DropDownItem> items = new List<DropDownItem>();
            foreach (DropDownItem item in this.DropDown.Items)
                items.Add(item);
            this.RenderItems(writer, items);
        }

        public virtual void RenderItems(HtmlTextWriter writer, List<DropDownItem> items)
        {
            for (int i = 0; i < items.Count; i++)
            {
                DropDownItem item = items[i];
                writer.AddAttribute(HtmlTextWriterAttribute.Value, item.Index.ToString(CultureInfo.InvariantCulture));
                if (item.Selected)
                    writer.AddAttribute(HtmlTextWriterAttribute.Selected, "selected");
                writer.RenderBeginTag(HtmlTextWriterTag.Option);
                writer.WriteEncodedText(item.Text ?? string.Empty);
                writer.RenderEndTag();
            }
        }

        public virtual void RenderLoadOnDemandItems(HtmlTextWriter writer)
        {
            this.RenderItems(writer, true);
        }

        protected virtual void RenderClientSideTemplate(HtmlTextWriter writer)
        {
        }

        /// <summary>
        /// The pager of a load-on-demand callback. Callbacks come from the client script, which is
        /// not in the tree; the select lists every item, so there is no pager to write.
        /// </summary>
        public virtual void RenderPager(HtmlTextWriter writer)
        {
        }
    }
}
