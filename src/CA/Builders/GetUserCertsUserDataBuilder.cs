/*
 * Builds the user identification block of a GetUserCertsReq: name and surname are required, while
 * birth number, birth date and an identity document are optional. Build checks the required names.
 * Only when a document was set does it also check that the document has both a type and a number.
 * The setters themselves check nothing.
 */
using RAConnection.CA.GetUserCerts;
using RAConnection.CA.PutReq;
using RAConnection.Exceptions;

namespace RAConnection.CA.Builders
{
    public class GetUserCertsUserDataBuilder
    {
        private string _name;
        private string _surname;
        private string _birthNumber;
        private string _birthDate;
        private DocumentObject _document;

        /// <summary>
        /// Checks run in the order name, surname, document type, document number, and the first
        /// failure throws. For example, a builder with no name and a blank document type reports
        /// only the missing name.
        /// </summary>
        public GetUserCertsUserData Build()
        {
            if (string.IsNullOrWhiteSpace(_name))
            {
                throw new RaReqBadDataEx("Name is required");
            }
            if (string.IsNullOrWhiteSpace(_surname))
            {
                throw new RaReqBadDataEx("Surname is required");
            }
            // A document is optional, but once SetDocument has been called, a null or blank type
            // or number makes Build fail rather than send a partial document.
            if (_document != null)
            {
                if (string.IsNullOrWhiteSpace(_document.Type))
                {
                    throw new RaReqBadDataEx("Document.Type is required");
                }

                if (string.IsNullOrWhiteSpace(_document.DocumentNumber))
                {
                    throw new RaReqBadDataEx("Document.DocumentNumber is required");
                }
            }

            return new GetUserCertsUserData
            {
                BirthDate = _birthDate,
                BirthNumber = _birthNumber,
                Document = _document,
                Name = _name,
                Surname = _surname
            };
        }

        /// <summary>
        /// Required
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public GetUserCertsUserDataBuilder SetName(string name)
        {
            _name = name;
            return this;
        }
/// <summary>
        /// Required
        /// </summary>
        /// <param name="surname"></param>
        /// <returns></returns>
        public GetUserCertsUserDataBuilder SetSurname(string surname)
        {
            _surname = surname;
            return this;
        }

        /// <summary>
        /// Optional
        /// </summary>
        /// <param name="birthNumber"></param>
        /// <returns></returns>
        public GetUserCertsUserDataBuilder SetBirthNumber(string birthNumber)
        {
            _birthNumber = birthNumber;
            return this;
        }

        /// <summary>
        /// Optional
        /// </summary>
        /// <param name="birthDate"></param>
        /// <returns></returns>
        public GetUserCertsUserDataBuilder SetBirthDate(string birthDate)
        {
            // Stored as the string given; no date format is checked here.
            _birthDate = birthDate;
            return this;
        }

        /// <summary>
        /// Optional
        /// </summary>
        /// <param name="type"></param>
        /// <param name="value"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public GetUserCertsUserDataBuilder SetDocument(string type, string value, string name = null)
        {
            // Replaces any earlier document. The value argument becomes DocumentNumber, and name
            // stays null unless it is passed.
            _document = new DocumentObject
            {
                Type = type,
                DocumentNumber = value,
                Name = name
            };
            return this;
        }
    }
}
