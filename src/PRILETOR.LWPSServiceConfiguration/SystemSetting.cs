namespace PRILETOR.LWPSServiceConfiguration
{
    /// <summary>
    /// One process scheduler setting (a Setting element of PS_SYSTEM_SETTING): its key, its value as
    /// shown and as stored (a DATETIME value is stored as milliseconds since DateTime.MinValue), its
    /// type, limits and tool tip.
    /// </summary>
    public class SystemSetting
    {
        public int Index { get; set; }
        public string Key { get; set; }
        public string KeyValue { get; set; }
        public string RawKeyValue { get; set; }
        public string SettingDataType { get; set; }
        public int MinValue { get; set; }
        public int MaxValue { get; set; }
        public string ToolTip { get; set; }
    }
}
