/*
 * Builds the user data for a user certificate lookup. A name and surname are required, and a birth
 * number, birth date and identity document are optional. Setters only store values; Build
 * validates them and creates a GetUserCertsUserData.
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
        private string? _birthNumber;
        private string? _birthDate;
        private DocumentObject? _document;

        public GetUserCertsUserDataBuilder()
        {
        }

        /// <summary>
        /// The checks run in the order name, surname, then document, and the first one that fails
        /// throws RaReqBadDataEx.
        /// </summary>
        public GetUserCertsUserData Build()
        {
            if (string.IsNullOrWhiteSpace(_name))
                throw new RaReqBadDataEx("Name is required");

            if (string.IsNullOrWhiteSpace(_surname))
                throw new RaReqBadDataEx("Surname is required");

            // A document is optional, but once SetDocument has been called, both its type and its
            // number must be non-blank. For example, SetDocument("ID", "") makes Build throw on
            // the document number.
            if (_document != null)
            {
                if (string.IsNullOrWhiteSpace(_document.Type))
                    throw new RaReqBadDataEx("Document.Type is required");

                if (string.IsNullOrWhiteSpace(_document.DocumentNumber))
                    throw new RaReqBadDataEx("Document.DocumentNumber is required");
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

        public GetUserCertsUserDataBuilder SetName(string name)
        {
            _name = name;

            return this;
        }

        public GetUserCertsUserDataBuilder SetSurname(string surname)
        {
            _surname = surname;

            return this;
        }

        public GetUserCertsUserDataBuilder SetBirthNumber(string birthNumber)
        {
            _birthNumber = birthNumber;

            return this;
        }

        public GetUserCertsUserDataBuilder SetBirthDate(string birthDate)
        {
            _birthDate = birthDate;

            return this;
        }

        /// <summary>
        /// Each call replaces the whole document, so a second call discards the first one. The
        /// optional name defaults to null.
        /// </summary>
        public GetUserCertsUserDataBuilder SetDocument(string type, string value, string? name = null)
        {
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
