/*
 * Holds one person's name, birth year and credit details as read for a single profile, and builds
 * display strings from them. Two application settings, read on every call, control the layout.
 * LastNameFirst switches between "Last, First Middle" and "First Middle Last" order.
 * ColorCodeNames switches to a tagged form with [first], [middle], [last] and [birthyear] markers.
 * Profiles looks people up by NameBirthyearColored, so that key depends on the settings in force
 * at lookup time.
 */
using System;
using System.Runtime.InteropServices;

namespace Cyretix.DatabaseQuery
{
    [ComVisible(false)]
    public class ProfilePeople
    {
        private string _firstName;
        private string _middleName;
        private string _lastName;

        public PersonType PersonType { get; set; }

        public string FirstName
        {
            // Names are trimmed in the constructor and again here, because the setter stores
            // values untrimmed. A null name makes this getter throw NullReferenceException.
            get { return _firstName.Trim(); }
            set { _firstName = value; }
        }

        public string MiddleName
        {
            get { return _middleName.Trim(); }
            set { _middleName = value; }
        }

        public string LastName
        {
            get { return _lastName.Trim(); }
            set { _lastName = value; }
        }

        public string NameBirthyear
        {
            get
            {
                // Each part carries its trailing separator only when it is present, so empty parts
                // leave no double spaces. For example, Jane with an empty middle name, Doe and
                // 1950 gives "Doe, Jane (1950)" with LastNameFirst and "Jane Doe (1950)" without
                // it. A birth year of 0 or less is left out.
                string firstName = string.IsNullOrEmpty(FirstName) ? string.Empty : FirstName + " ";
                string middleName = string.IsNullOrEmpty(MiddleName) ? string.Empty : MiddleName + " ";
                string lastName = string.IsNullOrEmpty(LastName) ? string.Empty :
                    LastName + (Properties.Settings.Default.LastNameFirst ? ", " : " ");
                string birthYear = BirthYear > 0 ? "(" + BirthYear + ")" : string.Empty;

                return Properties.Settings.Default.LastNameFirst ?
                    (lastName + firstName + middleName + birthYear).Trim() :
                    (firstName + middleName + lastName + birthYear).Trim();
            }
        }

        public string NameBirthyearColored
        {
            get
            {
                if (Properties.Settings.Default.ColorCodeNames)
                {
                    // Empty parts still emit their marker, for example
                    // "[first]Jane[middle][last]Doe[birthyear](1950)". A BirthYear of exactly 0
                    // leaves the year text empty.
                    return "[first]" + FirstName + "[middle]" + MiddleName + "[last]" + LastName + "[birthyear]" +
                        (BirthYear == 0 ? string.Empty : "(" + BirthYear + ")");
                }
                return NameBirthyear;
            }
        }

        public string NameColored
        {
            get
            {
                if (Properties.Settings.Default.ColorCodeNames)
                {
                    return "[first]" + FirstName + "[middle]" + MiddleName + "[last]" + LastName;
                }
                // With color coding off this falls back to NameBirthyear, so the plain form still
                // includes the birth year.
                return NameBirthyear;
            }
        }

        public int BirthYear { get; set; }
        public string Part { get; set; }
        public string CreditedAs { get; set; }
        public bool Voice { get; set; }
        public bool Uncredited { get; set; }
        public int CreditType { get; set; }
        public int CreditSubtype { get; set; }
        public string Divider { get; set; }

        public ProfilePeople(PersonType personType, string firstName, string middleName, string lastName,
            int birthYear, string part, string creditedAs, bool voice, bool uncredited, int creditType, int creditSubtype, string divider)
        {
            PersonType = personType;
            // Trim here requires non-null first, middle and last names; passing null throws
            // NullReferenceException.
            _firstName = firstName.Trim();
            _middleName = middleName.Trim();
            _lastName = lastName.Trim();
            BirthYear = birthYear;
            Part = part;
            CreditedAs = creditedAs;
            Voice = voice;
            Uncredited = uncredited;
            CreditType = creditType;
            CreditSubtype = creditSubtype;
            Divider = divider;
        }

        public override string ToString()
        {
            return NameBirthyear;
        }
    }
}
