/*
 * Defines the Running Time integer field on the General Information tab; with no queries of its
 * own, it offers only the inherited custom query.
 */
namespace Cyretix.DatabaseQuery
{
    class IntField_Runtime : IntField
    {
        #region Base class overrides

        public override string FieldName
        {
            get { return "Running Time"; }
        }

        public override Tabs TabType
        {
            get { return Tabs.GeneralInformation; }
        }

        protected override int GetValue(Profile profile)
        {
            return profile.RunningTime;
        }
        #endregion
    }
}
