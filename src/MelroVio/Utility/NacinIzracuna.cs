/*
 * Two values numbered from zero: PDV is 0, Osnovica is 1.
 */
namespace MelroVio.Utility
{
    public enum NacinIzracuna
    {
        PDV,
        Osnovica
    }
}
