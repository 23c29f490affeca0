/*
 * Queries profiles on a field whose value is an index into a fixed list of descriptions held by an
 * IDataCollection. Derived classes supply the field name, GetValue for the raw index and
 * GetValueFormatted for its description, and they register which of the shared queries they offer.
 * CustomQuery filters by an equal or not-equal description, MissingData lists profiles whose index
 * the collection treats as missing, BreakdownByValue counts profiles per value, and
 * MismatchedCurrencies compares two currency fields. The breakdown links each row back to
 * CustomQuery and its missing row to MissingData. Field names containing Currency add a price
 * column and a culture entry per row.
 */
using System;
using System.Collections.Generic;
using Cyretix.DatabaseQuery.Properties;

namespace Cyretix.DatabaseQuery
{
	internal abstract class EnumerableField : Field
	{
		#region Constructor
		public EnumerableField()
		{
			this.Operators.Add(new FieldOperator("=", "Equals"));
			this.Operators.Add(new FieldOperator("<>", "Not equal to"));
		}
		#endregion

		#region Abstract property definitions
		public abstract override string FieldName { get; }
		public abstract override Tabs TabType { get; }
		public abstract IDataCollection DataCollection { get; }
		#endregion

		#region Abstract method definitions
		protected abstract int GetValue(Profile profile);
		protected abstract string GetValueFormatted(Profile profile);

		public QueryResults CustomQuery(ref Profiles profiles, PredefinedQuery query)
		{
			// RunParameters[0] is the operator description and RunParameters[1] is the description
			// to compare against, the same order BreakdownByValue writes into its row links.
			FieldOperator op = this.FindOperatorByDescription(query.RunParameters[0]);
			string value = query.RunParameters[1];

			//set up resulting record set headings
			List<string> fields = new List<string>();
			fields.Add(this.FieldName);
			if(this.FieldName.Contains("Currency"))
			{
				fields.Add("Price");
			}
			QueryResults results = new QueryResults(true, fields, null, null);

			//get all the data first so we can sort and order the results
			foreach (Profile profile in profiles.FilteredProfiles()) //iterate list
			{
				//if searching on an owned field, check whether the profile is wishlisted
				bool profileIsWishlist = false;
				// For field names containing Purchase, a profile whose collection type is Wishlist
				// is left out unless the TreatWishlistAsOwned setting is on; every other field
				// keeps all profiles.
				if(this.FieldName.Contains("Purchase"))
				{
					if(Settings.Default.TreatWishlistAsOwned || profile.CollectionTypeDescription != "Wishlist")
					{
						profileIsWishlist = false;
					}
					else
					{
						profileIsWishlist = true;
					}
				}
				
				if(!profileIsWishlist)
				{
					string value1 = this.GetValueFormatted(profile);

					//dont include empty values
					if (!string.IsNullOrEmpty(value1))
					{
						// Matching is on the formatted description, so the run value must be
						// spelled exactly as the collection writes it; profiles with an empty
						// description are excluded from both = and <>.
						switch (op.Symbol)
						{
							case "=":
								if (value1 == value) { this.AddRecord(results, profile, value1); }
								break;
							case "<>":
								if (value1 != value) { this.AddRecord(results, profile, value1); }
								break;
							default:
								break;
						}
					}//end if										
				}
			}

			return results;
		}

		private void AddRecord(QueryResults results, Profile profile, string value1)
		{
			results.Profiles.Add(profile);

			List<string> profileRecord = new List<string>();
				
			profileRecord.Add(value1);

			//special handling for price columns
			if(this.FieldName.Contains("Currency"))
			{
				// SRP Currency rows take the SRP price and currency; any other currency field
				// takes the purchase price. The currency index goes into CultureIndex, so each
				// price row has its own culture.
				if(this.FieldName == "SRP Currency")
				{
					profileRecord.Add(profile.SRPFormatted);

					//save culture
					results.CultureIndex.Add(profile.SRPCurrency);
				}
				else
				{
					profileRecord.Add(profile.PurchasePriceFormatted);

					//save culture
					results.CultureIndex.Add(profile.PurchasePriceCurrency);
				}
			}

			results.FieldValues.Add(profileRecord);
		}

		public QueryResults MissingData(ref Profiles profiles, PredefinedQuery query)
		{
			QueryResults results = new QueryResults(true, null, null, null);

			foreach (Profile profile in profiles.FilteredProfiles())
			{
				// The collection decides which raw index counts as missing.
				if (this.DataCollection.ValueMissing(this.GetValue(profile)))
				{
					results.Profiles.Add(profile);
				}
			}

			return results;
		}

		public QueryResults BreakdownByValue(ref Profiles profiles, PredefinedQuery query)
		{
			List<string> fields = new List<string>();
			fields.Add(this.FieldName);
			fields.Add("Count");
			fields.Add("Percentage");
			if (this.FieldName.Contains("Currency")) { fields.Add("Total Price"); }

			// Both queries are looked up by delegate among this field's registered predefined
			// queries and handed to the results for the row links.
			PredefinedQuery drillDownPredefinedQuery = this.FindPredefinedQueryByRunQuery(new RunQueryDelegate(this.CustomQuery));
			PredefinedQuery missingDataPredefinedQuery = this.FindPredefinedQueryByRunQuery(new RunQueryDelegate(this.MissingData));
			QueryResults results = new QueryResults(false, fields, drillDownPredefinedQuery, missingDataPredefinedQuery);
			// Rows are written below in a chosen order, so sorting of the results is turned off.
			results.Sort = false;

			int missing = 0;
			int total = 0;
			// data counts profiles per collection index and totals sums their prices. Both arrays
			// are sized to the collection, so a value outside 0 to Count-1 throws inside the try
			// block.
			int[] data = new int[this.DataCollection.Count];
			double[] totals = new double[this.DataCollection.Count];
			double totalTotals = 0;
			
			//get all the data first so we can sort and order the results
			foreach (Profile profile in profiles.FilteredProfiles()) //iterate list
			{
				int value = GetValue(profile);

				try
				{
					if (!this.DataCollection.ValueMissing(value))
					{
						if(this.FieldName.Equals("Collection Type"))
						{
							// Collection Type values are shifted down by one before indexing, so
							// for that field a stored 1 is counted in slot 0.
							value--;
						}

						data[value]++;
						if (this.FieldName.Contains("Currency"))
						{
							if (this.FieldName == "SRP Currency")
							{
								// Prices are divided by 10000, so a stored 129900 adds 12.99 to
								// the total for that currency.
								totals[value] += ((double)profile.SRPValue / 10000);
							}
							else
							{
								totals[value] += ((double)profile.PurchasePriceValue / 10000);
							}
						}
					}
					else
					{
						// Missing values are only counted, and their prices go into totalTotals
						// for the Missing row.
						missing++;
						if (this.FieldName.Contains("Currency"))
						{
							if (this.FieldName == "SRP Currency")
							{
								totalTotals += ((double)profile.SRPValue / 10000);
							}
							else
							{
								totalTotals += ((double)profile.PurchasePriceValue / 10000);
							}
						}
					}
					// total is reached only when the profile's index did not throw, so a profile
					// skipped by the catch is left out of every percentage.
					total++;
				}
#pragma warning disable 0168
				catch (Exception e)
#pragma warning restore 0168
				{
				}
			}

			//write out the missing datarow
			decimal runningPercent = new decimal(0, 0, 0, false, 1);
			// The Missing row comes first. Its rounded share seeds runningPercent, and its link
			// carries the <UseAlternate> marker where other rows put an operator description.
			if (missing > 0)
			{
				var item = new List<string>();
				var param = new List<string>();
				item.Add("Missing");
				item.Add(missing.ToString());
				var percentage = Math.Round(((decimal)missing / (decimal)total), 3);
				item.Add(string.Format("{0:0.0%}", percentage));
				if (this.FieldName.Contains("Currency"))
				{
					item.Add(Profile.FormatMoney(0, totalTotals));
					results.CultureIndex.Add(0); //culture for missing data doesnt matter since its not shown in report
				}
				runningPercent = percentage;
				param.Add("<UseAlternate>");
				param.Add(string.Empty);
				results.FieldValues.Add(item);
				results.LinkParameters.Add(param);
			}

			//write out the datarows
			List<string> datacollectionDescriptions = new List<string>();
			// Each description is tagged with ~ and its collection index, so after an alphabetical
			// sort the original index can still be read back for the counts.
			for (int ctr = 0; ctr < this.DataCollection.Count; ctr++)
			{
				//sorting hack to only sort the first data column
				datacollectionDescriptions.Add(DataCollection.GetValue(ctr) + "~" + ctr.ToString());
			}
			//sort alphabetically		
			if(this.FieldName != "Rating" && this.FieldName != "Media Type" && this.FieldName != "Collection Type")
			{
				// Rating, Media Type and Collection Type keep the collection's own order; all
				// other fields are sorted by description.
				datacollectionDescriptions.Sort();
			}

			int lastItemToDisplay = 0;
			// Scanning from the end finds the last listed entry with a nonzero count. If none has
			// one, lastItemToDisplay stays 0 and the loop below writes no value rows.
			for (int ctr = (datacollectionDescriptions.Count-1); ctr >= 0; ctr--)
			{
				string[] valueData = datacollectionDescriptions[ctr].Split(new char[] { '~' });
				string datacollectionDescription = valueData[0];
				int datacollectionIndex = int.Parse(valueData[1]);

				//only list the last value if there are matches for it
				if (data[datacollectionIndex] > 0)
				{
					lastItemToDisplay = ctr;
					break;
				}
			}

			for (int ctr = 0; ctr <= lastItemToDisplay; ctr++)
			{
				//sorting hack to only sort the first data column
				string[] valueData = datacollectionDescriptions[ctr].Split(new char[] { '~' });
				string datacollectionDescription = valueData[0];
				int datacollectionIndex = int.Parse(valueData[1]);

				if (data[datacollectionIndex] > 0)
				{
					List<string> record = new List<string>();
					List<string> paramList = new List<string>();
					record.Add(datacollectionDescription);
					record.Add(data[datacollectionIndex].ToString());
					decimal percentage;
					// The last row takes 1.0 minus the running sum, floored at 0.0, so the shown
					// percentages add up to 100%. With three values counted once each out of 3,
					// the rows read 33.3%, 33.3% and 33.4%.
					if (ctr == lastItemToDisplay)
					{
						percentage = 
							((new decimal(10, 0, 0, false, 1) - runningPercent) < new decimal(0, 0, 0, false, 1) ?
							new decimal(0, 0, 0, false, 1) : new decimal(10, 0, 0, false, 1) - runningPercent);
						record.Add(string.Format("{0:0.0%}", percentage));
					}
					else
					{
						percentage = Math.Round(((decimal)data[datacollectionIndex] / (decimal)total), 3);
						record.Add(string.Format("{0:0.0%}", percentage));
						runningPercent += percentage;
					}
					if (this.FieldName.Contains("Currency")) 
					{ 
						// The collection index is passed to FormatMoney as the currency, and the
						// same index is saved in CultureIndex for this row.
						record.Add(Profile.FormatMoney(datacollectionIndex, totals[datacollectionIndex])); 
						
						//save culture
						if(this.FieldName == "SRP Currency")
						{
							results.CultureIndex.Add(datacollectionIndex);
						}
						else
						{
							results.CultureIndex.Add(datacollectionIndex);
						} 
					}
					// The link parameters match what CustomQuery reads: Equals as the operator
					// description and this row's description as the value.
					paramList.Add("Equals");
					paramList.Add(datacollectionDescription);
					results.FieldValues.Add(record);
					results.LinkParameters.Add(paramList);
				}
			}

			return results;
		}

		/**
		 * this query returns all profiles that have SRP Currency != Purchase Price Currency
		 */
		public QueryResults MismatchedCurrencies(ref Profiles profiles, PredefinedQuery query)
		{
			//set up resulting record set headings
			List<string> fields = new List<string>();
			fields.Add("SRP Currency");
			fields.Add("Purchase Price Currency");
			QueryResults results = new QueryResults(true, fields, null, null);

			//get all the data first so we can sort and order the results
			foreach (Profile profile in profiles.FilteredProfiles()) //iterate list
			{
				// A profile is listed only when its SRP and purchase price currency indexes
				// differ.
				if (profile.SRPCurrency != profile.PurchasePriceCurrency)
				{
					//if configured, test whether this profile is wishlisted and if so, skip to next profile
					if (Settings.Default.TreatWishlistAsOwned || profile.CollectionTypeDescription != "Wishlist")
					{
						// Each row shows both formatted prices and stores the SRP currency as its
						// culture.
						results.Profiles.Add(profile);

						List<string> profileRecord = new List<string>();
						profileRecord.Add(profile.SRPFormatted);
						profileRecord.Add(profile.PurchasePriceFormatted);

						//save culture
						results.CultureIndex.Add(profile.SRPCurrency);

						results.FieldValues.Add(profileRecord);
					}
				}				
			}

			return results;
		}
		#endregion
	}

	/// <summary>
	/// The Review Movie field. The base constructor first adds the = and &lt;&gt; operators. This
	/// constructor then offers the custom query, with the review descriptions as combo box choices,
	/// and the breakdown by value.
	/// </summary>
	internal class EnumerableField_ReviewMovie : EnumerableField
	{
		#region Constructor
		public EnumerableField_ReviewMovie()
		{
			//set up the parameters
			QueryParameter parameter1 = new QueryParameter("Find all profiles where: <fieldName>", typeof(FieldOperator), string.Empty, typeof(FieldOperator));
			QueryParameter parameter2 = new QueryParameter(string.Empty, typeof(System.Windows.Forms.ComboBox), string.Empty, typeof(string), this.DataCollection.Values);

			List<QueryParameter> parameters = new List<QueryParameter>();
			parameters.Add(parameter1);
			parameters.Add(parameter2);

			//add custom queries
			this.PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "<custom query>", "Enter your own query down below", parameters, new RunQueryDelegate(this.CustomQuery)));

			//basic queries
			this.PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "Count profiles by movie review", "Get a count of profiles broken down by movie review.", null, new RunQueryDelegate(this.BreakdownByValue)));
		}
		#endregion

		#region Properties
		public override string FieldName
		{
			get { return "Review Movie"; }
		}

		public override Tabs TabType
		{
			get { return Tabs.PersonalInformation; }
		}

		public override IDataCollection DataCollection
		{
			// A new Reviews collection is built on every access.
			get { return new Reviews(); }
		}
		#endregion

		#region Abstract method definitions
		protected override int GetValue(Profile profile)
		{
			return profile.FilmReview;
		}

		protected override string GetValueFormatted(Profile profile)
		{
			// The raw film review index is turned into its description by the same kind of
			// collection that supplies the combo box choices.
			return this.DataCollection.GetValue(profile.FilmReview);
		}
		#endregion
	}
}
