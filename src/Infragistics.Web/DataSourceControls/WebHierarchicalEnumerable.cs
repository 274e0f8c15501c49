using System.Linq;
using System.Web.UI;

namespace Infragistics.Web.UI.DataSourceControls
{
	/// <summary>
	/// Specifies an enumerator that synchronously iterates through a collection that contains <see cref="IHierarchyData" /> objects. 
	/// </summary>
	public class WebHierarchicalEnumerable : System.Collections.ArrayList, IHierarchicalEnumerable
	{
		// adding a default constructor.
		public WebHierarchicalEnumerable()
		{
		}

		/// <summary>
		/// Returns the <see cref="IHierarchyData" /> for a specific element in the collection.
		/// </summary>
		/// <param name="enumeratedItem">An element from the collection for which to return an <see cref="IHierarchyData" /> object.</param>
		/// <returns>
		/// An <see cref="IHierarchyData" /> for the element specified by the <paramref name="enumeratedItem" /> argument.
		/// </returns>
		public IHierarchyData GetHierarchyData(object enumeratedItem)
		{
			// Items that are not IHierarchyData give null rather than throwing. Select fills this
			// list only with hierarchy data items.
			return (enumeratedItem as IHierarchyData);
		}
	}

}
