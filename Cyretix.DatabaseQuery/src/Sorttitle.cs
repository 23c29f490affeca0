/*
 * Two sort-title field variants that inherit everything from StringField_SortTitle and differ only
 * in the tab they report: Personal Information or General Information.
 */
namespace Cyretix.DatabaseQuery
{
  class StringField_SortTitle_PersonalInformation : StringField_SortTitle
  {
    public override Tabs TabType
    {
      get
      {
        return Tabs.PersonalInformation;
      }
    }
    
    public StringField_SortTitle_PersonalInformation() :
      base()
    {}
  }

  class StringField_SortTitle_GeneralInformation : StringField_SortTitle
  {
    public override Tabs TabType
    {
      get
      {
        return Tabs.GeneralInformation;
      }
    }
    
    public StringField_SortTitle_GeneralInformation() :
      base()
    {}
  }
}
