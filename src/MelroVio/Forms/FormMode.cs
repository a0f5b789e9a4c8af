namespace MelroVio.Forms
{
    /// <summary>
    /// New - nova forma, Edit - modifikacija forme
    /// </summary>
    public enum FormMode
    {
        /// <summary>
        /// New is 0, so an uninitialised FormMode means a new form.
        /// </summary>
        New,
        Edit
    }
}
