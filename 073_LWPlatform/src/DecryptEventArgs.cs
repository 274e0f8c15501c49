using System;

namespace LWPlatform
{
    /// <summary>
    /// The value a UserInfo decrypt event hands to its subscribers, who replace it by the plain text.
    /// </summary>
    public class DecryptEventArgs : EventArgs, IDisposable
    {
        public string Value { get; set; }

        /// <summary>
        /// Clears the value, so the plain text does not stay behind in the arguments.
        /// </summary>
        public void Dispose()
        {
            this.Value = null;
        }
    }
}
