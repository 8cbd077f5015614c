/*
 * The two sex values, M and F, of the ePaper namespace.
 */
namespace RAConnection.DORRAVIA.EPaper
{
    public enum Sex
    {
        M,
        F
    }
}
