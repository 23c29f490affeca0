/*
 * Feeds a profile's SRP into MoneyField's queries on the General Information tab. Because
 * FieldName is "SRP", the base constructor uses "SRP" in its missing-data labels and adds no
 * purchase-price columns.
 */
namespace Cyretix.DatabaseQuery
{
    internal class MoneyField_SRP : MoneyField
    {
        public override string FieldName
        {
            get
            {
                return "SRP";
            }
        }

        public override Tabs TabType
        {
            get
            {
                return Tabs.GeneralInformation;
            }
        }

        public MoneyField_SRP()
            : base()
        {
        }

        protected override double GetValue(Profile profile)
        {
            // Divides the stored integer by 10000 to match typed amounts: 249900 gives 24.99.
            return profile.SRPValue / 10000.0;
        }
        protected override string GetValueFormatted(Profile profile)
        {
            return profile.SRPFormatted;
        }

        protected override int GetCurrency(Profile profile)
        {
            return profile.SRPCurrency;
        }
    }
}
