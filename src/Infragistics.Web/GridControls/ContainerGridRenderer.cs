/*
 * Renders a ContainerGrid on top of the base grid renderer. The row-id attribute template is built
 * from name/placeholder pairs, with the load-on-demand pairs added only when the main grid's
 * InitialDataBindDepth is zero or more. Before the base contents render, design mode prepares
 * styles, handlers and behaviors, and a callback generates hidden CSS classes.
 */
using System;
using System.Web.UI ;

namespace Infragistics.Web.UI.GridControls
{
	/// <summary>
	/// A renderer that works with ContainerGrids.
	/// </summary>
	internal class ContainerGridRenderer : GridRenderer
	{
        private ContainerGrid ContainerGrid
        {
            get { return Grid as ContainerGrid; }
        }

        /// <summary>
        /// Entries alternate attribute name and placeholder; chlGCnt, IsExpanded, IsEmptyParent and
        /// Populated match keys set by ContainerGridRecord.GenerateAttributes.
        /// </summary>
        private string[] _attributes = new string[]{
            "adr", "{@adr}",
            "tag", "{@tag}",
            "chlGCnt", "{@chlGCnt}",
            "exp", "{@IsExpanded}"
            };

        private string[] _lodAttributes = new string[]{
            "iep", "{@IsEmptyParent}",
            "ppd", "{@Populated}"
            };

        protected override string CreateRowId()
        {
            string[] attributes;

            if (ContainerGrid.MainGrid.InitialDataBindDepth >= 0)
            {
                // The base pairs go first and the extras after, so 8 + 4 gives 12 entries with the
                // name/value alternation kept.
                attributes = new string[_attributes.Length + _lodAttributes.Length];
                _attributes.CopyTo(attributes, 0);
                _lodAttributes.CopyTo(attributes, _attributes.Length);
		}
            else
            {
                attributes = new string[_attributes.Length];
                _attributes.CopyTo(attributes, 0);
            }
            
            return Grid.RunBot.GetXAttributeString(attributes);
		}

        internal protected override void RenderContents(HtmlTextWriter writer)
        {
            ContainerGrid cg = Control as ContainerGrid;

            // In design mode these steps run before base.RenderContents.
            if (cg.RunBot.DesignMode)
            {
                ((GridBot)cg.RunBot).RefreshAppStyleInfo();
                cg.InitHandlers();
                cg.BehaviorsInternal.LoadBehaviors();
            }

            if (cg.MainGrid.RunBot.IsCallback)
            {
                cg.GenerateHiddenCssClasses();
            }

            base.RenderContents(writer);
        }
	}
}
