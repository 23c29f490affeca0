/*
 * Answers watch-count queries from each profile's disc events. OtherField_Watched registers three
 * queries that read a viewer name (All by default) at index 0 and a count (1 by default) at index
 * 1. WatchedMovies lists profiles watched at least that many times, UnwatchedMovies lists those
 * watched fewer times, and PercentWatched sums both up as two rows linked back to those two
 * queries. A watch counts only for disc events of the Watched type whose trimmed first and last
 * name equal the viewer, or for any viewer when the name is All. Ordered and Wishlist profiles are
 * left out unless TreatWishlistAsOwned is set.
 */
using System;
using System.Collections.Generic;
using Cyretix.DatabaseQuery.Properties;
using Valsafen.DVDProfilerPlugin;

namespace Cyretix.DatabaseQuery
{
	internal abstract class OtherField : Field
	{
		public OtherField()
		{
		}

		#region Abstract property definitions
		public abstract override string FieldName { get; }
		public abstract override Tabs TabType { get; }
		#endregion

		protected int GetValue(Profile profile)
		{
			return -1;
		}
	}

	internal class OtherField_Watched : OtherField
	{
		public OtherField_Watched()
		{
			//percent watched
			QueryParameter percentWatchedParameter1 = new QueryParameter("Watched by: ", typeof(UserInput), "All", typeof(string));
			QueryParameter percentWatchedParameter2 = new QueryParameter(string.Empty, typeof(System.Windows.Forms.TextBox), "1", typeof(int));
			QueryParameter percentWatchedParameter3 = new QueryParameter("or more times", typeof(Empty), string.Empty, typeof(Empty));

			List<QueryParameter> percentWatchedParameters = new List<QueryParameter>();
			percentWatchedParameters.Add(percentWatchedParameter1);
			percentWatchedParameters.Add(percentWatchedParameter2);
			percentWatchedParameters.Add(percentWatchedParameter3);

			this.PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "Percent watched", "Get the percentage of profiles that have been watched.", percentWatchedParameters, new RunQueryDelegate(this.PercentWatched)));

			//watched movies
			QueryParameter WatchedMoviesParameter1 = new QueryParameter("Watched by: ", typeof(UserInput), "All", typeof(string));
			QueryParameter WatchedMoviesParameter2 = new QueryParameter(string.Empty, typeof(System.Windows.Forms.TextBox), "1", typeof(int));
			QueryParameter WatchedMoviesParameter3 = new QueryParameter("or more times", typeof(Empty), string.Empty, typeof(Empty));

			List<QueryParameter> WatchedMoviesParameters = new List<QueryParameter>();
			WatchedMoviesParameters.Add(WatchedMoviesParameter1);
			WatchedMoviesParameters.Add(WatchedMoviesParameter2);
			WatchedMoviesParameters.Add(WatchedMoviesParameter3);

			this.PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "Watched Movies", "List all watched profiles.", WatchedMoviesParameters, new RunQueryDelegate(this.WatchedMovies)));

			//unwatched movies
			QueryParameter unwatchedMoviesParameter1 = new QueryParameter("Unwatched by: ", typeof(UserInput), "All", typeof(string));
			// Unwatched takes just the name and a count, in the same positions as the other two
			// queries read them.
			QueryParameter unwatchedMoviesParameter2 = new QueryParameter("Less than: ", typeof(System.Windows.Forms.TextBox), "1", typeof(int));

			List<QueryParameter> unwatchedMoviesParameters = new List<QueryParameter>();
			unwatchedMoviesParameters.Add(unwatchedMoviesParameter1);
			unwatchedMoviesParameters.Add(unwatchedMoviesParameter2);

			this.PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "Unwatched Movies", "List all unwatched profiles.", unwatchedMoviesParameters, new RunQueryDelegate(this.UnwatchedMovies)));
		}
 
		#region Properties
		public override string FieldName
		{
			get { return "Watched"; }
		}

		public override Tabs TabType
		{
			get { return Tabs.Other; }
		}
		#endregion

		public QueryResults WatchedMovies(ref Profiles profiles, PredefinedQuery query)
		{
			//get parameter info
			string userName = query.RunParameters[0].Trim();
			// The count comes from a text box and is parsed as an int. A profile with exactly that
			// many watches is listed here and not by UnwatchedMovies.
			int minCountParameter = int.Parse(query.RunParameters[1]);

			List<string> fields = new List<string>();
			fields.Add("Times Watched");
			fields.Add("Last Watched");
			fields.Add("Last Watched By");
			QueryResults results = new QueryResults(true, fields, null, null); //watched data needs no currency formatting

			foreach (Profile profile in profiles.FilteredProfiles()) //iterate list
			{
				if (Settings.Default.TreatWishlistAsOwned || (profile.CollectionTypeDescription != "Ordered" && profile.CollectionTypeDescription != "Wishlist"))
				{
					int count = 0;

					foreach (DiscEvent discEvent in profile.DiscEvents)
					{
						// Other disc events are not counted.
						if (discEvent.EventType == (int)DiscEventType.Watched) //only look for actual watched events
						{
							// Names are compared as first name, a space and last name, trimmed, so
							// a viewer with no last name matches on the first name alone; the
							// string comparison is case-sensitive.
							if (userName == "All" || (userName == (discEvent.FirstName + " " + discEvent.LastName).Trim()))
							{
								count++;
							}
						}
					}

					if (count >= minCountParameter)
					{
						List<string> profileRecord = new List<string>();
						profileRecord.Add(count.ToString());
						// Last watched date and user are asked of the whole event list with no
						// viewer passed, so they need not belong to the named viewer.
						profileRecord.Add(profile.DiscEvents.LastWatchedDateString());
						profileRecord.Add(profile.DiscEvents.LastWatchedUser());

						results.FieldValues.Add(profileRecord);
						results.Profiles.Add(profile);
					}
				}
			}
			return results;
		}

		public QueryResults UnwatchedMovies(ref Profiles profiles, PredefinedQuery query)
		{
			//get parameter info
			string userName = query.RunParameters[0].Trim();
			int minCountParameter = int.Parse(query.RunParameters[1]);

			QueryResults results = new QueryResults(true, null, null, null);

			foreach (Profile profile in profiles.FilteredProfiles()) //iterate list
			{
				if (Settings.Default.TreatWishlistAsOwned || (profile.CollectionTypeDescription != "Ordered" && profile.CollectionTypeDescription != "Wishlist"))
				{
					int count = 0;

					foreach (DiscEvent discEvent in profile.DiscEvents)
					{
						if (discEvent.EventType == (int)DiscEventType.Watched) //only look for actual watched events
						{
							if (userName == "All" || (userName == (discEvent.FirstName + " " + discEvent.LastName).Trim()))
							{
								count++;
							}
						}
					}

					// This is the complement of WatchedMovies: with a count of 1, it lists the
					// profiles that have no watch by the viewer.
					if (count < minCountParameter)
					{
						results.Profiles.Add(profile);
					}
				}
			}
			return results;
		}

		public QueryResults PercentWatched(ref Profiles profiles, PredefinedQuery query)
		{
			//get parameter info
			string userName = query.RunParameters[0].Trim();
			int minCountParameter = int.Parse(query.RunParameters[1]);
			
			int total, watched;
			total = watched = 0;

			//set up resulting record set headings
			List<string> fields = new List<string>();
			fields.Add("Status");
			fields.Add("Times Watched");
			fields.Add("Percentage");

			// The two queries are found by delegate and given to the results as the drill-down and
			// alternate targets for the rows below.
			PredefinedQuery watchedQuery = FindPredefinedQueryByRunQuery(new RunQueryDelegate(this.WatchedMovies));
			PredefinedQuery unwatchedQuery = FindPredefinedQueryByRunQuery(new RunQueryDelegate(this.UnwatchedMovies));
			QueryResults results = new QueryResults(false, fields, watchedQuery, unwatchedQuery);

			//get all the data first so we can sort and order the results
			foreach (Profile profile in profiles.FilteredProfiles()) //iterate list
			{
				if (Settings.Default.TreatWishlistAsOwned || (profile.CollectionTypeDescription != "Ordered" && profile.CollectionTypeDescription != "Wishlist"))
				{
					total++;
					// This counts only the watched events of the named viewer, as WatchedMovies does.
					int count = 0;
					foreach (DiscEvent discEvent in profile.DiscEvents)
					{
						if (discEvent.EventType == (int)DiscEventType.Watched && (userName == "All" || (userName == (discEvent.FirstName + " " + discEvent.LastName).Trim())))
						{
							count++;
						}
					}
					if (count >= minCountParameter)
					{
						watched++;
					}
				}
			}

			//write out the datarow				
			if (total > 0)
			{
				// Rows are written only when at least one profile was counted, which also keeps
				// total from being a zero divisor.
				decimal runningPercent = new decimal(0, 0, 0, false, 1);
				List<string> record = new List<string>();
				List<string> paramList = new List<string>();
				record.Add("Watched");
				record.Add(watched.ToString());
				var percentage = Math.Round(((decimal)watched / (decimal)total), 3);
				record.Add(string.Format("{0:0.0%}", percentage));
				runningPercent = percentage;

				// The Watched link carries the name and the count in the order WatchedMovies reads
				// them.
				paramList.Add(userName);
				paramList.Add(minCountParameter.ToString());
				paramList.Add(string.Empty);

				results.FieldValues.Add(record);
				results.LinkParameters.Add(paramList);

				List<string> record2 = new List<string>();
				List<string> paramList2 = new List<string>();
				record2.Add("Unwatched");
				record2.Add((total-watched).ToString());
				// Unwatched shows 1.0 minus the rounded watched share, so the two rows add up to
				// 100%: with 1 of 3 watched, they read 33.3% and 66.7%.
				record2.Add(string.Format("{0:0.0%}", (new decimal(10, 0, 0, false, 1) - runningPercent)));
				// <UseAlternate> comes first, ahead of the name and count that UnwatchedMovies
				// reads.
				paramList2.Add("<UseAlternate>");
				paramList2.Add(userName);
				paramList2.Add(minCountParameter.ToString());

				results.FieldValues.Add(record2);
				results.LinkParameters.Add(paramList2);
			}
			return results;
		}
	}
}
