using System;

namespace LWPlatform
{
    /// <summary>
    /// Carries a stored value to the subscribers of a UserInfo decrypt event, which replace it
    /// with the decrypted value.
    /// </summary>
    public class DecryptEventArgs : EventArgs, IDisposable
    {
        public string Value { get; set; }

        public void Dispose()
        {
            Value = null;
        }
    }
}
