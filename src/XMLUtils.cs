/*
 * Converts request objects to XML and checks the CA server's XML answers. SerializeToXmlString
 * wraps a payload in RequestRoot and returns the text. PreParse loads an answer and returns it
 * only when its Body status is OK; an ERROR status becomes a CAServerException and any other
 * answer becomes a plain Exception. DeserializeXml depends on PreParse and then maps the OK
 * element into a type.
 */
using RAConnection.Common;
using RAConnection.Exceptions;
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace RAConnection
{
    internal class XMLUtils
    {
        const string BodyOkTagXPath = "DORTELOR/Answer/Body/OK";

        public static string SerializeToXmlString<T>(T data)
        {
            // The payload is wrapped in RequestRoot<T>, so the root element comes from that type,
            // not from T.
            var root = new RequestRoot<T> { Request = data };
            using (MemoryStream memoryStream = new MemoryStream())
            using (StreamWriter streamWriter = new StreamWriter(memoryStream, System.Text.Encoding.UTF8))
            {
                var serializer = new XmlSerializer(typeof(RequestRoot<T>));
                // An empty namespace set stops the serializer from adding the default xsi and xsd
                // namespace declarations to the root.
                var ns = new XmlSerializerNamespaces(new[] { XmlQualifiedName.Empty });
                serializer.Serialize(streamWriter, root, ns);
                // The stream is rewound to read back what the serializer wrote.
                memoryStream.Position = 0;
                using (StreamReader streamReader = new StreamReader(memoryStream))
                {
                    return streamReader.ReadToEnd();
                }
            }
        }

        /// <summary>
        /// Only the OK element under the DORTELOR answer body is handed to the serializer, so T must map
        /// to a root named OK, as GetUnreadMessageResp does.
        /// </summary>
        public static T DeserializeXml<T>(string respData)
        {
            // The absolute path requires a DORTELOR root, while PreParse looks for Answer/Body
            // anywhere. If no OK element matches, SelectSingleNode returns null and OuterXml
            // throws NullReferenceException.
            var xmlOk = PreParse(respData).SelectSingleNode(BodyOkTagXPath).OuterXml;
            using (StringReader reader = new StringReader(xmlOk))
            {
                var serializer = new XmlSerializer(typeof(T));
                T result = (T)serializer.Deserialize(reader);
                return result;
            }
        }

        public static XmlDocument PreParse(string xmlString)
        {
            // A null or empty answer fails before parsing, with a plain Exception rather than the
            // wrapped one below.
            if (String.IsNullOrEmpty(xmlString))
            {
                throw new Exception("Inserted xml is null or empty.");
            }

            String message;
            String errorCode = null;
            String errorMessage = null;
            String errorRequestId = null;

            try
            {
                var xmlDoc = new XmlDocument();
                // With no resolver, external resources referenced by the answer are not fetched
                // while loading.
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(xmlString);
                var bodyNode = xmlDoc.SelectSingleNode("//Answer/Body");
                if (bodyNode != null)
                {
                    // The status is compared case-insensitively, so "ok" and "Error" are accepted.
                    // If the status attribute is missing, this line throws NullReferenceException,
                    // and the catch below wraps it.
                    var status = bodyNode.Attributes["status"].Value?.ToUpper();

                    if ("OK".Equals(status))
                    {
                        return xmlDoc;
                    }
                    else if ("error".Equals(status.ToLower()))
                    {
                        var errCodeNode = xmlDoc.SelectSingleNode(@"//Answer/Body/Error/Code");
                        if (errCodeNode != null)
                        {
                            errorCode = errCodeNode.InnerText;
                        }

                        var errMessage = xmlDoc.SelectSingleNode(@"//Answer/Body/Error/Message");
                        if (errMessage != null)
                        {
                            errorMessage = errMessage.InnerText;
                        }

                        var errRequestId = xmlDoc.SelectSingleNode(@"//Answer/Body/Error/Data");
                        if (errRequestId != null)
                        {
                            errorRequestId = errRequestId.InnerText;
                        }

                        var errXml = xmlDoc.SelectSingleNode(@"//Answer/Body/Error/Data/Request"); 
                        if (errXml != null)
                        {
                            var errorRequestText = errXml.InnerText;
                        }

                        // Code, Message and Data are each optional; missing nodes leave null
                        // values in the exception.
                        throw new CAServerException(errorCode, errorMessage, errorRequestId);
                    }
                    else
                    {
                        message = "CA returned unexpected xml: " + xmlString;
                    }
                }
                else
                {
                    message = "CA returned unexpected xml: " + xmlString;
                }
            }
            catch (Exception ex)
            {
                // A CAServerException passes through unchanged. Other failures, such as malformed
                // XML, are wrapped with whatever code and message were read so far, usually none,
                // giving "CA returned error. Code:  Message: ".
                if (ex is CAServerException)
                {
                    throw;
                }
                else
                {
                    throw new Exception("CA returned error. Code: " + errorCode + " Message: " + errorMessage, ex);
                }
            }

            // Reached when there is no Answer/Body or the status is neither OK nor ERROR; the
            // message includes the whole answer text.
            throw new Exception(message);
        }
    }
}
