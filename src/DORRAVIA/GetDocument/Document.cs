/*
 * Holds a document's type, description, optional page count and required flag as typed values.
 */
namespace RAConnection.DORRAVIA.GetDocument
{
    public class Document
    {
        public string Type { get; set; }
        public int? PageCount { get; set; }
        public string Description { get; set; }
        public bool IsRequired { get; set; }
    }
}
