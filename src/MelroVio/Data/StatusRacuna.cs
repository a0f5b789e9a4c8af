/*
 * Four values numbered from zero: Normalan, Storno, Storniran, NijePoslan.
 */
namespace MelroVio.Data
{
    public enum StatusRacuna
    {
        Normalan,
        Storno,
        Storniran,
        NijePoslan
    }
}
