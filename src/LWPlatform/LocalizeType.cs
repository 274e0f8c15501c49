namespace LWPlatform
{
    /// <summary>
    /// String ids handed to Localize.GetLocalText; Default (0) looks a text up by itself.
    /// </summary>
    public enum LocalizeType
    {
        Default = 0
    }
}
