using System;
using System.Text;
using System.ComponentModel;
using System.Web.UI;
using Infragistics.Shared;
using Infragistics.Web.UI.Framework;
using Infragistics.Web.UI;
using Infragistics.Web.UI.EditorControls;

namespace Infragistics.Web.UI.EditorControls
{
	/// <summary>
	/// An object that represents a single image in a Rating collection
	/// </summary>
	public class RatingImageItem : RatingBaseImage, ICollectionObject
	{
		#region Members

		#region Constants
		/// <summary>
		/// Distinct from the base key RI0 so both share one view state without clashing.
		/// </summary>
		private const string ValueID = "RI1";
		#endregion

		#region Variables

		private WebRatingImageCollection _ownerCollection;
		#endregion
		#endregion

		#region Public Properties
			#region Non-ViewState Managed Properties

		/// <summary>
		/// Returns the center value for the image
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public double CalculatedValue
		{
			get
			{
				// An item outside any collection, or with a set Value, returns Value as is,
				// possibly NaN.
				if (_ownerCollection != null)
				{
					int index = this.Index; 
					if (Double.IsNaN(this.Value))
					{
						// The start is the previous item's calculated value, so adjacent unset
						// items build on one another.
						double beginningValue = index == 0 ? 
							((WebRating)_ownerCollection.Owner).MinimumValue : 
							_ownerCollection[index - 1].CalculatedValue;

						double maximumValue = Double.NaN;
						double indexOfMaximum = -1;

						// - find first subsequent image with a calculated value.
						for (int i = index + 1; i < _ownerCollection.Count; i++)
						{
							if (!Double.IsNaN(_ownerCollection[i].Value))
							{
								maximumValue = _ownerCollection[i].Value;
								indexOfMaximum = i;
								break;
							}
						}

						// - last element in the array is not specified, so calculate by index
						// - represents the limit of a segment
						if (Double.IsNaN(maximumValue))
							return beginningValue + 1;

						// - so distance over span should be a new span value
						double numberOfIndices = (indexOfMaximum - (index - 1));
						// Spreads the gap evenly: start 1 at index 0, next set value 4 at index 2
						// gives span 3 and increment 1, so 2.
						double increment = (maximumValue - beginningValue) / numberOfIndices;

						// - add the increment to the beginning vlaue to calculate the new size.
						return increment + beginningValue;						
					}
				}
				return this.Value;
			}
		}
			#endregion

			#region ViewState Managed Properties


		/// <summary>
		/// Specifies the value of this image.
		/// </summary>
		[DefaultValue(Double.NaN)]
		[LocalizedDescription("LD_WR_P_CustomValue")]
		[NotifyParentProperty(true)]
		public double Value
		{
			get
			{
				double defaultValue = Double.NaN;
				return (double)this.GetValue(ValueID, defaultValue);
			}
			set
			{
				this.SetValue(ValueID, value);
			}
		}
		#endregion
		#endregion

		#region Methods
			#region Public Methods
				#region System.Object override methods

		/// <internal/>
		public override string ToString()
		{
			return SR.GetString("LD_WR_RatingImageItem");
		}
				#endregion
			#endregion

			#region Private Methods
				#region ICollectionObject Members

		string ICollectionObject.GetObjectType()
		{
			// Dots become tildes in the type name, e.g. a~b~C, as the collection serialiser
			// expects.
			return this.GetType().FullName.Replace('.', '~');
		}

		void ICollectionObject.OnRemovedFromCollection(ObjectCollection owner)
		{
			if ((object)this._ownerCollection == (object)owner)
				this._ownerCollection = null;
		}

		void ICollectionObject.OnAddedToCollection(ObjectCollection owner)
		{
			// Keeps the first owner; a second collection does not replace it until removal from
			// the first.
			if (this._ownerCollection == null)
				this._ownerCollection = owner as WebRatingImageCollection;

			// set the collection as dirty if the tracking state is enabled
			if (((IStateManager)owner).IsTrackingViewState)
			{
				TrackViewState();
				((ICollectionObject)this).SetDirty();
			}
		}

		void ICollectionObject.SetDirty()
		{
			foreach (string key in ViewState.Keys)
				ViewState.SetItemDirty(key, true);
		}

				#endregion
			#endregion
		#endregion

		#region Properties

		#region Index
		private int Index
		{
			get
			{
				if (_ownerCollection != null)
					return this._ownerCollection.IndexOf(this);
				return -1;
			}
		}
		#endregion

		#region Get Owner Collection
		int ICollectionObject.Index
		{
			get
			{
				if (this._ownerCollection != null)
					return this._ownerCollection.IndexOf(this);
				return -1;
			}
		}
		#endregion
		#endregion

	}
}
