/*
 * Runs queries over fields that hold several values per profile. Each subclass supplies the field
 * name, tab, value collection, value ids through GetValues and display text through
 * GetValuesFormatted. The regexes below expect that text to list items separated by ", ". The base
 * constructor adds the two operators, and subclass constructors register these methods as
 * predefined queries. Each query walks profiles.FilteredProfiles() and fills a QueryResults with
 * matching profiles or, in BreakdownByValue, with count rows. Each count row carries link
 * parameters in the same order as a custom query's run parameters (operator, value, flag).
 */
using System;
using System.Collections.Generic;

namespace Cyretix.DatabaseQuery
{
    abstract class ListField : Field
    {
        #region Fields
        public abstract override string FieldName { get; }

        public abstract override Tabs TabType { get; }

        /// <summary>
        /// Supplies the set of possible values: Count sizes the breakdown tally, GetValue(i) gives
        /// the label for value id i, and ValueMissing decides which ids are tallied as missing.
        /// </summary>
        public abstract IDataCollection DataCollection { get; }
        #endregion

        #region Constructors
        /// <summary>
        /// The description and the symbol are the same text, and both search methods switch on the
        /// symbol string, so changing either text here means changing the case labels too.
        /// </summary>
        public ListField()
        {
            // Add operators that are common to all ListFields 
            Operators.Add(new FieldOperator("Contains", "Contains"));
            Operators.Add(new FieldOperator("Doesn't contain", "Doesn't contain"));
           
        }
        #endregion

        #region Studio Queries
        /// <summary>
        /// Used for studios and media companies. Unlike CustomQuery, the target is wrapped in ".*"
        /// on both sides, so it matches anywhere in the text, not only as a whole item. For
        /// example, target "Bros" matches "Warner Bros, Other". With the exact flag set, Media
        /// Companies and Studios compare only against the first entry (MediaCompany1 or Studio1).
        /// </summary>
        public QueryResults StudioSearch(ref Profiles profiles, PredefinedQuery query)
        {
            bool exact = false;

            // RunParameters[0] is the operator description, looked up to get the operator whose
            // Symbol drives the switch below.
            FieldOperator operatorData = FindOperatorByDescription(query.RunParameters[0]);
            string targetValue = query.RunParameters[1];
            // Escaping makes characters such as "." or "+" in the search text literal, so "5.1"
            // becomes "5\.1" and cannot match "501".
            targetValue = System.Text.RegularExpressions.Regex.Escape(targetValue);

            // The optional third parameter is the exact flag as text. bool.Parse accepts only
            // "True" or "False" in any letter case and throws on anything else.
            if (query.RunParameters != null && query.RunParameters.Count > 2)
                exact = bool.Parse(query.RunParameters[2]);

            List<string> FieldNames = new List<string>();
            FieldNames.Add(FieldName);
            QueryResults queryResults = new QueryResults(true, FieldNames, null, null, 0);
            
            foreach (Profile profile in profiles.FilteredProfiles())
            {
                string value1;

                if (exact)
                {
                    // A null or empty first entry becomes String.Empty so that Regex.IsMatch
                    // always gets a string.
                    if (FieldName.Equals("Media Companies"))
                    {
                        if (string.IsNullOrEmpty(profile.MediaCompany1))
                            value1 = String.Empty;
                        else
                            value1 = profile.MediaCompany1;
                    }
                    else if (FieldName.Equals("Studios"))
                    {
                        if (string.IsNullOrEmpty(profile.Studio1))
                            value1 = String.Empty;
                        else
                            value1 = profile.Studio1;
                    }
                    else
                        value1 = GetValuesFormatted(profile);
                }
                else
                    value1 = GetValuesFormatted(profile);

                // An operator symbol other than the two cases adds no rows, so the result comes
                // back empty.
                switch (operatorData.Symbol)
                {
                    case "Contains":
                        if (exact)
                        {
                            if (System.Text.RegularExpressions.Regex.IsMatch(value1, "(^).*" + targetValue + ".*(,|$)"))
                            {
                                // The record always shows the full formatted list, even when the
                                // match was tested only against the first entry.
                                AddRecord(queryResults, profile, GetValuesFormatted(profile));
                            }
                        }
                        else
                        {
                            if (System.Text.RegularExpressions.Regex.IsMatch(value1, @"(^|,\s).*" + targetValue + ".*(,|$)"))
                            {
                                AddRecord(queryResults, profile, GetValuesFormatted(profile));
                            }
                        }
                        break;
                    case "Doesn't contain":
                        if (exact)
                        {
                            // Doesn't contain keeps exactly the profiles that the matching
                            // Contains pattern rejects.
                            if (!System.Text.RegularExpressions.Regex.IsMatch(value1, "(^).*" + targetValue + ".*(,|$)"))
                            {
                                AddRecord(queryResults, profile, GetValuesFormatted(profile));
                            }
                        }
                        else
                        {
                            if (!System.Text.RegularExpressions.Regex.IsMatch(value1, "(^|,\\s).*" + targetValue + ".*(,|$)"))
                            {
                                AddRecord(queryResults, profile, GetValuesFormatted(profile));
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
            return queryResults;
        }
        #endregion

        #region Custom Queries
        /// <summary>
        /// Matches the target as a whole list item: it must follow the start or ", " and be
        /// followed by a comma or the end. Parameters are read as in StudioSearch, but every field
        /// matches against its full formatted text.
        /// </summary>
        public QueryResults CustomQuery(ref Profiles profiles, PredefinedQuery query)
        {
            bool exact = false;

            FieldOperator operatorData = FindOperatorByDescription(query.RunParameters[0]);
            string targetValue = query.RunParameters[1];
            targetValue = System.Text.RegularExpressions.Regex.Escape(targetValue);

            if (query.RunParameters != null && query.RunParameters.Count > 2)
                exact = bool.Parse(query.RunParameters[2]);

            List<string> FieldNames = new List<string>();
            FieldNames.Add(FieldName);
            QueryResults queryResults = new QueryResults(true, FieldNames, null, null, 0);
            foreach (Profile profile in profiles.FilteredProfiles())
            {
                string value1 = GetValuesFormatted(profile);

                switch (operatorData.Symbol)
                {
                    case "Contains":
                        if (exact)
                        {
                            // Exact mode anchors only at the start, so it tests the first item
                            // alone: "(^)DTS(,|$)" matches "DTS, Dolby" but not "Dolby, DTS".
                            if (System.Text.RegularExpressions.Regex.IsMatch(value1, "(^)" + targetValue + "(,|$)"))
                            {
                                AddRecord(queryResults, profile, GetValuesFormatted(profile));
                            }
                        }
                        else
                        {
                            // For example, "Dolby, DTS" matches target "DTS" through ", DTS" at
                            // the end, but "DTS-HD" does not, because "-" is neither a comma nor
                            // the end.
                            if (System.Text.RegularExpressions.Regex.IsMatch(value1, @"(^|,\s)" + targetValue + "(,|$)"))
                            {
                                AddRecord(queryResults, profile, GetValuesFormatted(profile));
                            }
                        }
                        break;
                    case "Doesn't contain":
                        if (exact)
                        {
                            // Profiles whose first item is not the target are kept, including
                            // profiles with empty text.
                            if (!System.Text.RegularExpressions.Regex.IsMatch(value1, "(^)" + targetValue + "(,|$)"))
                            {
                                AddRecord(queryResults, profile, GetValuesFormatted(profile));
                            }
                        }
                        else
                        {
                            if (!System.Text.RegularExpressions.Regex.IsMatch(value1, @"(^|,\s)" + targetValue + "(,|$)"))
                            {
                                AddRecord(queryResults, profile, GetValuesFormatted(profile));
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
            return queryResults;
        }

        /// <summary>
        /// Adds to Profiles and FieldValues together, so row n of FieldValues stays aligned with
        /// profile n.
        /// </summary>
        private void AddRecord(QueryResults results, Profile profile, string value1)
        {
            results.Profiles.Add(profile);
            List<string> fieldValues = new List<string>();
            fieldValues.Add(value1);
            results.FieldValues.Add(fieldValues);
        }
        #endregion

        #region Queries for Missing Data
        /// <summary>
        /// Lists profiles whose GetValues list is empty. It calls Count on that list, so the
        /// subclass must return a list rather than null.
        /// </summary>
        public QueryResults MissingData(ref Profiles profiles, PredefinedQuery query)
        {
            QueryResults queryResults = new QueryResults(true, null, null, null, 0);

            foreach (Profile profile in profiles.FilteredProfiles())
            {
                List<int> values = GetValues(profile);
                
                if (values.Count == 0)
                {
                    queryResults.Profiles.Add(profile);
                }
            }
            return queryResults;
        }

        protected abstract List<int> GetValues(Profile profile);

        protected abstract string GetValuesFormatted(Profile profile);

        /// <summary>
        /// The optional RunParameters[0] is a firstOnly flag. When it is set, only each profile's
        /// first value is tallied.
        /// </summary>
        public QueryResults BreakdownByValue(ref Profiles profiles, PredefinedQuery query)
        {
            bool firstOnly = false;
            if (query.RunParameters != null && query.RunParameters.Count > 0)
                firstOnly = bool.Parse(query.RunParameters[0]);

            List<string> fieldheaders = new List<string>();
            fieldheaders.Add(FieldName);
            fieldheaders.Add("Count");
            fieldheaders.Add("Percentage");

            // Studios and media companies register StudioSearch as their custom query.
            PredefinedQuery customQuery = FindPredefinedQueryByRunQuery(new RunQueryDelegate(CustomQuery)) ?? FindPredefinedQueryByRunQuery(new RunQueryDelegate(StudioSearch));
            // The custom and missing-data queries found on this field go into the result, and each
            // row below supplies the parameters for rerunning one of them.
            QueryResults queryResults = new QueryResults(false, fieldheaders, customQuery, FindPredefinedQueryByRunQuery(new RunQueryDelegate(MissingData)), 0);
            int missingCount = 0, profileCount = 0;
            // Value ids index this array directly, so they must lie in 0..DataCollection.Count-1.
            int[] itemCounts = new int[DataCollection.Count];

            foreach (Profile profile in profiles.FilteredProfiles())
            {
                List<int> values = GetValues(profile);
                // An exception for a profile, such as an id outside itemCounts, is caught. Counts
                // already added for that profile stay, but profileCount is not incremented for it.
                try
                {
                    int loops;
                    // For example, values [3, 5] with firstOnly set count only id 3, while a
                    // profile with no values runs no loop but still adds to profileCount.
                    if (firstOnly && values.Count > 0)
                        loops = 1;
                    else
                        loops = values.Count;

                    for (int i = 0; i < loops; i++)
                    {
                        if (!DataCollection.ValueMissing(values[i]))
                        {
                            itemCounts[values[i]]++;
                        }
                        else
                        {
                            // Missing is tallied per value, not per profile, so one profile can
                            // add more than one to it.
                            missingCount++;
                        }
                    }
                    profileCount++;
                }
                catch(Exception ex)
                {
                    string debug = ex.Message;
                }
            }

            
            if (missingCount > 0)
            {
                List<string> fieldValues = new List<string>();
                List<string> linkParameters = new List<string>();
                fieldValues.Add("Missing");
                fieldValues.Add(missingCount.ToString());
                // The fraction is rounded to three places and then shown as a percentage with one
                // decimal: 3 of 8 gives 0.375, shown as "37.5%", and 1 of 3 gives 0.333, shown as
                // "33.3%".
                decimal percent = Math.Round((decimal)missingCount / (decimal)profileCount, 3);
                fieldValues.Add(string.Format("{0:0.0%}",percent));
                // The Missing row links with the "<UseAlternate>" marker and an empty value
                // instead of an operator and a value.
                linkParameters.Add("<UseAlternate>");
                linkParameters.Add(string.Empty);
                // When a firstOnly flag was given, it is passed on as the third link parameter,
                // the position that CustomQuery and StudioSearch read as their exact flag.
                if (query.RunParameters != null && query.RunParameters.Count > 0)
                    linkParameters.Add(firstOnly.ToString());
                queryResults.FieldValues.Add(fieldValues);
                queryResults.LinkParameters.Add(linkParameters);
            }


            // Rows come out in value id order, and ids with a zero count are left out.
            for (int i = 0; i < itemCounts.Length; i++)
            {
                if (itemCounts[i] > 0)
                {
                    List<string> fieldValues = new List<string>();
                    List<string> linkParameters = new List<string>();

                    fieldValues.Add(DataCollection.GetValue(i));
                    fieldValues.Add(itemCounts[i].ToString());
                    decimal percent = Math.Round((decimal)itemCounts[i] / (decimal)profileCount, 3);
                    fieldValues.Add(string.Format("{0:0.0%}", percent));

                    linkParameters.Add("Contains");
                    linkParameters.Add(DataCollection.GetValue(i));
                    if (query.RunParameters != null && query.RunParameters.Count > 0)
                        linkParameters.Add(firstOnly.ToString());

                    queryResults.FieldValues.Add(fieldValues);
                    queryResults.LinkParameters.Add(linkParameters);
                }
            }
            return queryResults;
        }

        /// <summary>
        /// Flags profiles whose Commentary feature disagrees with their tracks: the feature is set
        /// with neither a commentary audio track nor a commentary subtitle, or it is clear while
        /// either one exists.
        /// </summary>
        public QueryResults BadCommentaryData(ref Profiles profiles, PredefinedQuery query)
        {
            QueryResults queryResults = new QueryResults(true, null, null, null, 0);

            foreach (Profile profile in profiles.FilteredProfiles())
            {
                if ((profile.HasCommentaryFeature && !profile.HasCommentaryAudio && !profile.HasCommentarySubtitle) ||
                    (!profile.HasCommentaryFeature && (profile.HasCommentaryAudio || profile.HasCommentarySubtitle)))
                {
                    queryResults.Profiles.Add(profile);
                }
            }
            return queryResults;
        }
        #endregion
    }
}
