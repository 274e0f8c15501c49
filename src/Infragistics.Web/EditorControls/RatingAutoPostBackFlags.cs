using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Web.UI;
using System.Web.UI;
using Infragistics.Web.UI.Framework;

namespace Infragistics.Web.UI.EditorControls
{
	/// <summary>
	/// Allows you to specify a list of AutoPostBackFlags that will cause a postback when they are raised.
	/// </summary>
	public class RatingAutoPostBackFlags : ObjectBase
	{
		#region Members

		/// <summary>
		/// Key under which the Rated flag is kept in view state; changing it breaks round-tripping
		/// of values saved under the old key.
		/// </summary>
		private const string RateFlagID = "A";

		#endregion
		#region Constructors

		/// <summary>
		/// Initalizes a new AutoPostBackFlags instance
		/// </summary>
		/// <param name="trackViewState"></param>
		public RatingAutoPostBackFlags(bool trackViewState)
			: base(trackViewState)
		{

		}

		/// <summary>
		/// Initalizes a new AutoPostBackFlags instance
		/// </summary>
		public RatingAutoPostBackFlags()
			: base()
		{

		}

		#endregion
		#region ViewState Managed Properties

		/// <summary>
		/// Specifies whether a postback will occur when the user changes the rating value.
		/// </summary>
		[DefaultValue(AutoPostBackFlag.Off)]
		[LocalizedDescription("LD_WR_APF_P_Rated")]
		[NotifyParentProperty(true)]
		public AutoPostBackFlag Rated
		{
			get
			{
				// Stored as int; an unset key reads back as Off, which matches the DefaultValue
				// attribute.
				return (AutoPostBackFlag)this.GetValue(RateFlagID, (int)AutoPostBackFlag.Off);
			}
			set
			{
				this.SetValue(RateFlagID, (int)value);
			}
		}

		#endregion //ViewState Managed Properties
		#region AutoGen Code

		#region IsEmpty

		/// <internal/>
		public override bool IsEmpty
		{
			get
			{
				// Only one flag exists, so the object is empty exactly when Rated is Off; this
				// drives the designer text from ToString.
				return this.Rated == AutoPostBackFlag.Off;

			}
		}
		#endregion //IsEmpty
		#region ToString
		/// <internal/>
		public override string ToString()
		{
			if (this.IsEmpty)
				return string.Empty;

			// Prefers the localized marker and falls back to the literal when the resource is
			// missing or empty.
			string hasData = SR.GetString("LD_HasData");
			if (hasData != null && hasData.Length != 0)
				return hasData;

			return "(Has Data)";
		}
		#endregion //ToString

		#endregion //AutoGen Code
	}
}
