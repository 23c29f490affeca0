/*
 * Defines the title field on the General Information tab, reading each profile's display title
 * with null mapped to an empty string. The constructor registers a count of profiles by first
 * character, a listing by first character and a duplicate-title search. Count rows link to the
 * listing query, each row passing its character key and "true" as the letter and ignore-case
 * parameters. DuplicateTitles sorts the shared profiles collection by display title to compare
 * neighbours and leaves it sorted by ProfileID.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace Cyretix.DatabaseQuery
{
  class StringField_Title : StringField
  {
    public override string FieldName
    {
      get
      {
        return "Title";
      }
    }

    public override Tabs TabType
    {
      get
      {
        return Tabs.GeneralInformation;
      }
    }

    public StringField_Title() :
      base()
    {
      PredefinedQueries.Add(new PredefinedQuery(
        FieldName,
        "Count profiles by first letter of title",
        "Get a count of profiles based on the first character of their title.",
        null,
        new RunQueryDelegate(GroupByFirstCharacter)));

      // Only the first character of the entered letter is used; an empty value makes
      // firstCharacter[0] throw once a titled profile is tested.
      QueryParameter param1 = new QueryParameter("Letter: ", typeof(TextBox), "", typeof(string), null, false);
      QueryParameter param2 = new QueryParameter("Ignore Case", typeof(CheckBox), "true", typeof(bool), null, false);
      List<QueryParameter> parameters = new List<QueryParameter>();
      parameters.Add(param1);
      parameters.Add(param2);

      PredefinedQueries.Add(new PredefinedQuery(
        FieldName,
        "Display profiles by first letter of title",
        "Display profiles based on the first character of their title.",
        parameters,
        new RunQueryDelegate(ProfilesByFirstCharacter)));

      // DuplicateTitles reads this as RunParameters[0], and it must parse as a boolean.
      QueryParameter param3 = new QueryParameter("Ignore Edition", typeof(CheckBox), "true", typeof(bool), null, false);
      List<QueryParameter> parameters2 = new List<QueryParameter>();
      parameters2.Add(param3);

      PredefinedQueries.Add(new PredefinedQuery(
        FieldName,
        "Find duplicate titles",
        "Find all profiles that have the same title as another profile.",
        parameters2,
        new RunQueryDelegate(DuplicateTitles)));
    }

    protected override string GetValue(Profile profile)
    {
      return (profile.DisplayTitle != null ? profile.DisplayTitle : "");
    }

    public QueryResults GroupByFirstCharacter(ref Profiles profiles, PredefinedQuery query)
    {
      // set up the results object
      List<string> columns = new List<string>();
      columns.Add("Character");
      columns.Add("Count");
      columns.Add("Percent");
      QueryResults rs = new QueryResults(false, columns, FindPredefinedQueryByRunQuery(new RunQueryDelegate(ProfilesByFirstCharacter)), null, 0);
      // Sort is set false on the results; rows are built in a fixed order: Other, 0 to 9, then A
      // to Z.
      rs.Sort = false;

      // track 0-10 for numbers, 11-36 for letters
      int[] count = new int[37];
      int profileCount = 0;

      foreach (Profile profile in profiles.FilteredProfiles())
      {
        string title = GetValue(profile);
        if (!string.IsNullOrEmpty(title))
        {
          // get the uppercase version of the character
          char firstChar = title.ToUpper()[0];
          
          // determine if it is a digit, letter, or some other character
          if (firstChar >= '0' && firstChar <= '9')
          {
            // Slot 0 is other characters, digits fill 1 to 10 and letters 11 to 36: '7' goes to 8
            // and 'C' to 2 + 11 = 13.
            count[ firstChar - '0' + 1 ]++;
          }
          else if (firstChar >= 'A' && firstChar <= 'Z')
          {
            count[ firstChar - 'A' + 1 + 10 ]++;
          }
          else
          {
            count[0]++;
          }

          // Only non-empty titles count toward the percentage base.
          profileCount++;
        }
      }

      // With no titled profiles the results keep their columns and have no rows, and no division
      // by zero occurs.
      if (profileCount > 0)
      {
        // first the other characters
        decimal percent = 0.0m;
        List<string> data = new List<string>();
        List<string> linkParams = new List<string>();
        data.Add("Other");
        data.Add(count[0].ToString());
        // Shares are rounded to three decimals, tenths of a percent, and summed so the Z row can
        // take the remainder.
        decimal temp = Math.Round((decimal)count[0] / (decimal)profileCount, 3);
        data.Add(string.Format("{0:0.0%}", temp));
        percent = temp;
        linkParams.Add("Other");
        // "true" fills the listing query's ignore-case parameter; the key "Other" selects its
        // non-alphanumeric branch.
        linkParams.Add("true");
        rs.FieldValues.Add(data);
        rs.LinkParameters.Add(linkParams);

        // then the digits
        for (int x = '0'; x <= '9'; x++)
        {
          data = new List<string>();
          linkParams = new List<string>();
          data.Add(((char)x).ToString() + "'s");
          data.Add(count[x - '0' + 1].ToString());
          temp = Math.Round((decimal)count[x - '0' + 1] / (decimal)profileCount, 3);
          data.Add(string.Format("{0:0.0%}", temp));
          percent += temp;
          linkParams.Add(((char)x).ToString());
          linkParams.Add("true");
          rs.FieldValues.Add(data);
          rs.LinkParameters.Add(linkParams);
        }

        // and the letters
        for (int x = 'A'; x <= 'Z'; x++)
        {
          data = new List<string>();
          linkParams = new List<string>();
          data.Add(((char)x).ToString() + "'s");
          data.Add(count[x - 'A' + 1 + 10].ToString());
          // Z shows 100% minus the earlier rounded shares; for three titles, one each under Other,
          // K and Z, that is 1 − (0.333 + 0.333) = 33.4%.
          if (x == 'Z')
          {
            data.Add(string.Format("{0:0.0%}", ((1.0m) - percent)));
          }
          else
          {
            temp = Math.Round((decimal)count[x - 'A' + 1 + 10] / (decimal)profileCount, 3);
            data.Add(string.Format("{0:0.0%}", temp));
            percent += temp;
          }
          linkParams.Add(((char)x).ToString());
          linkParams.Add("true");
          rs.FieldValues.Add(data);
          rs.LinkParameters.Add(linkParams);
        }
      }

      return rs;
    }

    /// <summary>
    /// Returns only the matching profiles, with no columns or field rows, for titles starting with
    /// the requested character.
    /// </summary>
    public QueryResults ProfilesByFirstCharacter(ref Profiles profiles, PredefinedQuery query)
    {
      string firstCharacter = query.RunParameters[0];
      bool ignoreCase = bool.Parse(query.RunParameters[1]);

      QueryResults rs = new QueryResults(true, null, null, null, 0);

      if (firstCharacter.Equals("Other"))
      {
        foreach (Profile profile in profiles.FilteredProfiles())
        {
          string title = GetValue(profile);
          if (!string.IsNullOrEmpty(title))
          {
            char firstChar = title[0];
            // The untransformed first character is tested against ASCII letters and digits; a
            // non-match counts as Other.
            if (!Regex.IsMatch(firstChar.ToString(), "[0-9A-Za-z]"))
            {
              rs.Profiles.Add(profile);
            }
          }
        }
      }
      else
      {
        foreach (Profile profile in profiles.FilteredProfiles())
        {
          string title = GetValue(profile);
          if (!string.IsNullOrEmpty(title))
          {
            if (ignoreCase)
            {
              // With ignore case both sides are uppercased, so "b" matches titles beginning with
              // 'B'; without it the characters must be equal.
              if (title.ToUpper()[0] == firstCharacter.ToUpper()[0])
              {
                rs.Profiles.Add(profile);
              }
            }
            else
            {
              if (title[0] == firstCharacter[0])
              {
                rs.Profiles.Add(profile);
              }
            }
          }
        }
      }

      return rs;
    }

    /// <summary>
    /// Sorts the caller's collection by display title, then collects runs of neighbours whose
    /// compared strings are equal ignoring case; every filtered profile takes part, empty titles
    /// included.
    /// </summary>
    public QueryResults DuplicateTitles(ref Profiles profiles, PredefinedQuery query)
    {
      bool ignoreEdition = bool.Parse(query.RunParameters[0]);
      bool track = false;
      Profile otherProfile = null;

      QueryResults rs = new QueryResults(true, null, null, null, 0);

      profiles.Sort(delegate(Profile p1, Profile p2)
                    {
                      return GetValue(p1).CompareTo(GetValue(p2));
                    }
                   );

      foreach (Profile profile in profiles.FilteredProfiles())
      {
        if (otherProfile != null)
        {
          string string1 = string.Empty;
          string string2 = string.Empty;
          if (ignoreEdition)
          {
            string1 = otherProfile.Title;
            string2 = profile.Title;
          }
          else
          {
            // Without ignore edition, title and edition are joined: "Night Run: Deluxe" and "Night
            // Run: " differ, while ignoring edition both compare as "Night Run".
            string1 = otherProfile.Title + ": " + otherProfile.Edition;
            string2 = profile.Title + ": " + profile.Edition;
          }
          // A tracked run adds the previous profile, then ends once the current string differs;
          // sorted X, Y, Y, Z adds both Y's, the second when Z arrives.
          if (track)
          {
            rs.Profiles.Add(otherProfile);
            if (string1.ToUpper() != string2.ToUpper())
            {
              track = false;
            }
          }
          else
          {
            if (string1.ToUpper() == string2.ToUpper())
            {
              rs.Profiles.Add(otherProfile);
              track = true;
            }
          }
        }

        otherProfile = profile;
      }

      // Adds the last member of a run that lasts to the end of the sequence.
      if (track)
      {
        rs.Profiles.Add(otherProfile);
      }

      // Restores ProfileID order on the shared collection before returning.
      profiles.Sort(delegate(Profile p1, Profile p2)
                    {
                      return p1.ProfileID.CompareTo(p2.ProfileID);
                    }
                   );
      
      return rs;
    }
  }
}
