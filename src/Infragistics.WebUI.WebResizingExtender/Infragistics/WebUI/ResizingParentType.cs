using System;

using System.Web.UI;

namespace Infragistics.WebUI
{
    #region ResizingParentType Enum
    /// <summary>
    /// Determines whether the resizing element is inside the resized element or not.
    /// </summary>
    public enum ResizingParentType
    {
        /// <summary>
        /// The Auto option enables checking whether the element is a descendant. Less efficient.
        /// </summary>
        Auto,
        /// <summary>
        /// Improves performance. You can use this option if you know that the resizing element is not inside the resized element.
        /// </summary>
        Embedded,
        /// <summary>
        /// Improves performance. You can use this option if you know that the handle is inside the resized element.
        /// </summary>
        External
    }
    #endregion // ResizingParentType Enum
}
