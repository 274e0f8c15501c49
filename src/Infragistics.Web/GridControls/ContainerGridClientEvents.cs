/*
 * Declares the client-side event hooks that a ContainerGrid adds to the general grid client
 * events, and decides how each hook triggers a postback. Each event is a string property stored
 * under a fixed integer ID through GetProperty and SetProperty. The constructor registers the
 * event names so the base class can match names to those IDs. PostBackAction then lets the
 * Populating event request an asynchronous or full postback. Every other event, and Populating
 * when the main grid's conditions are not met, falls back to the base class's decision.
 */
using System;
using Infragistics.Web.UI.Framework;
using System.ComponentModel;
using System.Drawing.Design;
namespace Infragistics.Web.UI.GridControls
{
    public class ContainerGridClientEvents : GridClientEvents
    {
        /// <summary>
        /// These property slots continue after the base class's own slots. The twelve IDs run
        /// without gaps from 20 to 31, one per client event declared below.
        /// </summary>
        const int PopulatingID = 20;
        const int PopulatedID = 21;
        const int RowExpandingID = 22;
        const int RowExpandedID = 23;
        const int RowCollapsingID = 24;
        const int RowCollapsedID = 25;
        const int GroupedRowExpandingID = 26;
        const int GroupedRowExpandedID = 27;
        const int GroupedRowCollapsingID = 28;
        const int GroupedRowCollapsedID = 29;
        const int GroupedColumnsChangingID = 30;
        const int GroupedColumnsChangedID = 31;

        /// <summary>
        /// The twelve IDs above take the total to 32, one past the highest ID 31. A new event needs
        /// the next free ID, and both this total and the local count would have to grow with it.
        /// </summary>
        const int NumberOfPropertiesLocal = 12;
        protected const int NumberOfProperties = 32;

        /// <summary>
        /// The names appear in the same order as the ID constants, so "Populating" sits at position
        /// 0 and matches ID 20. PostBackAction compares an event index against these constants, so
        /// this array and the IDs must stay aligned.
        /// </summary>
        private static string[] _namesLocal =
        {
            "Populating", "Populated", "RowExpanding", "RowExpanded", "RowCollapsing", "RowCollapsed", "GroupedRowExpanding", "GroupedRowExpanded", "GroupedRowCollapsing", "GroupedRowCollapsed", "GroupedColumnsChanging", "GroupedColumnsChanged"
        };
        
        /// <summary>
        /// The owner is typed as ContainerGrid here. PostBackAction relies on that when it casts
        /// Owner back to reach the main grid.
        /// </summary>
        public ContainerGridClientEvents(ContainerGrid owner,  bool trackViewState)
            : base(owner, trackViewState)
        {
            this.AddNames(_namesLocal);
        }

        /// <summary>
        /// The value is the name of a client-side handler, and it defaults to empty. Like the other
        /// cancelable "-ing" events, its handler receives a Cancel event-args object, which the
        /// attribute declares as the JavaScript signature.
        /// </summary>
        [DefaultValue(""), NotifyParentProperty(true), LocalizedDescription("LD_CV_WHDGEventsPopulating")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [SwitchToDesignView(true)]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.ContainerGrid", "eventArgs", "Infragistics.Web.UI.CancelContainerGridRowEventArgs")]
        public string Populating 
        { 
            get { return this.GetProperty(PopulatingID); }
            set { this.SetProperty(PopulatingID, value); } 
        }

        /// <summary>
        /// Unlike the other events, this one passes the populated ContainerGridRow itself as the
        /// second handler argument rather than an event-args object.
        /// </summary>
        [DefaultValue(""), NotifyParentProperty(true), LocalizedDescription("LD_CV_WHDGEventsPopulated")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [SwitchToDesignView(true)]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.ContainerGrid", "row", "Infragistics.Web.UI.ContainerGridRow")]
        public string Populated 
        {
            get { return this.GetProperty(PopulatedID); }
            set { this.SetProperty(PopulatedID, value); } 
        }

        /// <summary>
        /// The row expand and collapse pairs follow one pattern. The "-ing" event gets cancelable
        /// args before the change, and the "-ed" event gets plain row args after it.
        /// </summary>
        [DefaultValue(""), NotifyParentProperty(true), LocalizedDescription("LD_CV_WHDGEventsRowExpanding")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [SwitchToDesignView(true)]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.ContainerGrid", "eventArgs", "Infragistics.Web.UI.CancelContainerGridRowEventArgs")]
        public string RowExpanding 
        {
            get { return this.GetProperty(RowExpandingID); }
            set { this.SetProperty(RowExpandingID, value); } 
        }

        [DefaultValue(""), NotifyParentProperty(true), LocalizedDescription("LD_CV_WHDGEventsRowExpanded")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [SwitchToDesignView(true)]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.ContainerGrid", "eventArgs", "Infragistics.Web.UI.ContainerGridRowEventArgs")]
        public string RowExpanded 
        {
            get { return this.GetProperty(RowExpandedID); }
            set { this.SetProperty(RowExpandedID, value); } 
        }

        [DefaultValue(""), NotifyParentProperty(true), LocalizedDescription("LD_CV_WHDGEventsRowCollapsing")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [SwitchToDesignView(true)]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.ContainerGrid", "eventArgs", "Infragistics.Web.UI.CancelContainerGridRowEventArgs")]
        public string RowCollapsing 
        {
            get { return this.GetProperty(RowCollapsingID); }
            set { this.SetProperty(RowCollapsingID, value); } 
        }

        [DefaultValue(""), NotifyParentProperty(true), LocalizedDescription("LD_CV_WHDGEventsRowCollapsed")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [SwitchToDesignView(true)]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.ContainerGrid", "eventArgs", "Infragistics.Web.UI.ContainerGridRowEventArgs")]
        public string RowCollapsed 
        {
            get { return this.GetProperty(RowCollapsedID); }
            set { this.SetProperty(RowCollapsedID, value); } 
        }

        /// <summary>
        /// The grouped-row events mirror the row events but use the grouped-row event-args types.
        /// They are stored under IDs 26 to 29.
        /// </summary>
        [DefaultValue(""), NotifyParentProperty(true), LocalizedDescription("LD_CV_WHDGEventsGroupedRowExpanding")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [SwitchToDesignView(true)]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.ContainerGrid", "eventArgs", "Infragistics.Web.UI.CancelGroupedRowEventArgs")]
        public string GroupedRowExpanding 
        {
            get { return this.GetProperty(GroupedRowExpandingID); }
            set { this.SetProperty(GroupedRowExpandingID, value); } 
        }

        [DefaultValue(""), NotifyParentProperty(true), LocalizedDescription("LD_CV_WHDGEventsGroupedRowExpanded")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [SwitchToDesignView(true)]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.ContainerGrid", "eventArgs", "Infragistics.Web.UI.GroupedRowEventArgs")]
        public string GroupedRowExpanded 
        {
            get { return this.GetProperty(GroupedRowExpandedID); }
            set { this.SetProperty(GroupedRowExpandedID, value); } 
        }

        [DefaultValue(""), NotifyParentProperty(true), LocalizedDescription("LD_CV_WHDGEventsGroupedRowCollapsing")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [SwitchToDesignView(true)]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.ContainerGrid", "eventArgs", "Infragistics.Web.UI.CancelGroupedRowEventArgs")]
        public string GroupedRowCollapsing 
        {
            get { return this.GetProperty(GroupedRowCollapsingID); }
            set { this.SetProperty(GroupedRowCollapsingID, value); } 
        }

        [DefaultValue(""), NotifyParentProperty(true), LocalizedDescription("LD_CV_WHDGEventsGroupedRowCollapsed")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [SwitchToDesignView(true)]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.ContainerGrid", "eventArgs", "Infragistics.Web.UI.GroupedRowEventArgs")]
        public string GroupedRowCollapsed 
        {
            get { return this.GetProperty(GroupedRowCollapsedID); }
            set { this.SetProperty(GroupedRowCollapsedID, value); } 
        }

        /// <summary>
        /// The GroupedColumnsChanging handler gets cancelable grouped-columns args.
        /// GroupedColumnsChanged, which follows, gets the non-cancelable form.
        /// </summary>
        [DefaultValue(""), NotifyParentProperty(true), LocalizedDescription("LD_CV_WHDGEventsGroupedColumnsChanging")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [SwitchToDesignView(true)]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.ContainerGrid", "eventArgs", "Infragistics.Web.UI.CancelGroupedColumnsEventArgs")]
        public string GroupedColumnsChanging 
        {
            get { return this.GetProperty(GroupedColumnsChangingID); }
            set { this.SetProperty(GroupedColumnsChangingID, value); } 
        }

        [DefaultValue(""), NotifyParentProperty(true), LocalizedDescription("LD_CV_WHDGEventsGroupedColumnsChanged")]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [SwitchToDesignView(true)]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.ContainerGrid", "eventArgs", "Infragistics.Web.UI.GroupedColumnsEventArgs")]
        public string GroupedColumnsChanged 
        {
            get { return this.GetProperty(GroupedColumnsChangedID); }
            set { this.SetProperty(GroupedColumnsChangedID, value); } 
        }

        /// <summary>
        /// Only the Populating event gets special postback handling here. When the main grid exists
        /// and InitialDataBindDepth is zero or more, the result follows EnableAjax: Async when Ajax
        /// is on, a full postback (On) when it is off. In every other case the base class decides.
        /// For example, depth 0 with Ajax enabled returns Async, while depth -1 falls through to
        /// the base class.
        /// </summary>
        protected override AutoPostBackFlag PostBackAction(int indexOfClientEventName)
        {
            // Owner is expected to be the ContainerGrid passed to the constructor. MainGrid may
            // still be null, which the check below guards against.
            WebHierarchicalDataGrid mainGrid = (Owner as ContainerGrid).MainGrid;

            if (indexOfClientEventName == PopulatingID)
            {
                // A negative InitialDataBindDepth skips this branch, leaving Populating to the
                // base class's default postback behaviour.
                if (mainGrid != null && mainGrid.InitialDataBindDepth >= 0)
                {
                    if (mainGrid.EnableAjax)
                        return AutoPostBackFlag.Async;
                    else
                        return AutoPostBackFlag.On;
                }
            }

            return base.PostBackAction(indexOfClientEventName);
        }

    }
}
