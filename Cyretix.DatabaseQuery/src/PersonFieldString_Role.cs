/*
 * Adds a Bad roles query to the inherited person-role field. The query scans the role text of
 * every cast member in each profile that is not skipped and returns one row per suspicious role.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using Cyretix.DatabaseQuery;
using System.Text.RegularExpressions;

#endregion

namespace Cyretix.DatabaseQuery
{
	class PersonFieldString_Role : PersonFieldString
	{
		public override string FieldName
		{
			get
			{
				return "Role";
			}
		}

		public override Tabs TabType
		{
			get
			{
				return Tabs.Cast;
			}
		}

		public PersonFieldString_Role() : base()
		{
			this.PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "Bad roles", "Find any roles that have (voice), (uncredited) or no closing parenthesis.", null, new RunQueryDelegate(BadRoleData)));
		}

		#region Run Queries

		public QueryResults BadRoleData(ref Profiles profiles, PredefinedQuery query)
		{
			List<string> headerlist = new List<string>();
			headerlist.Add("Name");
			headerlist.Add("Role");
			QueryResults qr = new QueryResults(true, headerlist, null, null, 0);

			foreach (KeyValuePair<string, Person> node in profiles.Cast)
			{
				Person person = node.Value;				
				foreach (PersonProfiles profile in person.PersonProfiles)
				{
					if (!profiles.SkipProfile(profile.Profile))
					{
						for (int i = 0; i < profile.Part.Count; i++)
						{
							// A role is flagged if its lowercase text contains "(v" or "(u", or if
							// the regex finds an opening parenthesis with no parenthesis after it
							// up to the end. So "Narrator (voice)" and "Guard (young" match, but
							// "Guard (young)" does not; the "(u" test also catches any parenthesis
							// that starts with u.
							if (profile.Part[i].ToLower().Contains("(v") || profile.Part[i].ToLower().Contains("(u") ||
								Regex.IsMatch(profile.Part[i], @"\([^\(\)]*$"))
							{
								List<string> values = new List<string>();
								List<string> colors = new List<string>();
								values.Add(person.NameBirthyear);
								values.Add(profile.Part[i]);
								colors.Add(person.NameBirthyearColored);
								qr.FieldValues.Add(values);
								// Each row adds the profile and one colored name, so a person with
								// several bad roles in one profile produces several rows.
								qr.Profiles.Add(profile.Profile);
								qr.ColoredNames.Add(colors);
							}
						}
					}
				}
			}
			return qr;
		}

		#endregion
	}
}
