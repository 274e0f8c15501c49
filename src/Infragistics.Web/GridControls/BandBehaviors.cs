using System;
using System.Reflection;

namespace Infragistics.Web.UI.GridControls
{
	/// <summary>
	/// Specialized collection of behaviors
	/// to be used by the Bands, in order to 
	/// validate their owner type.
	/// </summary>
    public class BandBehaviors : Behaviors
	{
        private bool _behaviorsLoaded = false;

        /// <summary>
        /// Constructor.
        /// </summary>
        public BandBehaviors() : base() { }

        #region Overrides
        /// <summary>
        /// Validates that owner is an IBand object.
        /// </summary>
        /// <param name="item">GridBehavior to be validated.</param>
        protected override void ValidateOwner(GridBehavior item)
        {
            // Band behaviors need an IBand owner, and the check runs against the collection's
            // owner, not the item.
            Type ownerType = typeof(IBand);

            if (!ownerType.IsAssignableFrom(this.Owner.GetType()))
            {
                throw new Exception(string.Format("The behavior of type {0} being added requires that it has a owner object of type {1}. However, the owner type detected is {2}",
                    item.GetType().FullName, ownerType.FullName, this.Owner.GetType().FullName));
            }
        }

        internal override protected void LoadBehaviors()
        {
            base.LoadBehaviors();
            _behaviorsLoaded = true;
        }

        internal override protected void UnloadBehaviors()
        {
            // Unloading is skipped unless LoadBehaviors ran first, so the base unload never runs
            // twice or before a load.
            if (_behaviorsLoaded)
                base.UnloadBehaviors();
            _behaviorsLoaded = false;
        }
        
        /// <summary>
        /// A hierarchical behavior that is not inheritable may only go on the top-level
        /// hierarchical grid; on any other band it throws.
        /// </summary>
        internal override protected int InternalInsert(int index, Infragistics.Web.UI.Framework.ICollectionObject collectionObject)
        {
            IBand owner = (IBand)(this.Owner);
            Type behaviorType = collectionObject.GetType();

			//A non-inheritable IHierarchicalBehavior may only be added
			//to the WebHierarchicalDataGrid itself
			if (owner != null &&
				!typeof(WebHierarchicalDataGrid).IsAssignableFrom(owner.GetType()) && //Only top level behaviors can be added to the WebHierarchicalDataGrid
				!typeof(IInheritableBehavior).IsAssignableFrom(behaviorType) &&
				typeof(IHierarchicalBehavior).IsAssignableFrom(behaviorType)) 
			{
				throw new Exception(string.Format(SR.GetString("LD_WHDG_IHierarchicalBehaviorAddedSubBand_Exception"), behaviorType.Name));
			}

			return base.InternalInsert(index, collectionObject);		
        }        
        #endregion
	}
}
