/*
 * Defines the original-title field on the General Information tab, reading each profile's display
 * original title with null or empty mapped to an empty string. The constructor registers a count
 * of profiles by first character, a listing by first character and a duplicate-title search. The
 * count results are given the listing query, found by its delegate, and each row carries its
 * character key and "true" as that query's letter and ignore-case parameters. DuplicateTitles
 * reorders the shared profiles collection by title to compare neighbours, then sorts it by
 * ProfileID before returning.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace Cyretix.DatabaseQuery
{
  class StringField_OriginalTitle : StringField
  {
    public override string FieldName
    {
      get
      {
        return "Original Title";
      }
    }

    public override Tabs TabType
    {
      get
      {
        return Tabs.GeneralInformation;
      }
    }

    public StringField_OriginalTitle() :
      base()
    {
      PredefinedQueries.Add(new PredefinedQuery(
        FieldName,
        "Count profiles by first letter of title",
        "Get a count of profiles based on the first character of their title.",
        null,
        new RunQueryDelegate(GroupByFirstCharacter)));

      // Only the first character of the entered text is used; left empty, reading its first
      // character throws an IndexOutOfRangeException once a titled profile is tested.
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
      return (string.IsNullOrEmpty(profile.DisplayOriginalTitle) ? "" : profile.DisplayOriginalTitle);
    }

    /// <summary>
    /// Counts filtered profiles by the uppercased first character of the title; empty titles are
    /// skipped entirely, so they count toward neither a bucket nor the percentage base.
    /// </summary>
    public QueryResults GroupByFirstCharacter(ref Profiles profiles, PredefinedQuery query)
    {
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
            // Slot 0 holds other characters, so digits take slots 1 to 10: '7' goes to 7 + 1 = 8.
            count[ firstChar - '0' + 1 ]++;
          }
          else if (firstChar >= 'A' && firstChar <= 'Z')
          {
            // Letters follow the digits: 'C' goes to 2 + 1 + 10 = 13 and 'Z' to the last slot, 36;
            // anything else after culture-sensitive ToUpper, such as punctuation or accented
            // letters, falls to slot 0.
            count[ firstChar - 'A' + 1 + 10 ]++;
          }
          else
          {
            count[0]++;
          }

          profileCount++;
        }
      }

      // set up the results object
      List<string> columns = new List<string>();
      columns.Add("Character");
      columns.Add("Count");
      columns.Add("Percent");
      // The listing query is looked up by its delegate so each count row can link to it.
      QueryResults rs = new QueryResults(false, columns, FindPredefinedQueryByRunQuery(new RunQueryDelegate(ProfilesByFirstCharacter)), null, 0);

      // With no titled profiles the result keeps its three columns but has no rows, and no
      // division by zero occurs.
      if (profileCount > 0)
      {
        // first the other characters
        decimal percent = 0.0m;
        List<string> data = new List<string>();
        List<string> linkParams = new List<string>();
        data.Add("Other");
        data.Add(count[0].ToString());
        // Each share is rounded to three decimals, tenths of a percent, before being formatted and
        // added to the running total.
        decimal temp = Math.Round((decimal)count[0] / (decimal)profileCount, 3);
        data.Add(string.Format("{0:0.0%}", temp));
        percent = temp;
        linkParams.Add("Other");
        // Link parameters mirror ProfilesByFirstCharacter's inputs: the key, then "true" for
        // ignore case; the key "Other" selects its non-alphanumeric branch.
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
          // Z takes 100% minus the rounded shares before it, so the column totals exactly 100% and
          // Z carries any rounding remainder even with a count of 0; titles Alpha, Beta and Zulu
          // give A 33.3%, B 33.3% and Z 1 − 0.666 = 33.4%.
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
    /// Lists filtered profiles whose non-empty title starts with the requested character, each with
    /// a one-cell row holding its title at the same position.
    /// </summary>
    public QueryResults ProfilesByFirstCharacter(ref Profiles profiles, PredefinedQuery query)
    {
      string firstCharacter = query.RunParameters[0];
      // bool.Parse accepts "true" or "false" in any case and throws a FormatException for text
      // that is not a boolean.
      bool ignoreCase = bool.Parse(query.RunParameters[1]);

      List<string> columns = new List<string>();
      columns.Add(FieldName);
      QueryResults rs = new QueryResults(true, columns, null, null, 0);

      if (firstCharacter.Equals("Other"))
      {
        foreach (Profile profile in profiles.FilteredProfiles())
        {
          string title = GetValue(profile);
          if (!string.IsNullOrEmpty(title))
          {
            char firstChar = title[0];
            // Tests the title's first character as written, without uppercasing, against ASCII
            // letters and digits; anything else counts as Other.
            if (!Regex.IsMatch(firstChar.ToString(), "[0-9A-Za-z]"))
            {
              List<string> data = new List<string>();
              data.Add(GetValue(profile));
              rs.FieldValues.Add(data);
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
              if (title.ToUpper()[0] == firstCharacter.ToUpper()[0])
              {
                List<string> data = new List<string>();
                data.Add(GetValue(profile));
                rs.FieldValues.Add(data);
                rs.Profiles.Add(profile);
              }
            }
            else
            {
              if (title[0] == firstCharacter[0])
              {
                List<string> data = new List<string>();
                data.Add(GetValue(profile));
                rs.FieldValues.Add(data);
                rs.Profiles.Add(profile);
              }
            }
          }
        }
      }

      return rs;
    }

    /// <summary>
    /// Collects runs of two or more neighbouring profiles whose titles are equal ignoring case,
    /// after sorting by display original title; only neighbours in that order are ever compared.
    /// </summary>
    public QueryResults DuplicateTitles(ref Profiles profiles, PredefinedQuery query)
    {
      // With ignore edition the raw OriginalTitle is compared; otherwise the display value from
      // GetValue is.
      bool ignoreEdition = bool.Parse(query.RunParameters[0]);
      bool track = false;
      Profile otherProfile = null;

      List<string> columns = new List<string>();
      columns.Add(FieldName);
      QueryResults rs = new QueryResults(true, columns, null, null, 0);

      // Sorts the caller's collection in place using culture-sensitive string comparison; it is
      // re-sorted by ProfileID at the end.
      profiles.Sort(delegate(Profile p1, Profile p2)
                    {
                      return GetValue(p1).CompareTo(GetValue(p2));
                    }
                   );

      foreach (Profile profile in profiles.FilteredProfiles())
      {
        // Profiles with an empty display title are skipped and never become the previous profile.
        if (!string.IsNullOrEmpty(GetValue(profile)))
        {
          if (otherProfile != null)
          {
            string string1 = string.Empty;
            string string2 = string.Empty;
            if (ignoreEdition)
            {
              string1 = otherProfile.OriginalTitle;
              string2 = profile.OriginalTitle;
            }
            else
            {
              string1 = GetValue(otherProfile);
              string2 = GetValue(profile);
            }

            // If the previous profile's raw OriginalTitle is empty, no comparison is made and the
            // tracking state carries over unchanged.
            if (!string.IsNullOrEmpty(otherProfile.OriginalTitle))
            {
              // While tracking, the previous profile belongs to the run and is added, and tracking
              // stops once the current title differs; sorted A, B, B, B, C adds all three B's, the
              // last one when C arrives.
              if (track)
              {
                List<string> data = new List<string>();
                data.Add(GetValue(otherProfile));
                rs.FieldValues.Add(data);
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
                  List<string> data = new List<string>();
                  data.Add(GetValue(otherProfile));
                  rs.FieldValues.Add(data);
                  rs.Profiles.Add(otherProfile);
                  track = true;
                }
              }
            }
          }

          otherProfile = profile;
        }
      }

      // A run still open at the end adds its last member here, since no following profile reached
      // it.
      if (track)
      {
        List<string> data = new List<string>();
        data.Add(GetValue(otherProfile));
        rs.FieldValues.Add(data);
        rs.Profiles.Add(otherProfile);
      }

      // Leaves the shared collection in ProfileID order, whatever order it had before the query.
      profiles.Sort(delegate(Profile p1, Profile p2)
                    {
                      return p1.ProfileID.CompareTo(p2.ProfileID);
                    }
                   );
      
      return rs;
    }
  }
}
