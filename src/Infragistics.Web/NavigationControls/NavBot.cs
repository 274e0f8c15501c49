using System;
using System.Drawing.Design;
using Infragistics.Web.UI;
using Infragistics.Web.UI.Framework;
using System.Collections.Generic;
using Infragistics.Web.UI.NavigationControls;
using Infragistics;

namespace Infragistics.Web.UI.NavigationControls
{
	/// <summary>
	/// Helper class that manages runtime information and behavior about a <see cref="NavItem"/> 
	/// described in the HTML markup of the parent control.
	/// </summary>
	public class NavBot : RunBot
	{
		/// <summary>
		/// Holds the owner only when it is a NavControl; it stays null for any other IControlMain,
		/// and the non-dirty path of LoadClientCollectionsTransactionList then dereferences it.
		/// </summary>
		NavControl _navControl;

		/// <summary>
		/// Initializes a new instance of the <see cref="NavBot"/> class.
		/// </summary>
		/// <param name="IControlMain">The IControlMain that this RunBot is helping.</param>
		public NavBot( IControlMain IControlMain ) : base(IControlMain) 
		{
			this._navControl = IControlMain as NavControl;
		}

		#region Public Methods/Properties

		#region IsClientStateDirty
		/// <summary>
		/// Gets a value indicating whether the client state has changed.
		/// </summary>		
		protected virtual bool IsClientStateDirty
		{
			get
			{
				return false;
			}
		}
		#endregion //IsDirtyClientState

		#endregion //Public Methods/Properties

		#region Protected Internal Methods/Properties

		#region LoadClientCollectionsTransaction
		/// <summary>
		/// Applies the JSON commands to the NavControlMain. This method is called from the NavControlMain.
		/// </summary>
		/// <param name="collections"></param>
		protected override void LoadClientCollectionsTransactionList( object[] collections )
		{
			// Only the first element of the collections array is read; it maps a transaction key
			// to its command array, and any other shape is ignored.
			Dictionary<string, object> kvps = collections[0] as Dictionary<string, object>;
			if (kvps != null)
			{
				if (kvps.Count > 0)
				{
					foreach (KeyValuePair<string, object> transaction in kvps)
					{
						// Each command array is read positionally: element 0 is the item address
						// or id, element 1 a property index (int) or name (string), and element 2
						// the new value.
						object[] commands = (object[])transaction.Value;
						NavItem navItem = null;
						
						// This base class always reports false, so unless a subclass overrides
						// IsClientStateDirty the items are found by positional address through the
						// owning NavControl.
						if (this.IsClientStateDirty)
						{
							// the first part of the ID might be a function of the type
							// of the item, if so, just ignore the type
							string id = commands[0] as string;
							// A comma-qualified id such as "3,a" is cut back to "3" for the key
							// lookup, but the local id still holds the full string for the ",a"
							// and ",c" tests below.
							if (!string.IsNullOrEmpty(id) && id.IndexOf(',') != -1)
							{
								commands[0] = id.Split(',')[0];
							}

							// all NavItems in WSC have unique key
							WebDataTree treeControl = this.Control as WebDataTree;
							// The id is used here without a null check, so a null or non-string
							// first command throws at this point when the state is dirty.
							if (treeControl != null && id.IndexOf(",a") == -1 && id.IndexOf(",c") == -1)
							{
								try
								{
									// A key missing from the snapshot only leaves navItem null,
									// and the transaction is then skipped rather than failing the
									// whole list.
									navItem = treeControl.AllNodesSnapshot[commands[0] as string] as NavItem;
								}
								catch (KeyNotFoundException)
								{
									// the node does not exist.
								}
							}
							else if (id.IndexOf(",a") != -1 || id.IndexOf(",c") != -1)
							{
								// Ids marked ",a" or ",c" are resolved by positional address
								// instead of by key, using the shortened first command.
								navItem = this.ResolveItem( (string)commands[0] );
							}
						}
						else
						{
							navItem = _navControl.ResolveItem( (string)commands[0] );
						}

						// Commands for items that cannot be resolved are dropped without error.
						if (navItem != null)
						{
							object jsonValue = commands[2];

							// An integer selector names a positional property and a string
							// selector names an occasional property; any other type is ignored.
							if (commands[1] is int)
							{
								// A "Postback" transaction whose hook refuses the value falls
								// through to the non-postback hook, so the value can still be
								// applied by the second call.
								int propIndex = (int)commands[1];

								// Sometimes client events must be handled from within the PostBack event. These are indicated
								// by the transaction id 'Postback'(which will be the key in this collection of transactions).
								if (transaction.Key != null && transaction.Key == "Postback" && FormatCollectionEvent(navItem, propIndex, jsonValue, true))
								{
									((IClientState)navItem).LoadPositionalProperty( propIndex, jsonValue);
								}
								else if (FormatCollectionEvent(navItem, propIndex, jsonValue, false))
								{
									((IClientState)navItem).LoadPositionalProperty(propIndex, jsonValue);
								}
							}
							else if (commands[1] is string)
							{
								string propName = (string)commands[1];
								// The value is written only when the overridable hook allows it,
								// which lets subclasses veto or rewrite client-side changes.
								if (FormatCollectionEvent(navItem, propName, jsonValue))
									((IClientState)navItem).LoadOccasionalProperty(propName, jsonValue);
							}
						}
					}
				}
			} 
		}
		#endregion //loadClientCollectionsTransaction

		#region FormatCollectionEvent
		/// <summary>
		/// Called by the NavBot before a NavItems client position property is loaded.
		/// This method can used to perform custom processing before an item's position property 
		/// is set via the client state mechanism (like load on demand), and because of this
		/// can be used to cancel the setting of the value on the Item.
		/// This override is specific to the <see cref="NavItem"/> classes.
		/// </summary>
		/// <param name="item">The item whose client property will be set.</param>
		/// <param name="propIndex">The ordinal position of the property on the client.</param>
		/// <param name="value">The value of the property.</param>
		/// <param name="isAutoPostBack">if set to <c>true</c> the page is posting back as the result of auto-postback mechanism.</param>
		/// <returns>true if the Item should be allowed to update the property with the given value; otherwise false.</returns>
		protected virtual bool FormatCollectionEvent(NavItem item, int propIndex, object value, bool isAutoPostBack)
		{
			// do nothing.
			// this was provided to be overriden by other controls.
			return true;
		}

		/// <summary>
		/// Called by the NavBot before a NavItems client position property is loaded.
		/// This method can used to perform custom processing before an item's position property 
		/// is set via the client state mechanism (like load on demand), and because of this
		/// can be used to cancel the setting of the value on the Item.
		/// This override is specific to the <see cref="NavItem"/> classes.
		/// </summary>
		/// <param name="item">The item whose client property will be set.</param>
		/// <param name="propIndex">The ordinal position of the property on the client.</param>
		/// <param name="value">The value of the property.</param>
		/// <returns>true if the Item should be allowed to update the property with the given value; otherwise false.</returns>
		protected virtual bool FormatCollectionEvent(NavItem item, int propIndex, object value)
		{
			// do nothing.
			// this was provided to be overriden by other controls.
			return true;
		}

		/// <summary>
		/// Called by the NavBot before a NavItems client occasional property is loaded.
		/// This method can used to perform custom processing before an item's occasional property 
		/// is set via the client state mechanism, and because of this
		/// can be used to cancel the setting of the value on the Item.
		/// This override is specific to the <see cref="NavItem"/> classes.
		/// </summary>
		/// <param name="item">The item whose client property will be set.</param>
		/// <param name="propName">The name of the property</param>
		/// <param name="value">The value of the property</param>
		/// <returns>true if the Item should be allowed to update the property with the given value; otherwise false.</returns>
		protected virtual bool FormatCollectionEvent(NavItem item, string propName, object value)
		{
			// do nothing.
			// this was provided to be overriden by other controls.
			return true;
		}
		#endregion //FormatCollectionEvent

		#region ResolveItem
		/// <summary>
		/// Locates an <see cref="HierarchicalUIObject"/> that represents a node in a hierarchical control.  This is done by parsing
		/// a string that contains delimited indexes of a node from the NavItems collection.  The format is:
		/// <code>"0.0.1.0.1"</code> for nested items; or <code>"0"</code>.
		/// </summary>
		/// <param name="fullAddress"></param>
		/// <returns></returns>
		protected internal NavItem ResolveItem( string fullAddress )
		{
			// Addressing is delegated to the owning control so subclasses that override
			// NavControl.ResolveItem change both lookup paths.
			return this._navControl.ResolveItem( fullAddress );
		}
		#endregion //ResolveItem

		#region EnsureFlags
		/// <summary>
		/// The <see cref="EnsureFlags"/> method allows a RunBot to expose a client-side flag that previously wasn't set
		/// by the <see cref="PopulateFlags"/> method.  This exposure is needed when something happens in the RunBot that may be needed
		/// by the client, but may not have ever been set if a user didn't set it manually.  You can use the <see cref="EnsureFlag"/> 
		/// method exclusively when this method is impelemented.  Once you have implemented this method you do not need to do
		/// further work to pass the option to the client (this is all handled by the system).
		/// The <see cref="EnsureFlags"/> is located in the RunBot class because it presents a more efficient way of parsing the 
		/// RSVPs that are set by the user by suggesting the flags to be exposed that it would otherwise have to work with.
		/// </summary>
		protected override void EnsureFlags()
		{
			// Base flags come first so the three flags ensured here are added on top of whatever
			// the base exposes.
			base.EnsureFlags();
			this.EnsureFlag( ClientUIFlags.Enabled, DefaultableBoolean.True );
			this.EnsureFlag( ClientUIFlags.Hoverable, DefaultableBoolean.True );
			this.EnsureFlag( ClientUIFlags.Selectable, DefaultableBoolean.True );
		}
		#endregion //EnsureFlags

		#endregion //Protected Internal Methods/Properties
	}
}
