/*
 * Builds the query catalogue for a cast or crew person field and runs those queries over a
 * collection. The constructor registers eight predefined queries, each a parameter list bound to
 * one of the run methods below, plus two match operators for the custom query. Each run method
 * reads its inputs by position from the query's RunParameters. Most scan the cast or crew
 * dictionary chosen by TabType and ignore profiles that Profiles.SkipProfile rejects, then fill a
 * QueryResults with parallel rows of values, colored names and link parameters or profiles. Three
 * ranking queries share a bounded bucket list of TopPeople, and several result sets link each row
 * to ListPerson by passing it the name, the tab type and "true".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Cyretix.DatabaseQuery
{
  /// <summary>
  /// Base for the cast and crew variants of the person field; derived classes supply FieldName and
  /// TabType, and TabType decides which parameters the constructor builds and which person
  /// dictionary each query scans.
  /// </summary>
  abstract class PersonField_CastCrew : Field
  {
    public abstract override String FieldName
    {
      get;
    }

    public abstract override Tabs TabType
    {
      get;
    }

    /// <summary>
    /// Registers the predefined queries in the order they are written; TabType is already read
    /// here, so the derived override must return its value without relying on anything the derived
    /// constructor body sets, since that body runs after this one.
    /// </summary>
    public PersonField_CastCrew()
      : base()
    {
      // Choices for the crew credit filter of Top X People: "Any" counts every credit, while any
      // other entry is compared in TopX against both the credit type name and the credit subtype
      // name, so a broad category and a specific job can both be chosen.
      List<String> valueCrewList = new List<String>
      {
        "Any",
        "Director",
        "Writing",
        "Original Material By",
        "Screenwriter",
        "Writer",
        "Original Characters By",
        "Production",
        "Producer",
        "Executive Producer",
        "Cinematography",
        "Director of Photography",
        "Cinematographer",
        "Film Editor",
        "Music",
        "Composer",
        "Song Writer",
        "Sound",
        "Sound",
        "Sound Designer",
        "Supervising Sound Editor",
        "Sound Editor",
        "Sound Re-Recording Mixer",
        "Production Sound Mixer",
        "Art",
        "Production Designer",
        "Art Director"
      };

      // Custom query
      QueryParameter paramQuery1 = new QueryParameter("Find all profiles where: ", typeof(ComboBox),
        "Full Name", typeof(String), new List<String> { "Full Name", "First Name", "Middle Name", "Last Name" }, false);
      QueryParameter paramQuery2 = new QueryParameter(String.Empty, typeof(FieldOperator), "Contains", typeof(FieldOperator), null, false);
      QueryParameter paramQuery3 = new QueryParameter(String.Empty, typeof(TextBox), String.Empty, typeof(String), null, false);
      QueryParameter paramQuery4 = new QueryParameter("Ignore Case", typeof(CheckBox), "true", typeof(Boolean), null, false);

      // The delegate receives the collection and this query, and the run method reads the entered
      // values back from RunParameters by position, so the parameter order here fixes the indexes
      // used in CustomQuery.
      PredefinedQueries.Add(new PredefinedQuery
        (
          FieldName,
          "<custom query>",
          "Enter your own query down below",
          new List<QueryParameter> { paramQuery1, paramQuery2, paramQuery3, paramQuery4 },
          new RunQueryDelegate(CustomQuery)
        )
      );
      // CustomQuery switches on op.Symbol with the values "Contains" and "Regex", and finds the
      // operator from the description given in run parameter 1.
      Operators.Add(new FieldOperator("Contains", "Contains"));
      Operators.Add(new FieldOperator("Regex", "Regular Expression"));

      // Top x people
      QueryParameter paramTopX1 = new QueryParameter("Return top: ", typeof(TextBox), "10", typeof(int), null, false);
      QueryParameter paramTopX2 = null;
      QueryParameter paramTopX3 = null;

      // Crew gets a single credit-type combo box, while cast gets two check boxes for voice and
      // uncredited roles, so the Top X list ends up with three parameters for crew and four for
      // cast, which TopX reads back by position.
      if (this.TabType == Tabs.Crew)
      {
        paramTopX2 = new QueryParameter(String.Empty, typeof(ComboBox),
          "Any", typeof(String), valueCrewList, false);
      }
      else
      {
        paramTopX2 = new QueryParameter("Ignore Voice", typeof(CheckBox), "false", typeof(Boolean), null, false);
        paramTopX3 = new QueryParameter("Ignore Uncredited", typeof(CheckBox), "false", typeof(Boolean), null, false);
      }
      QueryParameter paramTopX4 = new QueryParameter("Count once per profile", typeof(CheckBox), "true", typeof(Boolean), null, false);

      List<QueryParameter> queryParamsTopX = new List<QueryParameter>();

      queryParamsTopX.Add(paramTopX1);
      if (this.TabType == Tabs.Crew)
      {
        queryParamsTopX.Add(paramTopX2);
      }
      else
      {
        queryParamsTopX.Add(paramTopX2);
        queryParamsTopX.Add(paramTopX3);
      }
      queryParamsTopX.Add(paramTopX4);
      PredefinedQueries.Add(new PredefinedQuery
        (
          FieldName,
          "Top X People",
          "Find the more prolific people in your collection.",
          queryParamsTopX,
          new RunQueryDelegate(TopX)
        )
      );

      // Person search
      QueryParameter paramQueryPerson1 = new QueryParameter("Person: ", typeof(PersonInput), String.Empty, typeof(String), null, false);
      // Defaults to the tab's own person type; the value is a PersonType name that ListPerson
      // parses after removing spaces.
      QueryParameter paramQueryPerson2 = new QueryParameter("Person Type: ", typeof(PersonType),
        (this.TabType == Tabs.Cast ? PersonType.Cast.ToString() : PersonType.Crew.ToString()), typeof(String), null, false);
      QueryParameter paramQueryPerson3 = new QueryParameter("Collapse Roles", typeof(CheckBox), "true", typeof(Boolean), null, false);

      List<QueryParameter> queryParamsPerson = new List<QueryParameter>();

      queryParamsPerson.Add(paramQueryPerson1);
      queryParamsPerson.Add(paramQueryPerson2);
      queryParamsPerson.Add(paramQueryPerson3);
      PredefinedQueries.Add(new PredefinedQuery
        (
          FieldName,
          "Person search",
          "List all profiles for a specific person.",
          queryParamsPerson,
          new RunQueryDelegate(ListPerson)
        )
      );

      // Multiple person search
      QueryParameter paramQueryMultiPerson1 = new QueryParameter("Person Type: ", typeof(PersonType),
        (this.TabType == Tabs.Cast ? PersonType.Cast.ToString() : PersonType.Crew.ToString()), typeof(String), null, false);
      // Person type comes first here, unlike Person search, so ListMultiplePeople reads it from
      // run parameter 0 and the five names from parameters 1 to 5.
      QueryParameter paramQueryMultiPerson2 = new QueryParameter("Person 1: ", typeof(PersonInput), String.Empty, typeof(String), null, true);
      QueryParameter paramQueryMultiPerson3 = new QueryParameter("Person 2: ", typeof(PersonInput), String.Empty, typeof(String), null, true);
      // Only the first name slot is left without CanBeEmpty; the search uses names up to the first
      // empty slot, so with slots 1 and 3 filled and slot 2 empty, only person 1 is searched.
      paramQueryMultiPerson3.CanBeEmpty = true;
      QueryParameter paramQueryMultiPerson4 = new QueryParameter("Person 3: ", typeof(PersonInput), String.Empty, typeof(String), null, true);
      paramQueryMultiPerson4.CanBeEmpty = true;
      QueryParameter paramQueryMultiPerson5 = new QueryParameter("Person 4: ", typeof(PersonInput), String.Empty, typeof(String), null, true);
      paramQueryMultiPerson5.CanBeEmpty = true;
      QueryParameter paramQueryMultiPerson6 = new QueryParameter("Person 5: ", typeof(PersonInput), String.Empty, typeof(String), null, true);
      paramQueryMultiPerson6.CanBeEmpty = true;

      List<QueryParameter> queryParamsMultiPerson = new List<QueryParameter>();

      queryParamsMultiPerson.Add(paramQueryMultiPerson1);
      queryParamsMultiPerson.Add(paramQueryMultiPerson2);
      queryParamsMultiPerson.Add(paramQueryMultiPerson3);
      queryParamsMultiPerson.Add(paramQueryMultiPerson4);
      queryParamsMultiPerson.Add(paramQueryMultiPerson5);
      queryParamsMultiPerson.Add(paramQueryMultiPerson6);
      PredefinedQueries.Add(new PredefinedQuery
        (
          FieldName,
          "Multiple person search",
          "List all profiles for multiple people.",
          queryParamsMultiPerson,
          new RunQueryDelegate(ListMultiplePeople)
        )
      );

      // Longest working
      QueryParameter paramQueryLongestWorking = new QueryParameter("Return top: ", typeof(TextBox), "10", typeof(int), null, false);
      List<QueryParameter> queryParamsLongestWorking = new List<QueryParameter>();

      queryParamsLongestWorking.Add(paramQueryLongestWorking);
      PredefinedQueries.Add(new PredefinedQuery
        (
          FieldName,
          "Longest working",
          "List the longest working people in your collection.",
          queryParamsLongestWorking,
          new RunQueryDelegate(LongestWorking)
        )
      );

      // Largest gap between roles
      QueryParameter paramQueryGap = new QueryParameter("Return top: ", typeof(TextBox), "10", typeof(int), null, false);
      List<QueryParameter> queryParamsGap = new List<QueryParameter>();

      queryParamsGap.Add(paramQueryGap);
      PredefinedQueries.Add(new PredefinedQuery
        (
          FieldName,
          "Largest gap between roles",
          "List the people with the largest gaps in production years. Really high numbers are a good indication that it may be two different people.",
          queryParamsGap,
          new RunQueryDelegate(LargestGap)
        )
      );

      // Find missing names
      QueryParameter paramQueryMissingNames1 = new QueryParameter("Look for missing:", typeof(ComboBox),
        "First or last name", typeof(String), new List<String> { "First or last name", "First name", "Last name" }, false);
      // The option strings are compared literally in FindMissingNames, so renaming a label here
      // requires the same change in those comparisons.
      QueryParameter paramQueryMissingNames2 = new QueryParameter("Ignore single first names", typeof(CheckBox), "true", typeof(Boolean), null, false);
      List<QueryParameter> queryParamsMissingNames = new List<QueryParameter>();

      queryParamsMissingNames.Add(paramQueryMissingNames1);
      queryParamsMissingNames.Add(paramQueryMissingNames2);
      PredefinedQueries.Add(new PredefinedQuery
        (
          FieldName,
          "Find missing names",
          "Find all people missing either a first or last name.",
          queryParamsMissingNames,
          new RunQueryDelegate(FindMissingNames)
        )
      );

      // Find invalid names
      QueryParameter paramQueryBadNames = new QueryParameter("Eliminate title, prefix & suffix", typeof(CheckBox), "true", typeof(Boolean), null, false);
      List<QueryParameter> queryParamsBadNames = new List<QueryParameter>();

      queryParamsBadNames.Add(paramQueryBadNames);
      PredefinedQueries.Add(new PredefinedQuery
        (
          FieldName,
          "Find potential bad names",
          "Find all people that have a spaces in their first or last name or other suspicious characters.  This may indicate that they have middle name in the wrong field.",
          queryParamsBadNames,
          new RunQueryDelegate(FindBadNames)
        )
      );
    }

    /// <summary>
    /// Returns null when the regex operator is chosen and IsValidPattern rejects the search text;
    /// otherwise it adds one AddData row for each person who has at least one profile not skipped
    /// and whose chosen name part matches.
    /// </summary>
    public QueryResults CustomQuery(ref Profiles profiles, PredefinedQuery query)
    {
      String field = query.RunParameters[0];
      FieldOperator op = FindOperatorByDescription(query.RunParameters[1]);
      String searchvalue = query.RunParameters[2];
      Boolean ignoreCase;

      // A missing fourth run parameter falls back to a case-insensitive search.
      if (query.RunParameters.Count > 3)
        ignoreCase = Boolean.Parse(query.RunParameters[3]);
      else
        ignoreCase = true;
      // An invalid pattern returns null before any person is scanned.
      if (op.Symbol == "Regex" && !IsValidPattern(searchvalue))
        return null;

      List<String> queryHeaders = new List<String>();
      queryHeaders.Add("Name");
      queryHeaders.Add("First");
      queryHeaders.Add("Middle");
      queryHeaders.Add("Last");

      QueryResults results = new QueryResults(false, queryHeaders, null, null, 0);
      SortedDictionary<String, Person> people;

      // The Cast tab scans profiles.Cast, and any other tab scans profiles.Crew.
      if (this.TabType == Tabs.Cast)
        people = profiles.Cast;
      else
        people = profiles.Crew;

      foreach (KeyValuePair<String, Person> pair in people)
      {
        // A person is kept only if at least one of their profiles passes SkipProfile; someone with
        // no profiles at all stays skipped.
        Boolean skip = true;
        Person person = pair.Value;

        foreach (PersonProfiles personprofile in person.PersonProfiles)
        {
          if (profiles.SkipProfile(personprofile.Profile) == false)
          {
            skip = false;
            break;
          }
        }

        if (!skip)
        {
          String fieldvalue;
          // Any field choice other than the first three falls through to the last name.
          if (field == "Full Name")
            fieldvalue = person.Name;
          else if (field == "First Name")
            fieldvalue = person.FirstName;
          else if (field == "Middle Name")
            fieldvalue = person.MiddleName;
          else
            fieldvalue = person.LastName;

          // A symbol matching neither case adds no row.
          switch (op.Symbol)
          {
            case "Contains":
              if (ignoreCase)
              {
                // Both sides are upper-cased before the test, so "smi" matches "Smith" when
                // ignoreCase is true.
                if (fieldvalue.ToUpper().Contains(searchvalue.ToUpper()))
                  AddData(results, person);
              }
              else
              {
                if (fieldvalue.Contains(searchvalue))
                  AddData(results, person);
              }
              break;
            case "Regex":
              if (ignoreCase)
              {
                // The search text is used as a .NET regular expression pattern, checked to parse
                // before the search.
                if (Regex.IsMatch(fieldvalue, searchvalue, RegexOptions.IgnoreCase))
                  AddData(results, person);
              }
              else
              {
                if (Regex.IsMatch(fieldvalue, searchvalue))
                  AddData(results, person);
              }
              break;
          }
        }
      }

      return results;
    }

    /// <summary>
    /// Adds a row of the name with birth year plus the three name parts, and a one-element
    /// colored-name list kept parallel to FieldValues; no link parameters are added, and
    /// CustomQuery passes null where the linking queries pass
    /// FindPredefinedQueryByRunQuery(ListPerson).
    /// </summary>
    private void AddData(QueryResults results, Person person)
    {
      List<String> fieldValue = new List<String>();
      List<String> coloredValue = new List<String>();

      fieldValue.Add(person.NameBirthyear);
      fieldValue.Add(person.FirstName);
      fieldValue.Add(person.MiddleName);
      fieldValue.Add(person.LastName);
      coloredValue.Add(person.NameBirthyearColored);

      results.FieldValues.Add(fieldValue);
      results.ColoredNames.Add(coloredValue);
    }

    /// <summary>
    /// One rank in the top-x lists: a score, which is a profile or credit count in TopX and a
    /// number of years in the year-based rankings, and every person who reached exactly that score,
    /// in the order they were found.
    /// </summary>
    public class TopPeople
    {
      private int _profileCount;
      private List<Person> _people = new List<Person>();

      public int ProfileCount
      {
        get { return _profileCount; }
        set { _profileCount = value; }
      }

      public List<Person> People
      {
        get { return _people; }
        set { _people = value; }
      }

      public TopPeople(Person person, int count)
      {
        _profileCount = count;
        _people.Add(person);
      }
    }

    /// <summary>
    /// Ranks people by how many non-skipped profiles or credits they have and returns at most x
    /// distinct counts, each with every tied person; only people with a count above 1 and a
    /// non-blank name are ranked.
    /// </summary>
    public QueryResults TopX(ref Profiles profiles, PredefinedQuery query)
    {
      int x = Int32.Parse(query.RunParameters[0]);
      String creditType = String.Empty;
      Boolean ignoreVoice;
      Boolean ignoreUncredited;
      Boolean countOncePerProfile;

      // Run parameters follow the constructor's per-tab layout: for crew they are x, credit type
      // and count once; for cast they are x, ignore voice, ignore uncredited and count once.
      if (this.TabType == Tabs.Crew)
      {
        creditType = query.RunParameters[1];
        countOncePerProfile = Boolean.Parse(query.RunParameters[2]);
        ignoreVoice = false;
        ignoreUncredited = false;
      }
      else
      {
        ignoreVoice = Boolean.Parse(query.RunParameters[1]);
        ignoreUncredited = Boolean.Parse(query.RunParameters[2]);
        countOncePerProfile = Boolean.Parse(query.RunParameters[3]);
      }

      // There are x slots, all null at first, kept sorted by descending count with the nulls at
      // the end; x must be at least 1, because slot x - 1 is read below.
      List<TopPeople> arrayPeople = new List<TopPeople>(x);
      for (int nr = 0; nr < x; nr++)
        arrayPeople.Add(null);

      List<String> queryHeaders = new List<String>();
      queryHeaders.Add("Number of Profiles");
      queryHeaders.Add("Name");

      QueryResults results = new QueryResults(false, queryHeaders,
        FindPredefinedQueryByRunQuery(ListPerson), null, 1);
      results.Sort = false;
      SortedDictionary<String, Person> people;

      if (this.TabType == Tabs.Cast)
        people = profiles.Cast;
      else
        people = profiles.Crew;

      foreach (KeyValuePair<String, Person> pair in people)
      {
        Person person = pair.Value;
        int numberProfiles = 0;

        foreach (PersonProfiles personprofile in person.PersonProfiles)
        {
          if (profiles.SkipProfile(personprofile.Profile) == false)
          {
            // Cast credits, or crew with "Any", count every credit index of the profile except
            // voice or uncredited ones when those options are set; with count once per profile,
            // the first counted credit ends the loop, so a profile adds at most 1.
            if (this.TabType == Tabs.Cast || creditType == "Any")
            {
              for (int creditnr = 0; creditnr < personprofile.PersonIndex.Count; creditnr++)
              {
                Boolean skipCredit = false;

                if ((ignoreVoice && personprofile.Voice[creditnr])
                  || (ignoreUncredited && personprofile.Uncredited[creditnr]))
                  skipCredit = true;
                
                if (!skipCredit)
                {
                  numberProfiles++;

                  if (countOncePerProfile)
                    break;
                }
              }
            }
            else
            {
              // Crew with a chosen credit type counts only credits whose type name or subtype name
              // equals the choice; the voice and uncredited options play no part here.
              for (int creditnr = 0; creditnr < personprofile.PersonIndex.Count; creditnr++)
              {
                if (Person.GetCreditType(personprofile.CreditType[creditnr]) == creditType
                  || Person.GetCreditSubtype(personprofile.CreditType[creditnr], personprofile.CreditSubtype[creditnr]) == creditType)
                {
                  numberProfiles++;

                  if (countOncePerProfile)
                    break;
                }
              }
            }
          }
        }

        // The count must exceed 1, so people with a single counted credit or profile never appear.
        if (numberProfiles > 1)
        {
          // Quick rejection: when the last slot is filled and holds a higher count, the person
          // cannot enter the list.
          if (arrayPeople[x - 1] == null || numberProfiles >= arrayPeople[x - 1].ProfileCount)
          {
            if (person.NameBirthyear.Trim() != String.Empty)
            {
              // Walks the slots from the highest: an equal count joins that bucket, while a higher
              // count or a null slot inserts a new bucket there after dropping the last slot, so
              // the list keeps exactly x entries. Example with x = 3 and counts [5, 3, null]: a 4
              // drops the null and gives [5, 4, 3], a later 3 joins the 3 bucket, and a 2 fails
              // the check above.
              for (int nr = 0; nr < x; nr++)
              {
                if (arrayPeople[nr] != null && numberProfiles == arrayPeople[nr].ProfileCount)
                {
                  arrayPeople[nr].People.Add(person);
                  break;
                }
                else if (arrayPeople[nr] == null || numberProfiles > arrayPeople[nr].ProfileCount)
                {
                  arrayPeople.RemoveAt(x - 1);
                  arrayPeople.Insert(nr, new TopPeople(person, numberProfiles));
                  break;
                }
              }
            }
          }
        }
      }

      // Ties can make the number of rows exceed x, since x limits distinct counts, not people;
      // Sort was turned off so this descending order is kept.
      foreach (TopPeople tpeople in arrayPeople)
      {
        if (tpeople != null)
        {
          foreach (Person person in tpeople.People)
          {
            List<String> fieldValue = new List<String>();
            List<String> linkParameters = new List<String>();
            List<String> coloredValue = new List<String>();

            // Only the first person of a bucket shows the count; the others leave that cell empty,
            // so tied people read as one group.
            if (tpeople.People.IndexOf(person) == 0)
              fieldValue.Add(tpeople.ProfileCount.ToString());
            else
              fieldValue.Add(String.Empty);

            fieldValue.Add(person.NameBirthyear);

            // The link values are the three run parameters of ListPerson: the name, the tab type
            // as text (which parses as the PersonType Cast or Crew), and "true" for collapsing
            // roles.
            linkParameters.Add(person.NameBirthyear);
            linkParameters.Add(this.TabType.ToString());
            linkParameters.Add("true");
            coloredValue.Add(person.NameBirthyearColored);

            results.FieldValues.Add(fieldValue);
            results.LinkParameters.Add(linkParameters);
            results.ColoredNames.Add(coloredValue);
          }
        }
      }

      return results;
    }

    /// <summary>
    /// Lists the credits of the person whose name with birth year equals run parameter 0, ignoring
    /// case, searching cast, crew or both according to parameter 1. There is one row per credit, or
    /// one per profile when roles are collapsed. FieldValues, ColoredNames and Profiles get one
    /// entry per row, so they stay parallel.
    /// </summary>
    public QueryResults ListPerson(ref Profiles profiles, PredefinedQuery query)
    {
      Boolean combinerow = true;
      String value = query.RunParameters[0].Trim();
      // Spaces are removed before a case-insensitive parse, so a label such as "Cast and Crew"
      // parses as CastandCrew.
      PersonType personType = (PersonType)Enum.Parse(typeof(PersonType), query.RunParameters[1].Replace(" ", ""), true);
      combinerow = Boolean.Parse(query.RunParameters[2]);

      List<String> queryHeaders = new List<String>();
      queryHeaders.Add("Name");
      queryHeaders.Add("Role");
      queryHeaders.Add("Divider");

      QueryResults results = new QueryResults(true, queryHeaders, null, null, 0);

      if (personType == PersonType.CastandCrew || personType == PersonType.Cast)
      {
        foreach (KeyValuePair<String, Person> pair in profiles.Cast)
        {
          // The whole dictionary is scanned and each entry's NameBirthyear is compared; the
          // dictionary key is not used for the lookup.
          if (pair.Value.NameBirthyear.ToLower() == value.ToLower())
          {
            foreach (PersonProfiles personprofile in pair.Value.PersonProfiles)
            {
              if (profiles.SkipProfile(personprofile.Profile) == false)
              {
                // Part, Uncredited, Voice and Divider are read with the same index, so they act as
                // parallel per-credit lists.
                for (int partnr = 0; partnr < personprofile.Part.Count; partnr++)
                {
                  Boolean uncredited = personprofile.Uncredited[partnr];
                  Boolean voice = personprofile.Voice[partnr];
                  String creditreason = String.Empty;

                  // The first test holds only when both flags are set, giving " (uncredited,
                  // voice)"; otherwise at most one flag adds its own note.
                  if (uncredited == true && voice != false)
                    creditreason = " (uncredited, voice)";
                  else if (uncredited == true)
                    creditreason = " (uncredited)";
                  else if (voice == true)
                    creditreason = " (voice)";

                  // Without collapsing, every part gets its own row; with collapsing, the first
                  // part of a profile opens a row and later parts of that profile are merged into
                  // it.
                  if (!combinerow || partnr == 0)
                  {
                    List<String> fieldValue = new List<string>();
                    List<String> coloredValue = new List<string>();

                    fieldValue.Add(pair.Value.NameBirthyear);
                    fieldValue.Add(personprofile.Part[partnr] + creditreason);
                    fieldValue.Add(personprofile.Divider[partnr]);
                    coloredValue.Add(pair.Value.NameBirthyearColored);

                    results.FieldValues.Add(fieldValue);
                    results.ColoredNames.Add(coloredValue);
                    results.Profiles.Add(personprofile.Profile);
                  }
                  else
                  {
                    // The row being extended is the last one added, which is the row opened by
                    // part 0 of this same profile.
                    String roleText = results.FieldValues[results.FieldValues.Count - 1][1];
                    String dividerText = results.FieldValues[results.FieldValues.Count - 1][2];
                    // Appending is skipped when the text is already contained, as a substring
                    // test: with the role "Prison Guard", a later part "Guard" is not added, while
                    // "Warden" gives "Prison Guard / Warden". Dividers are merged the same way.
                    if (!roleText.Contains(personprofile.Part[partnr] + creditreason))
                      results.FieldValues[results.FieldValues.Count - 1][1] = roleText + " / "
                        + personprofile.Part[partnr] + creditreason;
                    if (!dividerText.Contains(personprofile.Divider[partnr]))
                      results.FieldValues[results.FieldValues.Count - 1][2] = dividerText + " / "
                        + personprofile.Divider[partnr];
                  }
                }
              }
            }
          }
        }
      }

      if (personType == PersonType.CastandCrew || personType == PersonType.Crew)
      {
        foreach (KeyValuePair<String, Person> pair in profiles.Crew)
        {
          if (pair.Value.NameBirthyear.ToLower() == value.ToLower())
          {
            foreach (PersonProfiles personprofile in pair.Value.PersonProfiles)
            {
              if (profiles.SkipProfile(personprofile.Profile) == false)
              {
                // Crew credits are indexed by CreditType, with CreditSubtype and Divider read at
                // the same index.
                for (int partnr = 0; partnr < personprofile.CreditType.Count; partnr++)
                {
                  if (!combinerow || partnr == 0)
                  {
                    List<String> fieldValue = new List<string>();
                    List<String> coloredValue = new List<string>();

                    fieldValue.Add(pair.Value.NameBirthyear);
                    fieldValue.Add(Person.GetCompleteCredits(personprofile.CreditType[partnr], personprofile.CreditSubtype[partnr]));
                    fieldValue.Add(personprofile.Divider[partnr]);
                    coloredValue.Add(pair.Value.NameBirthyearColored);

                    results.FieldValues.Add(fieldValue);
                    results.ColoredNames.Add(coloredValue);
                    results.Profiles.Add(personprofile.Profile);
                  }
                  else
                  {
                    // Collapsed crew rows merge only the role text; the divider of the first
                    // credit is kept unchanged.
                    String roleText = results.FieldValues[results.FieldValues.Count - 1][1];
                    if (!roleText.Contains(Person.GetCompleteCredits(personprofile.CreditType[partnr], personprofile.CreditSubtype[partnr])))
                      results.FieldValues[results.FieldValues.Count - 1][1] = roleText + " / "
                        + Person.GetCompleteCredits(personprofile.CreditType[partnr], personprofile.CreditSubtype[partnr]);
                  }
                }
              }
            }
          }
        }
      }

      return results;
    }

    /// <summary>
    /// Returns one row for each filtered profile in which every named person appears, with a name
    /// column and a combined role column per person. Names are compared, ignoring case, with the
    /// string form of each ProfilePeople entry, and PersonType limits which entries count unless it
    /// is CastandCrew.
    /// </summary>
    public QueryResults ListMultiplePeople(ref Profiles profiles, PredefinedQuery query)
    {
      String[] persons = new String[5];

      PersonType personType = (PersonType)Enum.Parse(typeof(PersonType), query.RunParameters[0].Replace(" ", ""), true);
      persons[0] = query.RunParameters[1];
      persons[1] = query.RunParameters[2];
      persons[2] = query.RunParameters[3];
      persons[3] = query.RunParameters[4];
      persons[4] = query.RunParameters[5];

      int numberOfPeople = 0;

      List<String> queryHeaders = new List<String>();

      // Counts the leading non-empty names and stops at the first empty slot, adding two headers
      // per counted person. If the first slot is empty, no person is checked, foundAll stays true
      // and every filtered profile yields an empty row.
      for (; numberOfPeople < 5; numberOfPeople++)
      {
        if (String.IsNullOrEmpty(persons[numberOfPeople]))
          break;
        queryHeaders.Add("Name " + (numberOfPeople + 1).ToString());
        queryHeaders.Add("Role " + (numberOfPeople + 1).ToString());
      }

      QueryResults results = new QueryResults(true, queryHeaders, null, null, 0);
      List<String> fieldValue;
      List<String> coloredValue;

      // This query walks FilteredProfiles rather than the person dictionaries, so it has no
      // SkipProfile check of its own.
      foreach (Profile profile in profiles.FilteredProfiles())
      {
        fieldValue = new List<String>();
        coloredValue = new List<String>();

        Boolean foundAll = true;

        for (int x = 0; x < numberOfPeople; x++)
        {
          Boolean foundperson = false;
          String namebirthyear = String.Empty;
          String namebirthyearcolored = String.Empty;
          String creditrole = String.Empty;

          foreach (ProfilePeople person in profile.ProfilePeople)
          {
            // A person can have several entries in one profile; every matching entry is merged
            // into one role text, and the name shown comes from the last match.
            if (person.ToString().ToLower() == persons[x].ToLower())
            {
              if (personType == PersonType.CastandCrew || personType == person.PersonType)
              {
                String part = String.Empty;
                foundperson = true;
                namebirthyear = person.NameBirthyear;
                namebirthyearcolored = person.NameBirthyearColored;
                if (person.PersonType == PersonType.Cast)
                {
                  String creditreason = String.Empty;

                  if (person.Uncredited && person.Voice)
                    creditreason = " (uncredited, voice)";
                  else if (person.Uncredited)
                    creditreason = " (uncredited)";
                  else if (person.Voice)
                    creditreason = " (voice)";

                  part = person.Part + creditreason;
                }
                else
                {
                  part = Person.GetCompleteCredits(person.CreditType, person.CreditSubtype);
                }

                // Parts are joined with " / " unless already contained as a substring: "Guard"
                // then "Prison Guard" gives "Guard / Prison Guard", but the reverse order keeps
                // only "Prison Guard".
                if (creditrole == String.Empty)
                  creditrole = part;
                else if (!creditrole.Contains(part))
                  creditrole = creditrole + " / " + part;
              }
            }
          }

          // The first person not found ends the check for this profile, and its partial row is
          // discarded.
          foundAll &= foundperson;

          if (!foundAll)
            break;

          fieldValue.Add(namebirthyear);
          fieldValue.Add(creditrole);
          coloredValue.Add(namebirthyearcolored);
        }

        if (foundAll)
        {
          results.FieldValues.Add(fieldValue);
          results.ColoredNames.Add(coloredValue);
          results.Profiles.Add(profile);
        }
      }

      return results;
    }

    /// <summary>
    /// Uses the same bucket ranking as TopX, scored by Person.GetYearsWorked; the score is stored
    /// in ProfileCount and shown under "Years", and any score above 0 qualifies.
    /// </summary>
    public QueryResults LongestWorking(ref Profiles profiles, PredefinedQuery query)
    {
      int x = Int32.Parse(query.RunParameters[0]);
      List<TopPeople> arrayPeople = new List<TopPeople>(x);
      for (int nr = 0; nr < x; nr++)
        arrayPeople.Add(null);

      List<String> queryHeaders = new List<String>();
      queryHeaders.Add("Years");
      queryHeaders.Add("Name");

      QueryResults results = new QueryResults(false, queryHeaders,
        FindPredefinedQueryByRunQuery(ListPerson), null, 1);
      results.Sort = false;
      SortedDictionary<String, Person> people;

      if (this.TabType == Tabs.Cast)
        people = profiles.Cast;
      else
        people = profiles.Crew;

      foreach (KeyValuePair<String, Person> pair in people)
      {
        Person person = pair.Value;
        int numberProfiles = person.GetYearsWorked(ref profiles);

        if (numberProfiles > 0)
        {
          // Insertion works as in TopX: equal scores share a bucket, and a higher score pushes
          // lower buckets down until the last one drops off.
          if (arrayPeople[x - 1] == null || numberProfiles >= arrayPeople[x - 1].ProfileCount)
          {
            if (person.NameBirthyear.Trim() != String.Empty)
            {
              for (int nr = 0; nr < x; nr++)
              {
                if (arrayPeople[nr] != null && numberProfiles == arrayPeople[nr].ProfileCount)
                {
                  arrayPeople[nr].People.Add(person);
                  break;
                }
                else if (arrayPeople[nr] == null || numberProfiles > arrayPeople[nr].ProfileCount)
                {
                  arrayPeople.RemoveAt(x - 1);
                  arrayPeople.Insert(nr, new TopPeople(person, numberProfiles));
                  break;
                }
              }
            }
          }
        }
      }

      foreach (TopPeople tpeople in arrayPeople)
      {
        if (tpeople != null)
        {
          foreach (Person person in tpeople.People)
          {
            List<String> fieldValue = new List<String>();
            List<String> linkParameters = new List<String>();
            List<String> coloredValue = new List<String>();

            if (tpeople.People.IndexOf(person) == 0)
              fieldValue.Add(tpeople.ProfileCount.ToString());
            else
              fieldValue.Add(String.Empty);

            fieldValue.Add(person.NameBirthyear);

            linkParameters.Add(person.NameBirthyear);
            linkParameters.Add(this.TabType.ToString());
            linkParameters.Add("true");
            coloredValue.Add(person.NameBirthyearColored);

            results.FieldValues.Add(fieldValue);
            results.LinkParameters.Add(linkParameters);
            results.ColoredNames.Add(coloredValue);
          }
        }
      }

      return results;
    }

    /// <summary>
    /// Uses the same ranking as LongestWorking, scored by Person.GetLargestGap; people whose gap is
    /// 0 are left out.
    /// </summary>
    public QueryResults LargestGap(ref Profiles profiles, PredefinedQuery query)
    {
      int x = Int32.Parse(query.RunParameters[0]);
      List<TopPeople> arrayPeople = new List<TopPeople>(x);
      for (int nr = 0; nr < x; nr++)
        arrayPeople.Add(null);

      List<String> queryHeaders = new List<String>();
      queryHeaders.Add("Years");
      queryHeaders.Add("Name");

      QueryResults results = new QueryResults(false, queryHeaders,
        FindPredefinedQueryByRunQuery(ListPerson), null, 1);
      results.Sort = false;
      SortedDictionary<String, Person> people;

      if (this.TabType == Tabs.Cast)
        people = profiles.Cast;
      else
        people = profiles.Crew;

      foreach (KeyValuePair<String, Person> pair in people)
      {
        Person person = pair.Value;
        int numberProfiles = person.GetLargestGap(ref profiles);

        if (numberProfiles > 0)
        {
          if (arrayPeople[x - 1] == null || numberProfiles >= arrayPeople[x - 1].ProfileCount)
          {
            if (person.NameBirthyear.Trim() != String.Empty)
            {
              for (int nr = 0; nr < x; nr++)
              {
                if (arrayPeople[nr] != null && numberProfiles == arrayPeople[nr].ProfileCount)
                {
                  arrayPeople[nr].People.Add(person);
                  break;
                }
                else if (arrayPeople[nr] == null || numberProfiles > arrayPeople[nr].ProfileCount)
                {
                  arrayPeople.RemoveAt(x - 1);
                  arrayPeople.Insert(nr, new TopPeople(person, numberProfiles));
                  break;
                }
              }
            }
          }
        }
      }

      // The output rows and link values are built exactly as in TopX, with the gap shown in the
      // first column of each bucket's first row.
      foreach (TopPeople tpeople in arrayPeople)
      {
        if (tpeople != null)
        {
          foreach (Person person in tpeople.People)
          {
            List<String> fieldValue = new List<String>();
            List<String> linkParameters = new List<String>();
            List<String> coloredValue = new List<String>();

            if (tpeople.People.IndexOf(person) == 0)
              fieldValue.Add(tpeople.ProfileCount.ToString());
            else
              fieldValue.Add(String.Empty);

            fieldValue.Add(person.NameBirthyear);

            linkParameters.Add(person.NameBirthyear);
            linkParameters.Add(this.TabType.ToString());
            linkParameters.Add("true");
            coloredValue.Add(person.NameBirthyearColored);

            results.FieldValues.Add(fieldValue);
            results.LinkParameters.Add(linkParameters);
            results.ColoredNames.Add(coloredValue);
          }
        }
      }

      return results;
    }

    /// <summary>
    /// Reports people with at least one non-skipped profile whose first or last name is empty while
    /// another name part is present; run parameter 0 picks which part to check, and parameter 1
    /// decides whether single-word names are ignored.
    /// </summary>
    public QueryResults FindMissingNames(ref Profiles profiles, PredefinedQuery query)
    {
      String value = query.RunParameters[0];
      Boolean ignoreSingleName = Boolean.Parse(query.RunParameters[1]);

      List<String> queryHeaders = new List<String>();
      queryHeaders.Add("Name");
      queryHeaders.Add("First");
      queryHeaders.Add("Middle");
      queryHeaders.Add("Last");

      QueryResults results = new QueryResults(false, queryHeaders, FindPredefinedQueryByRunQuery(ListPerson), null, 0);
      SortedDictionary<String, Person> people;

      if (this.TabType == Tabs.Cast)
        people = profiles.Cast;
      else
        people = profiles.Crew;

      foreach (KeyValuePair<String, Person> pair in people)
      {
        Boolean skip = true;
        Person person = pair.Value;

        foreach (PersonProfiles personprofile in person.PersonProfiles)
        {
          if (profiles.SkipProfile(personprofile.Profile) == false)
          {
            skip = false;
            break;
          }
        }

        if (!skip)
        {
          String missingName = String.Empty;
          // A missing first name is reported only when a middle or last name exists, so a person
          // with every part empty is never listed; the shown name gets a leading space in this
          // case.
          if (value == "First or last name" || value == "First name")
          {
            if (String.IsNullOrEmpty(person.FirstName))
            {
              if (!String.IsNullOrEmpty(person.MiddleName) || !String.IsNullOrEmpty(person.LastName))
                missingName = " " + person.NameBirthyear;
            }
          }
          // For "First or last name" this runs after the first-name check and overwrites its
          // result, so the leading space is dropped when both apply.
          if (value == "First or last name" || value == "Last name")
          {
            if (String.IsNullOrEmpty(person.LastName))
            {
              if (!String.IsNullOrEmpty(person.FirstName) || !String.IsNullOrEmpty(person.MiddleName))
              {
                // With ignoring on, a person with no middle name is reported only if the first
                // name holds a space: "Anna Maria" with no last name is listed, but a single word
                // is not.
                if (ignoreSingleName)
                {
                  if (person.FirstName.Contains(" ") || !String.IsNullOrEmpty(person.MiddleName))
                    missingName = person.NameBirthyear;
                }
                else
                  missingName = person.NameBirthyear;
              }
            }
          }

          // Only flagged people reach the result; the first column shows missingName, while the
          // link uses the plain name.
          if (!String.IsNullOrEmpty(missingName))
          {
            List<String> fieldValue = new List<String>();
            List<String> linkParameters = new List<String>();
            List<String> coloredValue = new List<String>();

            fieldValue.Add(missingName);
            fieldValue.Add(person.FirstName);
            fieldValue.Add(person.MiddleName);
            fieldValue.Add(person.LastName);

            linkParameters.Add(person.NameBirthyear);
            linkParameters.Add(this.TabType.ToString());
            linkParameters.Add("true");
            coloredValue.Add(person.NameBirthyearColored);

            results.FieldValues.Add(fieldValue);
            results.LinkParameters.Add(linkParameters);
            results.ColoredNames.Add(coloredValue);
          }
        }
      }

      return results;
    }

    /// <summary>
    /// Reports people with both a first and a last name that contain a suspicious character. When
    /// run parameter 0 is true, titles are first stripped from the first name, and prefixes and
    /// suffixes from the last name. A person is then reported only if a suspicious character
    /// remains.
    /// </summary>
    public QueryResults FindBadNames(ref Profiles profiles, PredefinedQuery query)
    {
      Boolean ignoreTitle = Boolean.Parse(query.RunParameters[0]);

      // Word lists used for stripping; each value is placed into a regex pattern as written, so
      // any regex metacharacters in a value act as pattern syntax.
      NameTitles nameTitles = new NameTitles();
      List<String> titles = nameTitles.Values;
      NamePrefixes namePrefixes = new NamePrefixes();
      List<String> prefixes = namePrefixes.Values;
      NameSuffixes nameSuffixes = new NameSuffixes();
      List<String> suffixes = nameSuffixes.Values;

      List<String> queryHeaders = new List<String>();
      queryHeaders.Add("Name");
      queryHeaders.Add("First");
      queryHeaders.Add("Middle");
      queryHeaders.Add("Last");

      QueryResults results = new QueryResults(false, queryHeaders, 
        FindPredefinedQueryByRunQuery(ListPerson), null, 0);
      SortedDictionary<String, Person> people;

      if (this.TabType == Tabs.Cast)
        people = profiles.Cast;
      else
        people = profiles.Crew;

      foreach (KeyValuePair<String, Person> pair in people)
      {
        Boolean skip = true;
        Person person = pair.Value;

        foreach (PersonProfiles personprofile in person.PersonProfiles)
        {
          if (profiles.SkipProfile(personprofile.Profile) == false)
          {
            skip = false;
            break;
          }
        }

        if (!skip)
        {
          skip = true;

          String firstname = person.FirstName;
          String lastname = person.LastName;

          // People with an empty first or last name are never reported by this query.
          if (!String.IsNullOrEmpty(firstname) && !String.IsNullOrEmpty(lastname))
          {
            if (ignoreTitle)
            {
              // Suspicion test: a character other than a word character, hyphen, apostrophe or
              // double quote, followed by one more character other than '$'. The space in "Mary
              // Ann" matches, but a final period as in "Jr." does not, because nothing follows it.
              // Stripping runs only when the name already fails this test.
              if (Regex.IsMatch(firstname, @"[^\w-'""][^$]"))
              {
                foreach (String title in titles)
                {
                  // Pattern: word characters just before the title, then the title ending in
                  // non-word characters or the end of the name, then the rest. The name becomes
                  // the captured text before plus after. If the list held "Dr", "Dr. John" would
                  // become "John"; each title is tried on the result of the previous one.
                  Match match = Regex.Match(firstname, @"(\w*)(?:\W*"
                    + title + @"(?:\W+|$))(.*)", RegexOptions.IgnoreCase);
                  if (match.Success)
                  {
                    firstname = match.Groups[1].ToString() + match.Groups[2].ToString();
                  }
                }
                firstname = firstname.Trim();
              }

              if (Regex.IsMatch(lastname, @"[^\w-'""][^$]"))
              {
                foreach (String prefix in prefixes)
                {
                  // Prefix removal works the same way, except the prefix must follow non-word
                  // characters or the start; if the list held "van", "van Dyke" would become
                  // "Dyke".
                  Match match = Regex.Match(lastname, @"(\w*)(?:(?:\W+|^)"
                    + prefix + @"(?:\W+|$))(.*)", RegexOptions.IgnoreCase);
                  if (match.Success)
                  {
                    lastname = match.Groups[1].ToString() + match.Groups[2].ToString();
                  }
                }

                foreach (String suffix in suffixes)
                {
                  // Suffix removal keeps everything before the suffix and any word characters
                  // after it, and the suffix needs a non-word character in front. If the list held
                  // "Jr", "Smith, Jr." would become "Smith". Prefixes are removed before suffixes.
                  Match match = Regex.Match(lastname, @"(.*)(?:\W+"
                    + suffix + @"(?:\W+|$))(\w*)", RegexOptions.IgnoreCase);
                  if (match.Success)
                  {
                    lastname = match.Groups[1].ToString() + match.Groups[2].ToString();
                  }
                }
                lastname = lastname.Trim();
              }

              // A person is reported only if a suspicious character survives the stripping, and
              // the row then shows the stripped first and last names.
              if (Regex.IsMatch(firstname, @"[^\w-'""][^$]") || Regex.IsMatch(lastname, @"[^\w-'""][^$]"))
              {
                skip = false;
              }
            }
            else
            {
              // Without stripping, the plain names are tested and shown as they are.
              if (Regex.IsMatch(firstname, @"[^\w-'""][^$]") || Regex.IsMatch(lastname, @"[^\w-'""][^$]"))
              {
                skip = false;
              }
            }

            if (!skip)
            {
              List<String> fieldValue = new List<String>();
              List<String> linkParameters = new List<String>();
              List<String> coloredValue = new List<String>();

              fieldValue.Add(person.NameBirthyear);
              fieldValue.Add(firstname);
              fieldValue.Add(person.MiddleName);
              fieldValue.Add(lastname);

              linkParameters.Add(person.NameBirthyear);
              linkParameters.Add(this.TabType.ToString());
              linkParameters.Add("true");
              coloredValue.Add(person.NameBirthyearColored);

              results.FieldValues.Add(fieldValue);
              results.LinkParameters.Add(linkParameters);
              results.ColoredNames.Add(coloredValue);
            }
          }
        }
      }

      return results;
    }
  }
}
