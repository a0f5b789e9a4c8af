namespace MelroVio.Forms
{
    /// <summary>
    /// CpyElem - copy element - predstavlja redak u vrhu kopije racuna - npr. BrRac, Vrijeme, JIR, ZKOD itd...
    /// </summary>
    public enum CpyElem
    {
        /// <summary>
        /// Members follow the order of the header lines listed in the summary; reordering changes
        /// their numeric values.
        /// </summary>
        Br,
        Vrijeme,
        Jir,
        Zkod,
        Operater,
        PPO
    }
}
