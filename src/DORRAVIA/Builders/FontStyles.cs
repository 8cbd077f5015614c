/*
 * Combinable flag bits; for example Bold|Underline is 5, and None is 0.
 */
using System;

namespace RAConnection.DORRAVIA.Builders
{
    [Flags]
    public enum FontStyles
    {
        None = 0,
        Bold = 0x0001,
        Italic = 0x0002,
        Underline = 0x0004
    }
}
