/*
 * Content rating levels, with None first at value 0.
 */
namespace OBTAVEL.ADS.Core.Mediation
{
    public enum ContentRating
    {
        None,
        G,
        PG,
        T,
        MA
    }
}
