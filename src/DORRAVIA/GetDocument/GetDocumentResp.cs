/*
 * The OK root is deserialized into GetDocumentRespForDeserialization, whose document attributes
 * are still text. ToGetDocumentResp then converts it into a GetDocumentResp with typed Document
 * entries. The size and optional field count are copied unchanged; only the documents are
 * converted.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RAConnection.DORRAVIA.GetDocument
{
    [XmlRoot("OK")]
    public class GetDocumentRespForDeserialization
    {
        [XmlElement("MaxDocumentSize")]
        public int MaxDocumentSize { get; set; }

        [XmlElement("OptionalFieldCount")]
        public int OptionalFieldCount { get; set; }

        [XmlElement("Document")]
        public List<DocumentForDeserialization> Documents { get; set; }
    }

    public class GetDocumentResp
    {
        public int MaxDocumentSize { get; set; }
        public int OptionalFieldCount { get; set; }
        public List<Document> Documents { get; set; }
    }

    internal static class Ext
    {
        /// <summary>
        /// Expects resp.Documents to be non-null, since its Count sizes the new list. Documents
        /// keep their original order.
        /// </summary>
        public static GetDocumentResp ToGetDocumentResp(this GetDocumentRespForDeserialization resp)
        {
            var ret = new GetDocumentResp
            {
                MaxDocumentSize = resp.MaxDocumentSize,
                OptionalFieldCount = resp.OptionalFieldCount,
                Documents = new List<Document>(resp.Documents.Count)
            };

            foreach (var document in resp.Documents)
            {
                ret.Documents.Add(
                    new Document
                    {
                        Type = document.Type,
                        Description = document.Description,
                        PageCount = int.TryParse(document.PageCountAsText, out var pageCount) 
                            ? pageCount 
                            : (int?) null,
                        IsRequired = document.IsRequiredAsTest == "1"
                    }
                    );
            }

            return ret;
        }
    }
    

}
