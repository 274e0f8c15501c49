using System;
using System.Web;
using System.Web.UI;
using Infragistics.Web.UI.Framework;

namespace Infragistics.Web.UI.GridControls
{
	/// <summary>
	/// ContainerGridViewStateJournal 
	/// </summary>
	public class ContainerGridViewStateJournal : ViewStateJournal
	{
		/// <summary>
		/// Add a tracked change to the journal.
		/// </summary>
		/// <param name="index">Index of the collection change.</param>
		/// <param name="Flag">"r" for Removal
		/// "a" for Addition
		/// "t" for Insertion. "t" stands for "Tweener";</param>
		/// <param name="collectionObject">The object in the collection that was changed this way.</param>
		public override void AddRecord(int index, string Flag, ICollectionObject collectionObject)
		{
			base.AddRecord(index, Flag, collectionObject);

			// For an insertion, ".<dataMember>.<key>" is appended with '.' changed to '~' and '_'
			// changed to '^', so that the values cannot clash with the journal's separators. For
			// example, "Orders.Items" becomes "Orders~Items".
			if (Flag == "t")
			{
				ContainerGrid container = collectionObject as ContainerGrid;
				this.Actions.Append(".");
				// DataMember and Key are used without a null check, so a grid without either
				// throws here.
				this.Actions.Append(container.DataMember.Replace('.','~').Replace('_', '^') );
				this.Actions.Append(".");
				this.Actions.Append(container.Key.Replace('.', '~').Replace('_', '^'));
			}
		}

		/// <summary>
		/// Creates a new ContainerCollectionObject
		/// </summary>

		protected override ICollectionObject CreateCollectionObject
			(ObjectCollection objectCollection, string[] units, string objectType)
		{

            // More than 4 units means the data member and key were written by AddRecord. They are
            // decoded in reverse so that the grid is recreated with its band.
            if (units.Length > 4)
            {
                return (objectCollection as ContainerGridCollection).CreateCollectionObject(objectType, units[3].Replace('~', '.').Replace('^', '_'),
                    units[4].Replace('~', '.').Replace('^', '_'));
                
			}

			return base.CreateCollectionObject (objectCollection, units, objectType);
		}
	}
}
