/*
 * XML shape of the person being identified: name, surname, birth number or date, one or two
 * identity documents and an address. The constructor rejects a first document whose type is
 * neither IdentityCard nor Passport. Document2 is set afterwards as a property and is not checked.
 * The ShouldSerialize methods make XmlSerializer leave out BirthNumber and BirthDate when they are
 * null or empty, and Document2 when it is null.
 */
using System;
using System.Xml.Serialization;

namespace RAConnection.IdP.Identification
{
    public class IdentificationUserDataObject
    {
        // Parameterless constructor is required for XML deserialization
        private IdentificationUserDataObject() {}

        public IdentificationUserDataObject(string name, string surname, string birthNumber, string birthDate,
            IdentificationDocument document, Address address)
        {
            Name = name;
            Surname = surname;
            BirthNumber = birthNumber;
            BirthDate = birthDate;
            Document = document;
            Address = address;

            // Only Document2 can have document type different from DocumentType.IdentityCard or DocumentType.Passport
            var type = Document.Type;
            if (type != IdentificationDocumentType.IdentityCard && type != IdentificationDocumentType.Passport)
            {
                throw new ArgumentException("Document.Type must be IdentityCard or Passport, other types are allowed only for Document2.");
            }
        }

        [XmlElement("Name")]
        public string Name { get; set; }

        [XmlElement("Surname")]
        public string Surname { get; set; }

        [XmlElement("BirthNumber")]
        public string BirthNumber { get; set; }

        [XmlElement("BirthDate")]
        public string BirthDate { get; set; }

        [XmlElement("Document")]
        public IdentificationDocument Document { get; set; }

        [XmlElement("Document2")]
        public IdentificationDocument Document2 { get; set; }

        [XmlElement("Address")]
        public Address Address { get; set; }

        public bool ShouldSerializeBirthNumber()
        {
            return !string.IsNullOrEmpty(BirthNumber);
        }

        public bool ShouldSerializeBirthDate()
        {
            return !string.IsNullOrEmpty(BirthDate);
        }

        public bool ShouldSerializeDocument2()
        {
            return Document2 != null;
        }
    }
}
