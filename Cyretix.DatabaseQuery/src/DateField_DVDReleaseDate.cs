/*
 * Plugs a profile's DVD release date into DateField by returning it from GetValue, and lists the
 * field as "DVD Release Date" on the General Information tab.
 */
using System;

namespace Cyretix.DatabaseQuery
{
    internal class DateField_DVDReleaseDate : DateField
    {
        public override string FieldName
        {
            get
            {
                return "DVD Release Date";
            }
        }

        public override Tabs TabType
        {
            get
            {
                return Tabs.GeneralInformation;
            }
        }

        public DateField_DVDReleaseDate()
            : base()
        {
        }

        protected override DateTime GetValue(Profile profile)
        {
            return profile.DVDReleaseDate;
        }
    }
}
