/*
 * Settable holder pairing a field number with a string name and value.
 */
using System;
namespace PRILETOR.LWPSService
{
    public class PSUserField
    {
        public int FieldNo { get; set; }
        public String FieldName { get; set; }
        public String FieldValue { get; set; }
        public PSUserField() { }
    }
}
