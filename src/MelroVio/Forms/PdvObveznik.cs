/*
 * Two values numbered from zero: Ne is 0, Da is 1.
 */
namespace MelroVio.Forms
{
    public enum PdvObveznik
    {
        Ne,
        Da
    }
}
