/*
 * Exposes each profile's RatingDetails text as a string field on the General Information tab,
 * adding no predefined queries of its own.
 */
namespace Cyretix.DatabaseQuery
{
  class StringField_RatingDetails : StringField
  {
    public override string FieldName
    {
      get
      {
        return "Rating Details";
      }
    }

    public override Tabs TabType
    {
      get
      {
        return Tabs.GeneralInformation;
      }
    }
    
    public StringField_RatingDetails() :
      base()
    {}

    protected override string GetValue(Profile profile)
    {
      return profile.RatingDetails;
    }
  }
}
