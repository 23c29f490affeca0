/*
 * Abstract base for person fields that compares a cast or crew member's birth year with a number
 * the user enters. The constructor builds one custom query from three parameters (operator,
 * integer text box, ignore-accepted-birth-years checkbox) and six comparison operators.
 * CustomQuery picks the cast or crew dictionary by TabType and, for each person, looks through
 * their profiles until it reaches one not skipped by the filter. It then compares that person's
 * birth year and hands any match to AddData. Result rows link through the ListPerson query of a
 * new cast or crew field.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Windows.Forms;
#endregion

namespace Cyretix.DatabaseQuery
{
	abstract class PersonFieldInt : PersonField
	{
		public abstract override string FieldName
		{
			get;
		}

		public abstract override Tabs TabType
		{
			get;
		}

		public PersonFieldInt()
			: base()
		{
			// CustomQuery reads RunParameters by position, so these three must stay in this order:
			// operator at 0, integer at 1 and checkbox flag at 2.
			QueryParameter field1Op1 = new QueryParameter("Find all profiles where: <fieldName>", typeof(FieldOperator), "", typeof(FieldOperator), null, false);
			QueryParameter field1Op2 = new QueryParameter(string.Empty, typeof(TextBox), string.Empty, typeof(int), null, false);
			QueryParameter field2Op1 = new QueryParameter("Ignore Accepted Birth Years", typeof(CheckBox), "false", typeof(bool), null, true);

			List<QueryParameter> customQueryParameters = new List<QueryParameter>();
			customQueryParameters.Add(field1Op1);
			customQueryParameters.Add(field1Op2);
			customQueryParameters.Add(field2Op1);

			this.PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "<custom query>", "Enter your own query down below", customQueryParameters, new RunQueryDelegate(this.CustomQuery)));

			// Each symbol here has a matching case in CustomQuery's switch; an operator with any
			// other symbol would match no case and add nobody.
			this.Operators.Add(new FieldOperator("=", "Equals"));
			this.Operators.Add(new FieldOperator(">", "Greater than"));
			this.Operators.Add(new FieldOperator(">=", "Greater than or equal to"));
			this.Operators.Add(new FieldOperator("<", "Less than"));
			this.Operators.Add(new FieldOperator("<=", "Less than or equal to"));
			this.Operators.Add(new FieldOperator("<>", "Not equal to"));
		}

		protected int GetValue(Profile profile)
		{
			return -1;
		}

		/// <summary>
		/// Runs a custom query
		/// </summary>
		/// <param name="profiles"></param>
		/// <param name="query"></param>
		/// <returns></returns>
		public QueryResults CustomQuery(ref Profiles profiles, PredefinedQuery query)
		{
			FieldOperator modifier = FindOperatorByDescription(query.RunParameters[0]);
			// int.Parse throws on empty or non-numeric text, and bool.Parse accepts "true" or
			// "false" in any case, which the checkbox default "false" satisfies.
			int val = int.Parse(query.RunParameters[1]);
			bool ignoreAcceptedBirthYears = bool.Parse(query.RunParameters[2]);

			DataTable acceptedBirthYears = null;
			List<string> acceptedNameBirthyears = new List<string>();
			if (!ignoreAcceptedBirthYears)
			{
				AcceptedBirthYearsData aby = new AcceptedBirthYearsData();
				acceptedBirthYears = aby.GetData(false, false, null);
				for (int i = 0; i < acceptedBirthYears.Rows.Count; i++)
				{
					// Builds "Name (Year)" keys from the trimmed name, e.g. Name " Sample Actor "
					// with Birth Year 1970 gives "Sample Actor (1970)". These keys are compared by
					// exact string equality with person.NameFirstMiddleLastBirthyear, so the two
					// formats must agree.
					StringBuilder sb = new StringBuilder(acceptedBirthYears.Rows[i]["Name"].ToString().Trim() + " (" + acceptedBirthYears.Rows[i]["Birth Year"] + ")");
					acceptedNameBirthyears.Add(sb.ToString());
				}
			}

			List<string> headers = new List<string>();
			headers.Add("Name");
			headers.Add("Birthyear");
			QueryResults queryResults;
			// Any tab other than Cast gets the crew field's ListPerson query as the link target
			// for result rows.
			if (this.TabType == Tabs.Cast)
			{
				PersonField_Cast pfc = new PersonField_Cast();
				queryResults = new QueryResults(false, headers, pfc.FindPredefinedQueryByRunQuery(new RunQueryDelegate(pfc.ListPerson)), null, 0);
			}
			else
			{
				PersonField_Crew pfc = new PersonField_Crew();
				queryResults = new QueryResults(false, headers, pfc.FindPredefinedQueryByRunQuery(new RunQueryDelegate(pfc.ListPerson)), null, 0);
			}

			//Determine person list to iterate through
			SortedDictionary<string, Person> people;
			if (this.TabType == Tabs.Cast)
				people = profiles.Cast;
			else
				people = profiles.Crew;

			foreach (KeyValuePair<string, Person> kvp in people)
			{
				Person person = kvp.Value;
				string lastName = string.Empty;
				// lastName is set only after a person's birth year has been compared, so the next
				// iteration breaks and each person is added at most once. A person with a zero
				// birth year never sets it, and their profiles are all scanned without effect.
				foreach (PersonProfiles pp in person.PersonProfiles)
				{
					if (lastName != string.Empty)
						break;	//Only add a person once

					if (profiles.SkipProfile(pp.Profile) == false)
					{
						//Get birth year
						int birthYear = person.BirthYear;

						// A person found in the accepted list leaves the profile loop at once, so
						// they are left out entirely, not just for this profile.
						if (!ignoreAcceptedBirthYears && this.MatchWithAcceptedBirthyear(person.NameFirstMiddleLastBirthyear, acceptedNameBirthyears))
							break; //Name is in accepted birth years struct so don't add them to the counts

						// A zero birth year is never compared, so it matches no operator, not even
						// "<>".
						if (birthYear != 0)
						{
							lastName = person.NameBirthyear;
							// For example, "<" with val 1950 adds someone born 1949 but not
							// someone born 1950, while "<=" adds both.
							switch (modifier.Symbol)
							{
								case "=":
									if (birthYear == val)
										this.AddData(queryResults, person);
									break;
								case ">":
									if (birthYear > val)
										this.AddData(queryResults, person);
									break;
								case ">=":
									if (birthYear >= val)
										this.AddData(queryResults, person);
									break;
								case "<":
									if (birthYear < val)
										this.AddData(queryResults, person);
									break;
								case "<=":
									if (birthYear <= val)
										this.AddData(queryResults, person);
									break;
								case "<>":
									if (birthYear != val)
										this.AddData(queryResults, person);
									break;
							}
						}
					}
				}
			}

			return queryResults;
		}

		/// <summary>
		/// Determins if name and birthyear are in a list of strings (accepted nameBirthyears).
		/// </summary>
		/// <param name="nameBirthyear"></param>
		/// <param name="acceptedNameBirthyears"></param>
		/// <returns></returns>
		private bool MatchWithAcceptedBirthyear(string nameBirthyear, List<string> acceptedNameBirthyears)
		{
			// List.Contains uses default string equality, so the match is exact and
			// case-sensitive; a difference in spacing or case means no match.
			if (acceptedNameBirthyears.Contains(nameBirthyear))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Adds data to the query results
		/// </summary>
		/// <param name="results"></param>
		/// <param name="person"></param>
		private void AddData(QueryResults results, Person person)
		{
			// The three lists are appended together, so index i in FieldValues, LinkParameters and
			// ColoredNames always describes the same person. Values follow the Name and Birthyear
			// header order.
			List<string> values = new List<string>();
			List<string> links = new List<string>();
			List<string> colored = new List<string>();
			values.Add(person.Name);
			values.Add(person.BirthYear.ToString());
			links.Add(person.NameBirthyear);
			links.Add(this.TabType.ToString());
			links.Add("true");
			colored.Add(person.NameColored);

			results.FieldValues.Add(values);
			results.LinkParameters.Add(links);
			results.ColoredNames.Add(colored);
		}
	}
}
