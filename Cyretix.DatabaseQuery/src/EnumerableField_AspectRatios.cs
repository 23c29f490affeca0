/*
 * Defines the aspect-ratio field on the General Information tab and the predefined queries offered
 * for it: a custom comparison, a numeric range query, a count per value and a missing-data query.
 * The constructor builds each query's parameter list and registers it with a run delegate;
 * RangeQuery is implemented here, while the others run through base-class methods. RangeQuery
 * parses each profile's stored aspect-ratio text as a number, tests it against two chosen bounds
 * joined by And or Or, and collects matches with their parsed values through AddRecord.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Cyretix.DatabaseQuery
{
  class EnumerableField_AspectRatios : EnumerableField
  {
    public override string FieldName
    {
      get 
      {
        return "Aspect Ratio";
      }
    }
    
    public override Tabs TabType
    {
      get 
      { 
        return Tabs.GeneralInformation; 
      }
    }
    
    /// <summary>
    /// Each read creates a new AspectRatios instance, so each of the constructor's three reads of
    /// Values builds its own copy.
    /// </summary>
    public override IDataCollection DataCollection
    {
      get
      {
        return new AspectRatios();
      }
    }

    public EnumerableField_AspectRatios() :
      base()
    {
      QueryParameter param1 = new QueryParameter("Find all profiles where: <fieldName>", typeof(FieldOperator), string.Empty, typeof(FieldOperator), null, false);
      QueryParameter param2 = new QueryParameter(string.Empty, typeof(ComboBox), string.Empty, typeof(string), this.DataCollection.Values, false);

      List<QueryParameter> parameters = new List<QueryParameter>();
      parameters.Add(param1);
      parameters.Add(param2);

      PredefinedQueries.Add(new PredefinedQuery(FieldName, "<custom query>", "Enter your own query down below", parameters, CustomQuery));

      // These names must match the case labels in RangeQuery exactly; an operator matching none of
      // them leaves that comparison false.
      List<string> operators = new List<string>() { "Equals", "Not equal to", "Greater than", "Greater than or equal to", "Less than", "Less than or equal to"};
      // RangeQuery reads RunParameters 0 to 4 as operator, bound, conjunction, operator, bound,
      // the same order these five parameters are added below; the defaults form an inclusive
      // range, greater than or equal to the low bound And less than or equal to the high bound.
      QueryParameter param3 = new QueryParameter("Find all profiles where: <fieldName>", typeof(ComboBox), "Greater than or equal to", typeof(string), operators, false);
      QueryParameter param4 = new QueryParameter(string.Empty, typeof(DropDownCombo), string.Empty, typeof(string), this.DataCollection.Values, false);
      QueryParameter param5 = new QueryParameter(string.Empty, typeof(ComboBox), "And", typeof(string), new List<string>(){"And","Or"}, false);
      QueryParameter param6 = new QueryParameter(string.Empty, typeof(ComboBox), "Less than or equal to", typeof(string), operators, false);
      QueryParameter param7 = new QueryParameter(string.Empty, typeof(DropDownCombo), string.Empty, typeof(string), this.DataCollection.Values, false);

      List<QueryParameter> parameters2 = new List<QueryParameter>();
      parameters2.Add(param3);
      parameters2.Add(param4);
      parameters2.Add(param5);
      parameters2.Add(param6);
      parameters2.Add(param7);

      PredefinedQueries.Add(new PredefinedQuery(FieldName, "Find profiles between a range", "Find profiles between a range of aspect ratios", parameters2, RangeQuery));
      PredefinedQueries.Add(new PredefinedQuery(FieldName, "Count profiles by aspect ratio", "Get a count of profiles broken down by aspect ratio.", null, BreakdownByValue));
      PredefinedQueries.Add(new PredefinedQuery(FieldName, "Profiles missing aspect ratio", "Find all profiles that don't have an aspect ratio.", null, MissingData));
    }

    /// <summary>
    /// Returns the position of the profile's aspect-ratio text within the collection's value list,
    /// not a numeric reading of it.
    /// </summary>
    protected override int GetValue(Profile profile)
    {
      return this.DataCollection.Values.IndexOf(profile.AspectRatio);
    }

    protected override string GetValueFormatted(Profile profile)
    {
      return profile.AspectRatio;
    }

    /// <summary>
    /// Example: with Greater than or equal to 1.5 And Less than or equal to 2.0, a profile stored
    /// as "1.85" parses to 1.85, passes both tests and is added with value "1.85"; with Or, passing
    /// either test is enough.
    /// </summary>
    public QueryResults RangeQuery(ref Profiles profiles, PredefinedQuery query)
    {
      string operator1 = query.RunParameters[0];
      string conjunction = query.RunParameters[2];
      string operator2 = query.RunParameters[3];
      double number1, number2;
      // TryParse leaves 0 on failure, so an empty or unparseable bound compares as 0, and the same
      // holds for each profile's value below.
      double.TryParse(query.RunParameters[1], out number1);
      double.TryParse(query.RunParameters[4], out number2);

      List<string> columns = new List<string>();
      columns.Add(FieldName);
      QueryResults rs = new QueryResults(true, columns, null, null, 0);

      foreach (Profile profile in profiles.FilteredProfiles())
      {
        bool individual1 = false;
        bool individual2 = false;
        double data1;
        double.TryParse(GetValueFormatted(profile), out data1);

        switch (operator1)
        {
          case "Equals":
            individual1 = (data1 == number1);
            break;
          case "Not equal to":
            individual1 = (data1 != number1);
            break;
          case "Greater than":
            individual1 = (data1 > number1);
            break;
          case "Greater than or equal to":
            individual1 = (data1 >= number1);
            break;
          case "Less than":
            individual1 = (data1 < number1);
            break;
          case "Less than or equal to":
            individual1 = (data1 <= number1);
            break;
        }

        switch (operator2)
        {
          case "Equals":
            individual2 = (data1 == number2);
            break;
          case "Not equal to":
            individual2 = (data1 != number2);
            break;
          case "Greater than":
            individual2 = (data1 > number2);
            break;
          case "Greater than or equal to":
            individual2 = (data1 >= number2);
            break;
          case "Less than":
            individual2 = (data1 < number2);
            break;
          case "Less than or equal to":
            individual2 = (data1 <= number2);
            break;
        }

        // Any conjunction other than exactly "And" is treated as Or.
        if (conjunction.Equals("And"))
        {
          if (individual1 && individual2)
          {
            // The recorded value is the parsed number's ToString, not the raw stored text.
            AddRecord(rs, profile, data1.ToString());
          }
        }
        else
        {
          if (individual1 || individual2)
          {
            AddRecord(rs, profile, data1.ToString());
          }
        }
      }

      return rs;
    }

    /// <summary>
    /// Adds the profile and its one-cell row together so Profiles and FieldValues stay
    /// index-aligned.
    /// </summary>
    private void AddRecord(QueryResults results, Profile profile, string value1)
    {
      results.Profiles.Add(profile);
      List<string> data = new List<string>();
      data.Add(value1);
      results.FieldValues.Add(data);
    }
  }
}
