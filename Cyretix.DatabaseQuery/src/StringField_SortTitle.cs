/*
 * Sort-title field: reads Profile.SortTitle with null turned into "" and registers title-specific
 * queries after those added by the StringField constructor, which runs first.
 * GroupByFirstCharacter counts titles per leading character and links each row to
 * ProfilesByFirstCharacter with that character as its parameter. DuplicateTitles, NonMatching and
 * BeginWithArticle compare titles with each other, with TitleNoArticle and with an article list.
 * Two preset queries reuse the inherited CustomQuery with fixed regex patterns, and TabType is
 * left to subclasses.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Cyretix.DatabaseQuery
{
    abstract class StringField_SortTitle : StringField
    {
        public abstract override Tabs TabType
        {
            get;
        }

        public override string FieldName
        {
            get
            {
                // Used as the header and as the field name of every registered query; the
                // StringField base constructor reads it before this class's constructor body runs.
                return "Sort Title";
            }
        }

        //constructor
        public StringField_SortTitle()
        {
            // Passed a null parameter list, as are DuplicateTitles and BeginWithArticle, because
            // their run methods read no RunParameters.
            PredefinedQuery sortTitleCount = new PredefinedQuery(FieldName, "Count profiles by first letter of title", "Get a count of profiles based on the first character of their title.", null, GroupByFirstCharacter);
            this.PredefinedQueries.Add(sortTitleCount);

            // Order matches what ProfilesByFirstCharacter reads: RunParameters[0] is the letter,
            // [1] the ignore-case flag.
            QueryParameter letter = new QueryParameter("Letter: ", typeof(TextBox), "", typeof(String));
            QueryParameter ignoreCaseParameter = new QueryParameter("Ignore Case", typeof(CheckBox), "true", typeof(Boolean));
            List<QueryParameter> letterQueryParameters = new List<QueryParameter>();
            letterQueryParameters.Add(letter);
            letterQueryParameters.Add(ignoreCaseParameter);
            PredefinedQuery profilesByLetter = new PredefinedQuery(FieldName, "Display profiles by first letter of title", "Display profiles based on the first character of their title.", letterQueryParameters, ProfilesByFirstCharacter);
            this.PredefinedQueries.Add(profilesByLetter);

            PredefinedQuery duplicateTitles = new PredefinedQuery(FieldName, "Find duplicate titles", "Find all profiles that have the same title as another profile.", null, DuplicateTitles);
            this.PredefinedQueries.Add(duplicateTitles);

            // Reuses CustomQuery's three positional parameters with the pattern preset: ^\s+
            // matches sort titles whose first character is whitespace, e.g. " Alien".
            QueryParameter QP1 = new QueryParameter("Find all profiles where: <fieldName>", typeof(FieldOperator), "Regex", typeof(FieldOperator));
            QueryParameter QP2 = new QueryParameter(String.Empty, typeof(TextBox), @"^\s+", typeof(String));
            QueryParameter ignoreCaseParameter1 = new QueryParameter("Ignore Case", typeof(CheckBox), "true", typeof(Boolean));
            List<QueryParameter> customQuery = new List<QueryParameter>();
            customQuery.Add(QP1);
            customQuery.Add(QP2);
            customQuery.Add(ignoreCaseParameter1);
            PredefinedQuery misspaced = new PredefinedQuery(FieldName, "Sort titles beginning with spaces", "Find all profiles with sort titles that begin with spaces.", customQuery, this.CustomQuery);
            this.PredefinedQueries.Add(misspaced);

            QueryParameter ignoreCaseParameter2 = new QueryParameter("Ignore Case", typeof(CheckBox), "true", typeof(Boolean));
            List<QueryParameter> nonMatching = new List<QueryParameter>();
            nonMatching.Add(ignoreCaseParameter2);
            // NonMatching reads only this ignore-case flag, at RunParameters[0].
            PredefinedQuery differentTitles = new PredefinedQuery(FieldName, "Different than title", "Find all profiles where the sort title doesn't equal the title (minus articles).", nonMatching, NonMatching);
            this.PredefinedQueries.Add(differentTitles);

            PredefinedQuery startsWithArticle = new PredefinedQuery(FieldName, "Sort title with article", "Find all profiles with sort titles that begin with an article.", null, BeginWithArticle);
            this.PredefinedQueries.Add(startsWithArticle);

            QueryParameter QP3 = new QueryParameter("Find all profiles where: <fieldName>", typeof(FieldOperator), "Regex", typeof(FieldOperator));
            // ^\s*$ matches empty or all-whitespace values; because GetValue maps a null SortTitle
            // to "" and CustomQuery's regex branch skips only null, profiles with no sort title
            // are found too.
            QueryParameter QP4 = new QueryParameter(String.Empty, typeof(TextBox), @"^\s*$", typeof(String));
            QueryParameter ignoreCaseParameter3 = new QueryParameter("Ignore Case", typeof(CheckBox), "true", typeof(Boolean));
            List<QueryParameter> customQuery1 = new List<QueryParameter>();
            customQuery1.Add(QP3);
            customQuery1.Add(QP4);
            customQuery1.Add(ignoreCaseParameter3);
            PredefinedQuery missingSortTitle = new PredefinedQuery(FieldName, "Missing sort title", "Find all profiles missing a sort title.", customQuery1, this.CustomQuery);
            this.PredefinedQueries.Add(missingSortTitle);
        }

        /// <summary>
        /// Never returns null, so this class's queries call ToUpper and CompareTo on the result
        /// directly, and StringField's null checks never skip a profile here.
        /// </summary>
        protected override string GetValue(Profile profile)
        {
            if (!String.IsNullOrEmpty(profile.SortTitle))
            {
                return profile.SortTitle;
            }
            return "";
        }

        //computes count based on first character
        public QueryResults GroupByFirstCharacter(ref Profiles profiles, PredefinedQuery query)
        {
            List<String> header = new List<string>();
            header.Add("Character");
            header.Add("Count");
            header.Add("Percent");
            // Rows link to the ProfilesByFirstCharacter query registered in the constructor; a new
            // delegate over the same method compares equal to the stored one, so the lookup finds
            // it.
            PredefinedQuery linkPredefinedQuery = FindPredefinedQueryByRunQuery(new RunQueryDelegate(ProfilesByFirstCharacter));
            // FieldValues and LinkParameters are filled in step, one entry per row, so row i's
            // link parameters are LinkParameters[i]. Rows run Other, 0 to 9, then A to Z.
            QueryResults results = new QueryResults(false, header, linkPredefinedQuery, null);

            int sum = 0;
            // alphabet (0-9,Other): 37
            // 0: Other
            // 1-10: 0-9
            // 11-36: A-Z
            int[] counters = new int[37];

            foreach (Profile profile in profiles.FilteredProfiles())
            {
                String value = GetValue(profile);
                if (!String.IsNullOrEmpty(value))
                {
                    // The first character is upper-cased, so 'a' and 'A' share a bucket; anything
                    // outside ASCII 0-9 and A-Z, including accented letters and punctuation, goes
                    // to Other. E.g. '7' lands at 7+1 = 8 and 'C' at 2+1+10 = 13.
                    char firstChar = value.ToUpper()[0];
                    if (firstChar >= '0' && firstChar <= '9')
                    {
                        counters[firstChar - '0' + 1] += 1;
                    }
                    else if (firstChar >= 'A' && firstChar <= 'Z')
                    {
                        counters[(firstChar - 'A' + 1) + 10] += 1;
                    }
                    else
                    {
                        counters[0] += 1;
                    }
                    // sum counts only non-empty titles, so profiles without a sort title affect
                    // neither counts nor percentages.
                    sum += 1;
                }
            }
            // With no titles at all no rows are produced, which also keeps the divisions below
            // from dividing by zero.
            if (sum > 0)
            {
                decimal totalPercent = 0.0M;
                //set value of other calc
                List<String> fieldValue1 = new List<string>();
                List<String> linkParams1 = new List<string>();
                fieldValue1.Add("Other");
                fieldValue1.Add(counters[0].ToString());
                // Shares are rounded to three decimals and shown with one: 2 of 3 titles gives
                // 0.667, formatted as "66.7%".
                decimal percent = Math.Round((decimal)((decimal)counters[0] / (decimal)sum), 3);
                fieldValue1.Add(String.Format("{0:0.0%}", percent));
                totalPercent = percent;
                linkParams1.Add("Other");
                // Link parameters match ProfilesByFirstCharacter's letter and ignore-case
                // positions; "Other" selects its non-alphanumeric branch there.
                linkParams1.Add("true");
                results.FieldValues.Add(fieldValue1);
                results.LinkParameters.Add(linkParams1);

                // Loops over char codes '0' to '9'; each row is labelled like "7's" and reads
                // counter index code - '0' + 1.
                for (int index = '0'; index <= '9'; ++index)
                {
                    List<String> fieldValue = new List<string>();
                    List<String> linkParams = new List<string>();
                    fieldValue.Add(((char)index).ToString() + "'s");
                    fieldValue.Add(counters[index - '0' + 1].ToString());
                    percent = Math.Round((decimal)((decimal)counters[index - '0' + 1] / (decimal)sum), 3);
                    fieldValue.Add(String.Format("{0:0.0%}", percent));
                    totalPercent += percent;
                    linkParams.Add(((char)index).ToString());
                    linkParams.Add("true");
                    results.FieldValues.Add(fieldValue);
                    results.LinkParameters.Add(linkParams);
                }

                for (int index = 'A'; index <= 'Z'; ++index)
                {
                    List<String> fieldValue = new List<string>();
                    List<String> linkParams = new List<string>();
                    fieldValue.Add((((char)index)).ToString() + "'s");
                    fieldValue.Add(counters[(index - 'A' + 1) + 10].ToString());
                    // Z, the last row, shows 1 minus the sum of all earlier rounded shares, so the
                    // column totals exactly 100% with rounding absorbed there; e.g. earlier shares
                    // summing to 0.950 give Z "5.0%".
                    if (index != 'Z')
                    {
                        percent = Math.Round((decimal)((decimal)counters[(index - 'A' + 1) + 10] / (decimal)sum), 3);
                        fieldValue.Add(String.Format("{0:0.0%}", percent));
                        totalPercent += percent;
                    }
                    else
                    {
                        fieldValue.Add(String.Format("{0:0.0%}", (1.0M - totalPercent)));
                    }
                    linkParams.Add(((char)index).ToString());
                    linkParams.Add("true");
                    results.FieldValues.Add(fieldValue);
                    results.LinkParameters.Add(linkParams);
                }
            }
            return results;
        }

        public QueryResults ProfilesByFirstCharacter(ref Profiles profiles, PredefinedQuery query)
        {
            // RunParameters[0] must be non-empty: only its first character is compared, so "Star"
            // behaves like "S". The value "Other" is a keyword, not a letter.
            String characterValue = query.RunParameters[0];
            Boolean ignoreCase = Boolean.Parse(query.RunParameters[1]);

            List<String> header = new List<string>();
            header.Add(FieldName);

            QueryResults results = new QueryResults(true, header);

            // string starting with normal alphanumeric characters
            const String alphanumeric = "[0-9A-Za-z]";

            // Other means the first character is not ASCII 0-9, A-Z or a-z, so accented letters
            // and punctuation are listed here; the class covers both cases, so ignoreCase is not
            // read on this branch.
            if (characterValue.Equals("Other"))
            {
                foreach (Profile profile in profiles.FilteredProfiles())
                {
                    String value = GetValue(profile);
                    if (!String.IsNullOrEmpty(value))
                    {
                        char firstChar = value[0];
                        if (!(Regex.IsMatch(firstChar.ToString(), alphanumeric)))
                        {
                            List<String> fieldValue = new List<string>();
                            fieldValue.Add(GetValue(profile));
                            results.FieldValues.Add(fieldValue);
                            results.Profiles.Add(profile);
                        }
                    }
                }
            }
            else
            {
                foreach (Profile profile in profiles.FilteredProfiles())
                {
                    String value = GetValue(profile);
                    if (!String.IsNullOrEmpty(value))
                    {
                        if (ignoreCase)
                        {
                            // Value "alien" with letter "a" compares 'A' with 'A' and matches;
                            // with ignoreCase false, letter "A" would not match it.
                            if (value.ToUpper()[0] == characterValue.ToUpper()[0])
                            {
                                List<String> fieldValue = new List<string>();
                                fieldValue.Add(GetValue(profile));
                                results.FieldValues.Add(fieldValue);
                                results.Profiles.Add(profile);
                            }
                        }
                        else
                        {
                            if (value[0] == characterValue[0])
                            {
                                List<String> fieldValue = new List<string>();
                                fieldValue.Add(GetValue(profile));
                                results.FieldValues.Add(fieldValue);
                                results.Profiles.Add(profile);
                            }
                        }
                    }
                }
            }

            return results;
        }

        public QueryResults DuplicateTitles(ref Profiles profiles, PredefinedQuery query)
        {
            // previousUp is true while the held previous profile belongs to a run of equal titles,
            // meaning it is added when the next profile is seen.
            Boolean previousUp = false;
            Profile previousProfile = null;
            List<String> header = new List<string>();
            header.Add(FieldName);

            QueryResults results = new QueryResults(true, header);

            // Reorders the shared Profiles collection by sort title so that equal titles sit next
            // to each other; GetValue never returns null, so CompareTo always has a receiver.
            profiles.Sort(delegate(Profile p1, Profile p2) { return GetValue(p1).CompareTo(GetValue(p2));  });

            // Adjacent titles are compared upper-cased. In sorted order "alien", "Alien",
            // "Brazil": alien is held; Alien equals it, so alien is added and previousUp set; at
            // Brazil, Alien is added and previousUp cleared; Brazil is never added.
            foreach (Profile profile in profiles.FilteredProfiles())
            {
                // Empty titles are passed over without becoming previousProfile, so they never
                // form a duplicate run.
                if (!String.IsNullOrEmpty(GetValue(profile)))
                {
                    if (previousProfile != null)
                    {
                        if (previousUp)
                        {
                            List<String> fieldValue = new List<string>();
                            fieldValue.Add(GetValue(previousProfile));
                            results.FieldValues.Add(fieldValue);
                            results.Profiles.Add(previousProfile); 

                            if (GetValue(previousProfile).ToUpper() != GetValue(profile).ToUpper())
                            {
                                previousUp = false;
                            }
                        }
                        else
                        {
                            if (GetValue(previousProfile).ToUpper() == GetValue(profile).ToUpper()) 
                            {
                                List<String> fieldValue = new List<string>();
                                fieldValue.Add(GetValue(previousProfile));
                                results.FieldValues.Add(fieldValue);
                                results.Profiles.Add(previousProfile);
                                previousUp = true;
                            }
                        }
                    }

                    previousProfile = profile;
                }
            }

            // The last member of a run that reaches the end is added here.
            if (previousUp)
            {
                List<String> fieldValue = new List<string>();
                fieldValue.Add(GetValue(previousProfile));
                results.FieldValues.Add(fieldValue);
                results.Profiles.Add(previousProfile);
            }

            // The collection is left sorted by ProfileID rather than by title, so later queries
            // see it in ID order.
            profiles.Sort(delegate(Profile p1, Profile p2) { return p1.ProfileID.CompareTo(p2.ProfileID); });

            return results;
        }

        public QueryResults NonMatching(ref Profiles profiles, PredefinedQuery query)
        {
            Boolean ignoreCase = Boolean.Parse(query.RunParameters[0]);
            List<String> header = new List<string>();
            header.Add("Sort Title");
            QueryResults results = new QueryResults(true, header);

            foreach (Profile profile in profiles.FilteredProfiles())
            {
                // Case-insensitive mode compares GetValue, so a null SortTitle counts as empty.
                if (((!ignoreCase) && (profile.SortTitle != profile.TitleNoArticle)) || ((ignoreCase) && (GetValue(profile).ToUpper() != profile.TitleNoArticle.ToUpper())))
                {
                    List<String> fieldValue = new List<string>();
                    // Shows the raw SortTitle, which can be null, rather than GetValue's "".
                    fieldValue.Add(profile.SortTitle);
                    results.FieldValues.Add(fieldValue);
                    results.Profiles.Add(profile);
                }
            }
            return results;
        }

        public QueryResults BeginWithArticle(ref Profiles profiles, PredefinedQuery query)
        {
            // A null or empty setting falls back to A, An and The, so the loop below always has
            // articles to test.
            System.Collections.Specialized.StringCollection articles = Cyretix.DatabaseQuery.Properties.Settings.Default.Articles;
            if (articles == null || articles.Count == 0)
            {
                articles = new System.Collections.Specialized.StringCollection();
                articles.Add("A");
                articles.Add("An");
                articles.Add("The");
            }

            List<String> header = new List<string>();

            header.Add("Sort Title");
            QueryResults results = new QueryResults(true, header);

            foreach (Profile profile in profiles.FilteredProfiles())
            {
                foreach (String article in articles)
                {
                    // An article must be followed by a space, so "The Matrix" matches "The" but
                    // "Theory" does not; the match ignores case, and a profile is added once for
                    // each article it matches.
                    if (GetValue(profile).ToUpper().StartsWith(article.ToUpper() + " "))
                    {
                        List<String> fieldValue = new List<string>();
                        fieldValue.Add(profile.SortTitle);
                        results.FieldValues.Add(fieldValue);
                        results.Profiles.Add(profile);
                    }
                }
            }

            return results;
        }
    }
}
