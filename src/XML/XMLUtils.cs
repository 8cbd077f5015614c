/*
 * Converts request objects to XML and reads server answers. SerializeToXmlString wraps the data in
 * RequestRoot and writes it as UTF-8 with no namespace declarations. DeserializeXml first calls
 * PreParse, which returns the document only when the Body status is OK and throws otherwise, then
 * deserializes the OK element into T.
 */
using RAConnection.XML;
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace RAConnection.XML
{
    class XMLUtils
    {
        public static string SerializeToXmlString<T>(T data)
        {
            var rootObject = new RAConnection.Common.RequestRoot<T>
            {
                Request = data
            };
            using var ms = new MemoryStream();
            using (StreamWriter sw = new StreamWriter(ms, Encoding.UTF8))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(RAConnection.Common.RequestRoot<T>));
                XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
                // An empty prefix and namespace stop XmlSerializer from adding the xsi and xsd
                // declarations to the root element.
                ns.Add("", "");
                serializer.Serialize(sw, rootObject, ns);
                // Rewinds the buffer so reading starts at the beginning; StreamReader detects and
                // drops the UTF-8 byte order mark that the writer emitted.
                ms.Position  = 0;
                using var rw = new StreamReader(ms);
                return rw.ReadToEnd();
            }
        }
        /// <summary>
        /// Path is taken from the document node, so the answer's root element must be DORTELOR.
        /// </summary>
        private const string BodyOkTagXPath = "DORTELOR/Answer/Body/OK";
        /// <summary>
        /// Only the DORTELOR/Answer/Body/OK element is deserialized, so T must map to an element named
        /// OK. An error or unexpected answer throws from PreParse first.
        /// </summary>
        public static T DeserializeXml<T>(string respData)
        {

            // If the status is OK but there is no OK element, SelectSingleNode returns null and
            // reading OuterXml throws NullReferenceException.
            var okResponseData = PreParse(respData).SelectSingleNode(BodyOkTagXPath).OuterXml;
            using (StringReader sr = new StringReader(okResponseData))
            {
                var responseSerializer = new XmlSerializer(typeof(T));
                return (T)responseSerializer.Deserialize(sr);
            }
        }

        public static XmlDocument PreParse(string xmlString)
        {
            // Null or empty input throws before any parsing.
            if (string.IsNullOrEmpty(xmlString))
            {
                throw new Exception("Inserted xml is null or empty.");
            }

            string message;
            string codeCA = null;
            string caMessage = null;
            string caDataMessage = null;
            try
            {
                var doc = new XmlDocument();
                doc.LoadXml(xmlString);

                // The // search matches an Answer/Body under any root, unlike the fixed path
                // DeserializeXml uses.
                XmlNode bodyNode = doc.SelectSingleNode("//Answer/Body");


                if (bodyNode != null)
                {
                    // Uppercasing lets "ok" or "Ok" count as OK; a Body without a status attribute
                    // throws NullReferenceException here, and the catch wraps it.
                    string nodeValue = bodyNode.Attributes["status"].Value?.ToUpper();

                    if ("OK".Equals(nodeValue))
                    {
                        return doc;
                    }

                    // An error answer becomes a CAServerException with the Code, Message and Data
                    // text; any of them that is missing stays null.
                    if ("error".Equals(nodeValue.ToLower()))
                    {
                        XmlNode errorNode = doc.SelectSingleNode("//Answer/Body/Error/Code");
                        if (errorNode != null)
                        {
                            codeCA = errorNode.InnerText;
                        }


                        XmlNode messageNode = doc.SelectSingleNode("//Answer/Body/Error/Message");
                        if (messageNode != null)
                        {
                            caMessage = messageNode.InnerText;
                        }

                        XmlNode dataNode = doc.SelectSingleNode("//Answer/Body/Error/Data");
                        if (dataNode != null)
                        {
                            caDataMessage = dataNode.InnerText;
                        }


                        XmlNode dataNodeRequest = doc.SelectSingleNode("//Answer/Body/Error/Data/Request");
                        if (dataNodeRequest != null)
                        {
                            string _ = dataNodeRequest.InnerText;
                        }


                        throw new Exceptions.CAServerException(codeCA, caMessage, caDataMessage);
                    }
                    // Any other status falls through to the final throw, with the whole XML in the
                    // message.
                    message = "CA returned unexpected xml: " + xmlString;


                }
                else
                {
                    message = "CA returned unexpected xml: " + xmlString;
                }
            }
            catch (Exception e)
            {
                // CAServerException passes through unchanged; anything else thrown above, such as
                // an XmlException from malformed input, is wrapped with whatever code and message
                // were gathered.
                if (e is Exceptions.CAServerException)
                {
                    throw;
                }
                throw new Exception("CA returned error. Code: " + codeCA + " Message: " + caMessage, e);
            }
            // Reached only when parsing succeeded but the status was neither OK nor error, or
            // there was no Answer/Body.
            throw new Exception(message);
        }
    }
}
