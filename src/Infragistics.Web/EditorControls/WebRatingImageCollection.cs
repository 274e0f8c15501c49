using System;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Infragistics.Web.UI.Framework;


namespace Infragistics.Web.UI.EditorControls
{
    #region RatingImageCollection

    public class WebRatingImageCollection : ObjectCollection
    {
        #region Construction/Destruction
        /// <summary>
        /// Creates a new instance of the <see cref="WebRatingImageCollection"/> object.
        /// </summary>
        public WebRatingImageCollection()
            : base()
        {
        }

        /// <summary>
        /// Creates a new instance of the <see cref="WebRatingImageCollection"/> object.
        /// </summary>
        /// <param name="owner">The WebRating that owns this collection.</param>
        public WebRatingImageCollection(WebRating owner)
            : base()
        {

            // The owner is stored on the base collection; the parameterless constructor leaves it
            // unset.
            this.Owner = owner;
        }

        #endregion //Construction/Destruction

        #region Public Methods

        #region Add

        /// <summary>
        /// Adds a RatingImageItem object to the collection.
        /// </summary>
        /// <param name="item"></param>
        public void Add(RatingImageItem item)
        {
            InternalAdd(item);

            // Marks the whole collection dirty so it is saved in full; Insert and Remove do not do
            // this.
            if (((IStateManager)this).IsTrackingViewState)
            {
                this.SetDirty();
            }
        }

        #endregion


        #region IndexOf

        /// <summary>
        /// Gets the index of the specified RatingImageItem.
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public int IndexOf(RatingImageItem item)
        {
            return base.IndexOf(item);
        }

        #endregion

        #region Insert

        /// <summary>
        /// Inserts an item into this collection at the specified index. 
        /// </summary>
        /// <param name="index">The zero-based Index at which item should be inserted.</param>
        /// <param name="item">The RatingImageItem to add</param>
        public void Insert(int index, RatingImageItem item)
        {
            base.InternalInsert(index, item);
        }
        #endregion

        #region Contains

        /// <summary>
        /// Determines whether the specified RatingImageItem occurs within the collection.
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool Contains(RatingImageItem item)
        {
            return base.Contains(item);
        }
        #endregion

        #region Remove

        /// <summary>
        /// Removes the specified RatingImageItem from the collection.
        /// </summary>
        /// <param name="item"></param>
        public void Remove(RatingImageItem item)
        {
            base.InternalRemove(item);
        }

        #endregion RemoveAt
        #endregion //Public Methods

        #region Properties

        #region Public Properties
        /// <summary>
        /// Gets or sets the RatingImageItem contained within the WebRatingImageCollection.
        /// </summary>
        /// <param name="index">The index of the RatingImageItem in the WebRatingImageCollection.</param>
        /// <returns></returns>
        public RatingImageItem this[int index]
        {
            get
            {
                return (RatingImageItem)this.InnerList[index];
            }

            set
            {
                // Replacing an item removes and re-inserts it at the same index.
                this.RemoveAt(index);
                base.InternalInsert(index, value);
            }
        }

        /// <summary>
        /// Fills in only the items whose Value is NaN, leaving explicitly set values as they are.
        /// </summary>
        public void RecalculateValues()
        {
            for (int i = 0; i < this.Count; i++)
            {
                if (double.IsNaN(this[i].Value))
                {
                    this[i].Value = this[i].CalculatedValue;
                }
            }
        }

        #endregion

        #region Base Class Overrides
        protected internal override ICollectionObject CreateCollectionObject(string objectType)
        {
            return this.CreateItem();
        }

        #endregion //Base Class Overrides
        #endregion

        protected internal RatingImageItem CreateItem()
        {
            return new RatingImageItem();
        }

        /// <summary>
        /// True only when each value is strictly greater than the one before; equal neighbours
        /// fail. An empty or one-item collection counts as increasing.
        /// </summary>
        internal bool IsMonoIncreasing
        {
            get
            {
                if (Count > 0)
                {
                    double prev = this[0].Value;

                    for (int i = 1; i < Count; i++)
                    {
                        if (this[i].Value <= prev)
                        {
                            return false;
                        }
                        prev = this[i].Value;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Joins the tooltips with '|', walking backwards when filling is not FromLeftOrTop, so the
        /// client gets them in display order.
        /// </summary>
        internal string ToolTips(RatingFillDirection fillDir)
        {
            string s = "";
            int start = fillDir == RatingFillDirection.FromLeftOrTop ? 0 : Count - 1;
            int incr = fillDir == RatingFillDirection.FromLeftOrTop ? 1 : -1;
            for (int i = 0; i < Count; i++)
            {
                RatingImageItem rii = this[start];
                s += rii.ToolTipFormat;
                if (i < Count - 1)
                {
                    s += "|";
                }
                start += incr;
            }
            return s;
        }

        internal string Values
        {
            get
            {
                string s = "";
                int i = 0;
                foreach (RatingImageItem rii in this.InnerList)
                {
                    // Numbers are turned into text with the current culture, so the decimal
                    // separator follows it.
                    s += rii.Value;
                    if (i++ < Count -1)
                    {
                        s += "|";
                    }
                }
                return s;
            }
        }

        /// <summary>
        /// state 0 is normal, 1 selected, 2 hovered; any other state adds only the separators.
        /// Hovered ignores enabled.
        /// </summary>
        internal string CssClasses(int state, bool enabled)
        {
            string s = "";
            int i = 0;
            foreach (RatingImageItem rii in this.InnerList)
            {
                switch (state)
                {
                    case 0:
                        s += enabled ? rii.ImageCssClass : rii.DisabledImageCssClass;
                        break;
                    case 1:
                        s += enabled ? rii.SelectedImageCssClass : rii.DisabledSelectedImageCssClass;
                        break;
                    case 2:
                        s += rii.HoveredImageCssClass;
                        break;
                }
                
                if (i++ < Count - 1)
                {
                    s += "|";
                }
            }
            return s;
        }
    }
    #endregion //RatingImageCollection
}
