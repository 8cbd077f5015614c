/*
 * Holds a person's name, surname, photo bytes, address, birth number, birth date, sex, identity
 * document and title as settable properties.
 */
using System;
using System.Xml.Serialization;

namespace RAConnection.DORRAVIA.EPaper
{
    public class EPaperData
    {
        /// <summary>
        /// Leaves every property at its default, so code in this assembly can create an empty
        /// instance and fill it afterwards.
        /// </summary>
        internal EPaperData()
        {
        }

        /// <summary>
        /// Copies each argument into the matching property. The birthData argument goes to
        /// BirthDate, and the photo array is stored as the same reference.
        /// </summary>
        public EPaperData(string name, string surname, byte[] photo, string address, string birthNumber,
            DateTime birthData, Sex sex, IdentityDocument document, string title)
        {
            Name = name;
            Surname = surname;
            Photo = photo;
            Address = address;
            BirthNumber = birthNumber;
            BirthDate = birthData;
            Sex = sex;
            Document = document;
            Title = title;
        }

        public string Name { get; set; }
        public string Surname { get; set; }
        public byte[] Photo { get; set; }
        public string Address { get; set; }
        public string BirthNumber { get; set; }
        public DateTime BirthDate { get; set; }
        public Sex Sex { get; set; }
        public IdentityDocument Document { get; set; }
        public string Title { get; set; }
    }
}
