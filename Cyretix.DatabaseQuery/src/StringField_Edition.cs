/*
 * Defines the Edition string field on the General Information tab; GetValue turns a null edition
 * into an empty string, so the inherited string queries always receive non-null text.
 */
namespace Cyretix.DatabaseQuery
{
    class StringField_Edition : StringField
    {
        #region Base class overrides

        public override string FieldName
        {
            get { return "Edition"; }
        }

        public override Tabs TabType
        {
            get { return Tabs.GeneralInformation; }
        }
        #endregion

        public StringField_Edition()
            : base()
        {
        }

        protected override string GetValue(Profile profile)
        {
            if (profile.Edition != null)
            {
                return profile.Edition;
            }
            else
            {
                return "";
            }
        }
    }
}
