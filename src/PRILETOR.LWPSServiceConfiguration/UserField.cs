namespace PRILETOR.LWPSServiceConfiguration
{
    /// <summary>
    /// One process scheduler user field (PSUSER1 to PSUSER20) and the sample field it is mapped to.
    /// </summary>
    public class UserField
    {
        public int Index { get; set; }
        public string Name { get; set; }
        public string MappedField { get; set; }
        public string DisplayName { get; set; }
        public bool IsComboBox { get; set; }
        public bool IsRequired { get; set; }
    }
}
