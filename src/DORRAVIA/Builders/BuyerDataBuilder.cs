/*
 * Gathers a buyer's name, surname, address, identification, language, email and firm through
 * chained setters and produces a BuyerDataObject from them. Each setter overwrites its field and
 * returns the same builder, so a later call for the same field wins. Build reads the fields as
 * they stand at that moment, so it can be called again after further setters.
 */
using System;
using RAConnection.DORRAVIA.PutSaleHardware;
using RAConnection.CA.PutReq;

namespace RAConnection.DORRAVIA.Builders
{
    public class BuyerDataBuilder
    {
        private string _name;
        private string _surname;
        private AddressObject _address;
        private string _identification;
        private string _language;
        private string _email;
        private FirmObject _firm;

        /// <summary>
        /// Only Name, Surname and Language are checked, in that order. A null, empty or
        /// whitespace-only value throws ArgumentException, so with both Name and Language missing,
        /// the message reports Name.
        /// </summary>
        public BuyerDataObject Build()
        {
            if (string.IsNullOrWhiteSpace(_name))
            {
                throw new ArgumentException("Name is required");
            }

            if (string.IsNullOrWhiteSpace(_surname))
            {
                throw new ArgumentException("Surname is required");
            }

            if (string.IsNullOrWhiteSpace(_language))
            {
                throw new ArgumentException("Language is required");
            }

            // Address, Identification, Email and Firm are copied without any check. They keep
            // their default values when their setters were never called.
            return new BuyerDataObject
            {
                Name = _name,
                Surname = _surname,
                Address = _address,
                Identification = _identification,
                Language = _language,
                Email = _email,
                Firm = _firm
            };
        }


        public BuyerDataBuilder SetName(string name)
        {
            _name = name;
            return this;
        }

        public BuyerDataBuilder SetSurname(string surname)
        {
            _surname = surname;
            return this;
        }

        public BuyerDataBuilder SetAddress(AddressObject address)
        {
            _address = address;
            return this;
        }

        public BuyerDataBuilder SetIdentification(string identification)
        {
            _identification = identification;
            return this;
        }

        public BuyerDataBuilder SetLanguage(string language)
        {
            _language = language;
            return this;
        }

        public BuyerDataBuilder SetEmail(string email)
        {
            _email = email;
            return this;
        }

        public BuyerDataBuilder SetFirm(FirmObject firm)
        {
            _firm = firm;
            return this;
        }
    }
}
