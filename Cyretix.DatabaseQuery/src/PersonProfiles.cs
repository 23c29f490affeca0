/*
 * Holds one person's credit in one profile as a set of parallel lists. The constructor starts each
 * list with one entry, so index i across PersonIndex, Part, CreditedAs, Voice, Uncredited,
 * CreditType, CreditSubtype and Divider describes one credit. Instances are ordered by the linked
 * profile's production year, so a person's credits can be sorted by year with List.Sort.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Cyretix.DatabaseQuery
{
    [ComVisible(false)]
    public class PersonProfiles : IComparable
    {
        /// <summary>
        /// The eight lists are matched by index. Code that appends to one of them must append to
        /// all the others, or a lookup by index will pair values from different credits.
        /// </summary>
        private List<int> _personIndex = new List<int>();
        private List<string> _part = new List<string>();
        private List<string> _creditedAs = new List<string>();
        private List<bool> _voice = new List<bool>();
        private List<bool> _uncredited = new List<bool>();
        private List<int> _creditType = new List<int>();
        private List<int> _creditSubtype = new List<int>();
        private List<string> _divider = new List<string>();

        public List<int> PersonIndex
        {
            get { return _personIndex; }
            set { _personIndex = value; }
        }

        public Profile Profile { get; set; }

        public List<string> Part
        {
            get { return _part; }
            set { _part = value; }
        }

        public List<string> CreditedAs
        {
            get { return _creditedAs; }
            set { _creditedAs = value; }
        }

        public List<bool> Voice
        {
            get { return _voice; }
            set { _voice = value; }
        }

        public List<bool> Uncredited
        {
            get { return _uncredited; }
            set { _uncredited = value; }
        }

        public List<int> CreditType
        {
            get { return _creditType; }
            set { _creditType = value; }
        }

        public List<int> CreditSubtype
        {
            get { return _creditSubtype; }
            set { _creditSubtype = value; }
        }

        public List<string> Divider
        {
            get { return _divider; }
            set { _divider = value; }
        }

        public PersonProfiles(Profile profile, int personIndex, string part, string creditedAs, bool voice, bool uncredited,
            int creditType, int creditSubtype, string divider)
        {
            Profile = profile;
            _personIndex.Add(personIndex);
            _part.Add(part);
            _creditedAs.Add(creditedAs);
            _voice.Add(voice);
            _uncredited.Add(uncredited);
            _creditType.Add(creditType);
            _creditSubtype.Add(creditSubtype);
            _divider.Add(divider);
        }

        /// <summary>
        /// Orders ascending by Profile.ProductionYear and by nothing else. Comparing a 1999 credit
        /// with a 2005 one returns -1, and two credits from the same year compare as 0 whatever
        /// their titles. obj must be a PersonProfiles with a non-null Profile, because the cast
        /// throws InvalidCastException for any other type.
        /// </summary>
        public int CompareTo(object obj)
        {
            PersonProfiles pp = (PersonProfiles)obj;
            if (Profile.ProductionYear > pp.Profile.ProductionYear)
            {
                return 1;
            }
            if (Profile.ProductionYear == pp.Profile.ProductionYear)
            {
                return 0;
            }
            return -1;
        }
    }
}
