/*
 * Two values numbered from zero: Normalna is 0, Naknadna is 1.
 */
namespace MelroVio.Fiskalizacija
{
    public enum Dostava
    {
        Normalna,
        Naknadna
    }
}
