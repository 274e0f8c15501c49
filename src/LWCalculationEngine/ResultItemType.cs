/*
 * Seven result item values, numbered 0 through 6 in declaration order.
 */
namespace LWCalculationEngine
{
    public enum ResultItemType
    {
        R1,
        R2,
        RQ,
        RM,
        RP,
        RD,
        RU
    }
}
