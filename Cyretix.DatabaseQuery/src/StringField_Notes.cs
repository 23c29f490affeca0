/*
 * Defines the notes query field on the Personal Information tab and registers one predefined
 * query, a multiple-keyword search run by the inherited MultiKeywords, with a prompt label, an
 * ignore-case checkbox and five keyword boxes. GetValue supplies each profile's notes, with null
 * replaced by an empty string.
 */
using System.Windows.Forms;
using System.Collections.Generic;

namespace Cyretix.DatabaseQuery
{
	/// <summary>
	/// Handle notes searches.
	/// </summary>
	internal class StringField_Notes : StringField
	{
		public override string FieldName
		{
			get { return "Notes"; }
		}

		public override Tabs TabType
		{
			get { return Tabs.PersonalInformation; }
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public StringField_Notes()
		{
			// The label's control and value types are both Empty and its default is null; it
			// carries only the prompt text.
			QueryParameter readlabel = new QueryParameter(
				"Find all profiles that contain the following words or phrases:",
				typeof(Empty),
				null,
				typeof(Empty),
				null,
				false
			);
			// The box starts checked, since its default is the string "true".
			QueryParameter ignorecase = new QueryParameter(
				"Ignore Case",
				typeof(CheckBox),
				"true",
				typeof(bool),
				null,
				false
			);
			QueryParameter keyword1 = new QueryParameter(
				"Keyword 1:",
				typeof(TextBox),
				string.Empty,
				typeof(string),
				null,
				true
			);
			QueryParameter keyword2 = new QueryParameter(
				"Keyword 2:",
				typeof(TextBox),
				string.Empty,
				typeof(string),
				null,
				true
			);
			QueryParameter keyword3 = new QueryParameter(
				"Keyword 3:",
				typeof(TextBox),
				string.Empty,
				typeof(string),
				null,
				true
			);
			QueryParameter keyword4 = new QueryParameter(
				"Keyword 4:",
				typeof(TextBox),
				string.Empty,
				typeof(string),
				null,
				true
			);
			QueryParameter keyword5 = new QueryParameter(
				"Keyword 5:",
				typeof(TextBox),
				string.Empty,
				typeof(string),
				null,
				true
			);
			List<QueryParameter> parameters = new List<QueryParameter>();
			// All five keyword boxes are flagged CanBeEmpty after construction, matching the
			// description's promise of up to five keywords.
			keyword1.CanBeEmpty = keyword2.CanBeEmpty = keyword3.CanBeEmpty = keyword4.CanBeEmpty = keyword5.CanBeEmpty = true;
			parameters.Add(readlabel);
			parameters.Add(ignorecase);
			parameters.Add(keyword1);
			parameters.Add(keyword2);
			parameters.Add(keyword3);
			parameters.Add(keyword4);
			parameters.Add(keyword5);

			PredefinedQueries.Add(
				new PredefinedQuery(FieldName, 
					"Multiple keyword search",
					"Find all profiles with notes containing up to 5 different keywords",
					parameters,
					MultiKeywords
				)
			);
		}

		/// <summary>
		/// Returns the notes.
		/// </summary>
		/// <param name="profile">Profile</param>
		/// <returns>Notes</returns>
		protected override string GetValue(Profile profile)
		{
			// Null notes become an empty string, so callers always receive a string they can
			// search without a null check.
			if (profile.Notes != null)
				return profile.Notes;
			else
				return "";
		}

	}
}
