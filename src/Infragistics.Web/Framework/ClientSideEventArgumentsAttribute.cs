using System;

namespace Infragistics.Web.UI.Framework
{
    /// <summary>
    /// Indicates the arguments that an event for an ASP.NET control will received as specified on the client.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public class ClientSideEventArgumentsAttribute : Attribute
    {
        String[] arguments;

        /// <summary>
        /// Constructor!
        /// </summary>
        /// <param name="args"></param>
        public ClientSideEventArgumentsAttribute(params string[] args)
        {
            // Keeps the array as passed. Calling with no arguments gives an empty array, and an
            // explicit array keeps the caller's reference.
            arguments = args;
        }

        /// <summary>
        /// Gets the arguments that the event will receive on the client.
        /// </summary>
        public String[] Arguments
        {
            get
            {
                return arguments;
            }
        }
    }
}
