/*
 * Collects the personal data of a request's user through chained setters and, in Build, checks the
 * required items before copying all fields into a new PutReqUserData. Name, surname, address, the
 * first document and language must be supplied. Sex starts as "M" from the constructor, so it
 * fails only when SetSex clears it. The two document setters wrap their three strings into
 * DocumentObject instances and upper-case the type. Titles, birth data, a second document,
 * company, email and phone are optional and pass through as null when unset.
 */
using System;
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
        /// <summary>
        /// Preset by the constructor, so a caller that never calls SetSex sends "M".
        /// </summary>
        private string _sex;
        private string _language;

        public PutReqUserDataBuilder()
        {
            _sex = "M";
        }

        /// <summary>
        /// Checks run in the order name, surname, address, document, sex, language and stop at the
        /// first failure. Blank strings count as missing just like null, while optional fields are
        /// copied untouched.
        /// </summary>
        public PutReqUserData Build()
        {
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

            var userData = new PutReqUserData()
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
            return userData;
        }

        /// <summary>
        /// Nastaví jméno uživatele - Podpisovatele
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public PutReqUserDataBuilder SetName(string name)
        {
            _name = name;
            return this;
        }

        /// <summary>
        /// Nastaví příjmení uživatele - Podpisovatele
        /// </summary>
        /// <param name="surname"></param>
        /// <returns></returns>
        public PutReqUserDataBuilder SetSurname(string surname)
        {
            _surname = surname;
            return this;
        }

        /// <summary>
        /// Nastaví titul před jménem uživatele - Podpisovatele
        /// </summary>
        /// <param name="titleBefore"></param>
        /// <returns></returns>
        public PutReqUserDataBuilder SetTitleBefore(string titleBefore)
        {
            _titleBefore = titleBefore;
            return this;
        }

        /// <summary>
        /// Nastaví titul za jménem uživatele - Podpisovatele
        /// </summary>
        /// <param name="titleAfter"></param>
        /// <returns></returns>
        public PutReqUserDataBuilder SetTitleAfter(string titleAfter)
        {
            // The parameter is named titleAfter but is stored as _titleBehind, which Build copies
            // to TitleBehind.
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

        /// <summary>
        /// The date is kept as free text; nothing here checks its format.
        /// </summary>
        public PutReqUserDataBuilder SetBirthDate(string birthDate)
        {
            _birthDate = birthDate;
            return this;
        }

        /// <summary>
        /// The document type is upper-cased with the current culture, so "op" becomes "OP". A null
        /// type stays null through the null-conditional call, and the number and country are stored
        /// as given, unchecked.
        /// </summary>
        public PutReqUserDataBuilder SetDocument(string docType, string docValue, string docCountry)
        {
            _document = new DocumentObject()
            {
                DocumentNumber = docValue,
                Country = docCountry,
                Type = docType?.ToUpper()
            };
            return this;
        }

        /// <summary>
        /// Uses the same mapping as SetDocument, but this second document is optional and Build
        /// does not require it.
        /// </summary>
        public PutReqUserDataBuilder SetDocument2(string docType, string docValue, string docCountry)
        {
            _document2 = new DocumentObject()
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

        /// <summary>
        /// Nastaví email uživatele - Podpisovatele
        /// </summary>
        /// <param name="email"></param>
        /// <returns></returns>
        public PutReqUserDataBuilder SetEmail(string email)
        {
            _email = email;
            return this;
        }

        /// <summary>
        /// Nastaví telefon uživatele - Podpisovatele
        /// </summary>
        /// <param name="phoneNumber"></param>
        /// <returns></returns>
        public PutReqUserDataBuilder SetPhoneNumber(string phoneNumber)
        {
            _phoneNumber = phoneNumber;
            return this;
        }

        /// <summary>
        /// Overrides the "M" default; a null or blank value here makes Build throw.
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
