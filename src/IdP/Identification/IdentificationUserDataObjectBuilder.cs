/*
 * Gathers identification user data through chained setters and creates an
 * IdentificationUserDataObject in Build. Build requires a name, a surname, the first document, and
 * at least one of birth number or birth date, throwing RaReqBadDataEx for the first check that
 * fails. The address is passed through unchecked and may stay null. Document2 is assigned after
 * construction, so the constructor's type check covers only the first document.
 */
using System;
using RAConnection.Exceptions;
using RAConnection.IdP.Identification;

namespace RAConnection.IdP.Identification
{
    /// <summary>
    /// Represents a builder for the <see cref="IdentificationUserDataObject"/> structure.
    /// </summary>
    public class IdentificationUserDataObjectBuilder
    {
        private string _name;
        private string _surname;
        private string _birthNumber;
        private string _birthDate;
        private IdentificationDocument _document;
        private IdentificationDocument _document2;
        private Address _address;

        public IdentificationUserDataObjectBuilder SetName(string name)
        {
            _name = name;
            return this;
        }

        public IdentificationUserDataObjectBuilder SetSurname(string surname)
        {
            _surname = surname;
            return this;
        }

        public IdentificationUserDataObjectBuilder SetBirthNumber(string birthNumber)
        {
            _birthNumber = birthNumber;
            return this;
        }

        public IdentificationUserDataObjectBuilder SetBirthDate(string birthDate)
        {
            _birthDate = birthDate;
            return this;
        }

        public IdentificationUserDataObjectBuilder SetDocument(IdentificationDocument document)
        {
            _document = document;
            return this;
        }

        public IdentificationUserDataObjectBuilder SetDocument2(IdentificationDocument document)
        {
            _document2 = document;
            return this;
        }

        public IdentificationUserDataObjectBuilder SetAddress(Address address)
        {
            _address = address;
            return this;
        }

        /// <summary>
        /// The nested builder runs immediately, so a missing address part throws from this call
        /// rather than from Build.
        /// </summary>
        public IdentificationUserDataObjectBuilder SetAddress(Action<AddressBuilder> addressBuilder)
        {
            var builder = new AddressBuilder();
            addressBuilder(builder);
            _address = builder.Build();
            return this;
        }

        public IdentificationUserDataObject Build()
        {
            if (string.IsNullOrEmpty(_name))
                throw new RaReqBadDataEx("Name is required.");

            if (string.IsNullOrEmpty(_surname))
                throw new RaReqBadDataEx("Surname is required.");

            if (_document == null)
                throw new RaReqBadDataEx("Document is required.");

            // Example: an empty birth number with a birth date set passes; if both are empty, the
            // check fails.
            if (string.IsNullOrEmpty(_birthNumber) && string.IsNullOrEmpty(_birthDate))
                throw new RaReqBadDataEx("BirthNumber or BirthDate is required.");

            // This constructor can still throw ArgumentException when the first document's type is
            // neither IdentityCard nor Passport.
            return new IdentificationUserDataObject(_name, _surname, _birthNumber, _birthDate, _document, _address)
            {
                Document2 = _document2
            };
        }
    }
}
