/*
 * Gathers a person's details through chained setters, and Build produces a PutReqUserData. Build
 * rejects data without a name, surname, address, primary document, sex or language. The document
 * setters wrap their three strings in a new DocumentObject, while address and company are taken as
 * ready-made objects. Birth data, titles, contact data, the second document and the company are
 * optional and pass through as null when unset.
 */
using RAConnection.CA.PutReq;
using RAConnection.Exceptions;

namespace RAConnection.CA.Builders
{
    public class PutReqUserDataBuilder
    {

        private string _name;
        private string _surname;
        private string _titleBefore;
        private string _titleBehind;
        private AddressObject _address;
        private string _birthNumber;
        private string _birthDate;
        private DocumentObject _document;
        private DocumentObject _document2;
        private string _documentOther;
        private CompanyObject _company;
        private string _email;
        private string _phoneNumber;
        private string _sex;
        private string _language;

        /// <summary>
        /// Sex defaults to "M", so the sex check in Build fails only if SetSex is later called with
        /// null or whitespace.
        /// </summary>
        public PutReqUserDataBuilder()
        {
            _sex = "M";
        }

        public PutReqUserData Build()
        {
            // The order of these checks decides which message a caller sees when several values
            // are missing: name is checked first and language last.
            if (string.IsNullOrWhiteSpace(_name))
            {
                throw new RaReqBadDataEx("Name is required");
            }
            if (string.IsNullOrWhiteSpace(_surname))
            {
                throw new RaReqBadDataEx("Surname is required");
            }
            if (_address == null)
            {
                throw new RaReqBadDataEx("Address is required");
            }
            if (_document == null)
            {
                throw new RaReqBadDataEx("Document is required");
            }
            if (string.IsNullOrWhiteSpace(_sex))
            {
                throw new RaReqBadDataEx("Sex is required");
            }
            if (string.IsNullOrWhiteSpace(_language))
            {
                throw new RaReqBadDataEx("Language is required");
            }
            // No format checks are made on email, phone number, birth number or birth date; they
            // are copied as given.
            return new PutReqUserData
            {
                Address = _address,
                BirthDate = _birthDate,
                BirthNumber = _birthNumber,
                Company = _company,
                Email = _email,
                Document = _document,
                Document2 = _document2,
                DocumentOther = _documentOther,
                Language = _language,
                Name = _name,
                PhoneNumber = _phoneNumber,
                Sex = _sex,
                Surname = _surname,
                TitleBefore = _titleBefore,
                TitleBehind = _titleBehind
            };
        }

        public PutReqUserDataBuilder SetName(string name)
        {
            _name = name;
            return this;
        }

        public PutReqUserDataBuilder SetSurname(string surname)
        {
            _surname = surname;
            return this;
        }

        public PutReqUserDataBuilder SetTitleBefore(string titleBefore)
        {
            _titleBefore = titleBefore;
            return this;
        }

        /// <summary>
        /// Stored in _titleBehind and exposed as TitleBehind in the built object.
        /// </summary>
        public PutReqUserDataBuilder SetTitleAfter(string titleAfter)
        {
            _titleBehind = titleAfter;
            return this;
        }
        public PutReqUserDataBuilder SetAddress(AddressObject address)
        {
            _address = address;
            return this;
        }

        public PutReqUserDataBuilder SetBirthNumber(string birthNumber)
        {
            _birthNumber = birthNumber;
            return this;
        }

        public PutReqUserDataBuilder SetBirthDate(string birthDate)
        {
            _birthDate = birthDate;
            return this;
        }

        /// <summary>
        /// Upper-cases the document type using the current culture's rules, so "passport" becomes
        /// "PASSPORT". A null type stays null because of the null-conditional call, and the number
        /// and country are stored as given.
        /// </summary>
        public PutReqUserDataBuilder SetDocument(string docType, string docValue, string docCountry)
        {
            _document = new DocumentObject
            {
                DocumentNumber = docValue,
                Country = docCountry,
                Type = docType?.ToUpper()
            };
            return this;
        }

        /// <summary>
        /// Uses the same mapping as SetDocument, but for the optional second document that Build
        /// does not require.
        /// </summary>
        public PutReqUserDataBuilder SetDocument2(string docType, string docValue, string docCountry)
        {
            _document2 = new DocumentObject
            {
                DocumentNumber = docValue,
                Country = docCountry,
                Type = docType?.ToUpper()
            };
            return this;
        }

        public PutReqUserDataBuilder SetDocumentOther(string docOther)
        {
            _documentOther = docOther;
            return this;
        }

        public PutReqUserDataBuilder SetCompany(CompanyObject company)
        {
            _company = company;
            return this;
        }

        public PutReqUserDataBuilder SetEmail(string email)
        {
            _email = email;
            return this;
        }

        public PutReqUserDataBuilder SetPhoneNumber(string phoneNumber)
        {
            _phoneNumber = phoneNumber;
            return this;
        }

        /// <summary>
        /// Passing null or whitespace here overrides the "M" default and makes Build throw.
        /// </summary>
        public PutReqUserDataBuilder SetSex(string sex)
        {
            _sex = sex;
            return this;
        }

        public PutReqUserDataBuilder SetLanguage(string language)
        {
            _language = language;
            return this;
        }
    }
}
