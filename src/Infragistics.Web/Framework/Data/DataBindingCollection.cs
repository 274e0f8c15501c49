using System.Collections.Generic;
using System.Collections;
using System.Security.Permissions;

namespace Infragistics.Web.UI.Framework.Data
{
	/// <summary>
	/// Collection of <see cref="DataBinding"/> objects.
	/// </summary>
    public class DataBindingCollection : CollectionBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DataBindingCollection"/> class.
		/// </summary>
		public DataBindingCollection() : base() 
		{
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="DataBindingCollection"/> class.
		/// </summary>
		/// <param name="capacity">Collection capacity.</param>
		public DataBindingCollection(int capacity) : base(capacity)
		{			
		}

		/// <summary>
		/// Adds a <see cref="DataBinding"/> object to the collection.
		/// </summary>
		/// <param name="binding">Data Binding object to be added.</param>
		public virtual void Add(DataBinding binding)
		{
			// Duplicates and nulls are not rejected; the same binding can be added twice.
			this.InnerList.Add(binding);
					
		}

		/// <summary>
		/// Removes a <see cref="DataBinding"/> object from the collection.
		/// </summary>
		/// <param name="binding">Data binding object to be removed.</param>
		public virtual void Remove(DataBinding binding)
		{
			this.InnerList.Remove(binding);
		}

		/// <summary>
		/// Indexer, gets / sets the data binding based on the index.
		/// </summary>
		public DataBinding this[int index]
		{
			get
			{
				return (DataBinding)this.InnerList[index];
			}

			set
			{
				this.InnerList[index] = value;				
			}
		}
		/// <summary>
		/// Sets / gets the value of a <see cref="DataBinding"/> given by the index string.
		/// </summary>
		public DataBinding this[string key]
		{
			get
			{
				foreach (DataBinding db in base.InnerList)
				{
					// Returns the first binding whose KeyField matches, or null when none does.
					if (db.KeyField == key) return db;
				}

				return null;
			}
			set
			{
				// Every binding with a matching KeyField is replaced, not only the first; when
				// none matches, nothing is added.
				for (int i = 0; i < this.Count; i++)
				{
					if (this[i].KeyField == key) this[i] = value;
				}
			}
		}
	}
}
