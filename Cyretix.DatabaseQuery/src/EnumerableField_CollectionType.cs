/*
 * Defines the collection type query field shown on the Other tab and registers three predefined
 * queries: a custom operator-and-value query, a count breakdown and a missing-data search, each
 * run by a method inherited from the base class. Profiles are read through GetValue, which gives
 * the numeric collection type, and GetValueFormatted, which gives its description.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Cyretix.DatabaseQuery
{
	/// <summary>
	/// Handle collection type searches.
	/// </summary>
	internal class EnumerableField_CollectionType : EnumerableField
	{
		public override string FieldName
		{
			get { return "Collection Type"; }
		}

		public override Tabs TabType
		{
			get { return Tabs.Other; }
		}

		/// <summary>
		/// Each read builds a new CollectionTypes instance; the constructor reads it once, to fill
		/// the value list of the custom query.
		/// </summary>
		public override IDataCollection DataCollection
		{
			get
			{
				return new CollectionTypes();
			}
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public EnumerableField_CollectionType()
		{
			// Define the custom queries
			QueryParameter oper = new QueryParameter(
				"Find all profiles where: <fieldName>", 
				typeof(FieldOperator), 
				String.Empty, 
				typeof(FieldOperator), 
				null, 
				false
			);
			// The value choices are taken from the data collection's Values when the field is
			// constructed, so the combo box offers whatever values the collection holds at that
			// moment.
			QueryParameter effect = new QueryParameter(
				String.Empty,
				typeof(ComboBox),
				String.Empty,
				typeof(string),
				this.DataCollection.Values,
				false
			);
			List<QueryParameter> parameters = new List<QueryParameter>();
			parameters.Add(oper);
			parameters.Add(effect);

			PredefinedQueries.Add(
				new PredefinedQuery(FieldName,
					"<custom query>",
					"Enter your own query down below",
					parameters,
					CustomQuery
				)
			);

			// Create a breakdown instance
			PredefinedQueries.Add(
				new PredefinedQuery(FieldName,
					"Count profiles by collection type",
					"Get a count of profiles broken down by collection type.",
					null,
					BreakdownByValue
				)
			);

			// Handle missing data
			PredefinedQueries.Add(new PredefinedQuery(FieldName,
					"Profiles missing collection type",
					"Find all profiles that don't have any collection type.",
					null, MissingData)
			);
		}

		/// <summary>
		/// Returns the collection type.
		/// </summary>
		/// <param name="profile">Profile</param>
		/// <returns>Collection type</returns>
		protected override int GetValue(Profile profile)
		{
			return profile.CollectionType;
		}

		protected override string GetValueFormatted(Profile profile)
		{
			return profile.CollectionTypeDescription;
		}

	}
}
