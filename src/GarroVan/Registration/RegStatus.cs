/*
 * Lists three registration states: Not_Registrated, Registrated and Expired.
 */
namespace GarroVan.Registration
{
    public enum RegStatus
    {
        Not_Registrated,
        Registrated,
        Expired
    }
}
