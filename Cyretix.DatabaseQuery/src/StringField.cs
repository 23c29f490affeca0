/*
 * Provides the generic text-field queries: a Contains-or-regex custom search, an all-keywords
 * search and a missing-value listing. Each runs over profiles.FilteredProfiles() and reads the
 * field only through the subclass's GetValue. The constructor registers the custom query and the
 * two operators it accepts. Each query fills a QueryResults, and a value column is written only
 * when a header was created, so FieldValues rows stay aligned with Profiles.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace Cyretix.DatabaseQuery
{
    abstract class StringField : Field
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
        /// Reads this field's text from a profile; the queries below call it several times per
        /// profile and treat null as no value, which the searches skip and MissingData lists.
        /// </summary>
        abstract protected string GetValue(Profile profile);

        public StringField()
        {
            // The three parameters are positional and match RunParameters[0], [1] and [2] as read
            // in CustomQuery: operator description, search text, ignore-case flag.
            QueryParameter QP1 = new QueryParameter("Find all profiles where: <fieldName>", typeof(FieldOperator), "Contains", typeof(FieldOperator));
            QueryParameter QP2 = new QueryParameter(String.Empty, typeof(TextBox), String.Empty, typeof(String));
            QueryParameter ignoreCaseParameter = new QueryParameter("Ignore Case", typeof(CheckBox), "true", typeof(Boolean));
            List<QueryParameter> customQuery = new List<QueryParameter>();
            customQuery.Add(QP1);
            customQuery.Add(QP2);
            customQuery.Add(ignoreCaseParameter);
            // FieldName is read here, inside the base constructor, so a subclass override must not
            // depend on state its own constructor sets.
            this.PredefinedQueries.Add(new PredefinedQuery(FieldName, "<custom query>", "Enter your own query down below",customQuery, this.CustomQuery));

            // The switch in CustomQuery handles only the symbols "Contains" and "Regex"; an
            // operator added here without a matching case selects no profiles.
            this.Operators.Add(new FieldOperator("Contains", "Contains"));
            this.Operators.Add(new FieldOperator("Regex", "Regular Expression"));
        }

        //allow the user to enter in their own custom query
        public QueryResults CustomQuery(ref Profiles profiles, PredefinedQuery query)
        {
            // Parameters are positional: operator description, search text, ignore-case flag; a
            // description that matches no operator gives null and the operator test below throws.
            FieldOperator fieldOperator = FindOperatorByDescription(query.RunParameters[0]);
            String searchValue = query.RunParameters[1];
            Boolean ignoreCase = Boolean.Parse(query.RunParameters[2]);
            // Returns null rather than an empty result when the pattern fails to parse, so callers
            // must handle null.
            if (fieldOperator.Symbol == "Regex" && !IsValidPattern(searchValue))
                return null;

            QueryResults results;
            // Overview, Easter Eggs and Notes get no value column, only the profile list; the same
            // three-name test guards every FieldValues.Add below, so all of these must change
            // together.
            if (FieldName != "Overview" && FieldName != "Easter Eggs" && FieldName != "Notes")
            {
                List<String> header = new List<string>();
                header.Add(FieldName);
                results = new QueryResults(true, header);
            }
            else
            {
                results = new QueryResults(true);
            }

            // FilteredProfiles decides which profiles are searched, and matches are added in that
            // iteration order.
            foreach (Profile profile in profiles.FilteredProfiles())
            {
                switch (fieldOperator.Symbol)
                {
                    case "Contains":
                        // Contains skips both null and empty values, whereas the Regex case skips
                        // only null, so an empty value can still match a pattern such as ^\s*$.
                        String value = GetValue(profile);
                        if (String.IsNullOrEmpty(value))
                            continue;

                        if (ignoreCase)
                        {
                            // Both sides are upper-cased: value "Star Wars" with search "wars"
                            // compares "STAR WARS" with "WARS" and matches.
                            if (value.ToUpper().Contains(searchValue.ToUpper()))
                            {
                                if (FieldName != "Overview" && FieldName != "Easter Eggs" && FieldName != "Notes")
                                {
                                    List<String> fieldValue = new List<string>();
                                    fieldValue.Add(GetValue(profile));
                                    results.FieldValues.Add(fieldValue);
                                }

                                results.Profiles.Add(profile);
                            }
                        }
                        else
                        {
                            // Case-sensitive ordinal String.Contains, so "wars" does not match
                            // "Star Wars".
                            if (value.Contains(searchValue))
                            {
                                if (FieldName != "Overview" && FieldName != "Easter Eggs" && FieldName != "Notes")
                                {
                                    List<String> fieldValue = new List<string>();
                                    fieldValue.Add(GetValue(profile));
                                    results.FieldValues.Add(fieldValue);
                                }

                                results.Profiles.Add(profile);
                            }
                        }

                        break;


                    // The search text is used as a pattern, checked to parse before the loop.
                    case "Regex":
                        if (GetValue(profile) == null)
                            continue;

                        if (ignoreCase)
                        {
                            // Case is ignored through RegexOptions rather than by upper-casing, so
                            // the pattern text is left unchanged.
                            if (Regex.IsMatch(GetValue(profile), searchValue, RegexOptions.IgnoreCase))
                            {
                                if (FieldName != "Overview" && FieldName != "Easter Eggs" && FieldName != "Notes")
                                {
                                    List<String> fieldValue = new List<string>();
                                    fieldValue.Add(GetValue(profile));
                                    results.FieldValues.Add(fieldValue);
                                }

                                results.Profiles.Add(profile);
                            }
                        }
                        else
                        {
                            if (Regex.IsMatch(GetValue(profile), searchValue))
                            {
                                if (FieldName != "Overview" && FieldName != "Easter Eggs" && FieldName != "Notes")
                                {
                                    List<String> fieldValue = new List<string>();
                                    fieldValue.Add(GetValue(profile));
                                    results.FieldValues.Add(fieldValue);
                                }

                                results.Profiles.Add(profile);
                            }
                        }
                        break;
                }
            }

            return results;
        }

        //allow the user to enter in keywords
        public QueryResults MultiKeywords(ref Profiles profiles, PredefinedQuery query)
        {
            //get the query params
            Boolean ignoreCase = Boolean.Parse(query.RunParameters[1]);
            // Five keywords at RunParameters[2] to [6], all of which must occur; RunParameters[0]
            // is not read. An empty keyword matches every value because Contains("") is true, so
            // unused slots can be left blank.
            String keyword1 = query.RunParameters[2];
            String keyword2 = query.RunParameters[3];
            String keyword3 = query.RunParameters[4];
            String keyword4 = query.RunParameters[5];
            String keyword5 = query.RunParameters[6];
            

            //check if the case should match
            if (ignoreCase)
            {
                // Keywords are upper-cased once here and each value once in the loop, e.g. keyword
                // "war" and value "Star Wars" become "WAR" and "STAR WARS".
                keyword1 = keyword1.ToUpper();
                keyword2 = keyword2.ToUpper();
                keyword3 = keyword3.ToUpper();
                keyword4 = keyword4.ToUpper();
                keyword5 = keyword5.ToUpper();
            }


            // No header is given: only matching profiles are returned, without a value column.
            QueryResults results = new QueryResults(true);
            //loop over each profile
            foreach (Profile profile in profiles.FilteredProfiles())
            {
                //get the value
                String value = GetValue(profile);
                if (value == null)
                    continue;
                //check if the case should match
                if (ignoreCase)
                {
                    // Null values were skipped above; MissingData lists them instead.
                    value = value.ToUpper();
                }

                //check if the value matches all keywords
                if (value.Contains(keyword1) && value.Contains(keyword2) && value.Contains(keyword3) && value.Contains(keyword4) && value.Contains(keyword5))
                {
                    results.Profiles.Add(profile);
                }

            }
            return results;
        }

        //lists profiles with a missing fields
        public QueryResults MissingData(ref Profiles profiles, PredefinedQuery query)
        {
            // Null and empty values both count as missing, so subclasses whose GetValue turns null
            // into "" still get those profiles listed.
            QueryResults results = new QueryResults(true);

            //loop over each profile
            foreach (Profile profile in profiles.FilteredProfiles())
            {
                String value = GetValue(profile);
                if (String.IsNullOrEmpty(value))
                {
                    results.Profiles.Add(profile);
                }
            }
            return results;
        }
    }
}
