/*
 * Binds a plain IEnumerable or an IHierarchicalEnumerable as hierarchical data. The first
 * constructor wraps a list in a ListHierarchicalEnumerable using the manager's bindings, and the
 * second passes a ready hierarchy straight through. On each call, GetData wraps the stored data
 * again, locates the node at dataPath with ListNode and returns its children.
 */
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;

#pragma warning disable 1591
namespace Infragistics.Web.UI.Framework.Data
{
	/// <summary>
	/// Databot class for enumerations.  Has the ability to convert lists/enumerations into IHierarchicalEnumerables
	/// and bind them.
	/// </summary>
	public class EnumHierarchicalDataBot : HierarchicalDataBot
	{


        public EnumHierarchicalDataBot(WebControl control, object data, DataBindingManager dataBindingManager)
            : base(control, new ListHierarchicalEnumerable((IEnumerable)data, dataBindingManager.DataBindings), dataBindingManager)
		{
			_data = (IEnumerable)data;
		}

		public EnumHierarchicalDataBot(WebControl control, IHierarchicalEnumerable data, DataBindingManager dataBindingManager)
			: base(control, data, dataBindingManager)
		{
			_data = data;
		}

		protected IEnumerable Data
		{
			get{ return _data;}
		}


		public override IHierarchicalEnumerable GetData(string dataPath, bool customBinding)
		{
			// Null here makes the base GetHierarchicalData fall back to the enumerable passed to
			// the constructor.
			if (string.IsNullOrEmpty(dataPath)) 
			{				
				return null;
			}
			return (new ListNode(new ListHierarchicalEnumerable(_data, this.DataBindingManager.DataBindings), dataPath)).GetChildren();
		}

		#region Private Members
		private IEnumerable _data;
		#endregion //Private Members
	}
}
#pragma warning restore 1591
