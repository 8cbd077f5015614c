using System;
using System.Xml.Serialization;

namespace RAConnection.CA.PutReq
{
    /// <summary>
    /// This serializes as an element with a "type" attribute for the package type and the package
    /// code as its text. [Obsolete] only warns at compile time, so a set value is still written.
    /// </summary>
    public class PackageCodeObject
    {
        /// <summary>
        /// Attribute Type of the package, possible values:
        /// (FO)    - Fixed Line Official
        /// (FG)    - Fixed Line Global
        /// (FS-1)  - Fixed Line Standard (20/y)
        /// (FS-2)  - Fixed Line Standard (25/y)
        /// (FF)    - Fixed Line Free
        /// (FT)    - Fixed Line Trial
        /// (MO)    - Mobile Line  Official
        /// (MG)    - Mobile Line  Global
        /// (MS)    - Mobile Line  Standard
        /// (MF)    - Mobile Line  Free
        /// (MT)    - Mobile Line  Trial
        /// </summary>
        [Obsolete]
        [XmlAttribute("type")]
        public PackageCodeType Type { get; set; }

        /// <summary>
        /// Package code of Operator's BICAP in BICAP Info
        /// </summary>
        [XmlText]
        public string Value { get; set; }
    }
}
