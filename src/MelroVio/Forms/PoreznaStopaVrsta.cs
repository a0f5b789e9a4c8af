namespace MelroVio.Forms
{
    /// <summary>
    /// Kinds of tax as bits of PorezNaziv.VrstaPoreza and Rac.SveVrstePoreza.
    /// </summary>
    public enum PoreznaStopaVrsta
    {
        Pdv = 1,
        NePdv = 2,
        Ostalo = 4,
        PosebniPostupak = 8,
        TuristickaAgencija = 16
    }
}
