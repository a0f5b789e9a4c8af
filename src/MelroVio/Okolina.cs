namespace MelroVio
{
    /// <summary>
    /// Produkcija - produkcijska okolina, Test - testna okolina
    /// </summary>
    public enum Okolina
    {
        /// <summary>
        /// Explicit values: Test is 0, so an unset or default Okolina means the test environment.
        /// </summary>
        Produkcija = 1,
        Test = 0
    }

}
