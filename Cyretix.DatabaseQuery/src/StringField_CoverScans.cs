/*
 * Treats the front cover path as this field's string value and replaces the inherited queries with
 * three image checks that load cover files from disk through System.Drawing. The first filters by
 * width and height on a BackgroundWorker with progress reporting. The second finds covers that are
 * missing or have one fixed byte length and size, and the third finds front and back scans with
 * equal size and dimensions. Each query reads the user's choices from query.RunParameters by
 * position, so the parameter lists built in the constructor fix the indexes the methods read. All
 * three skip profiles for which SkipProfile returns true.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using Cyretix.DatabaseQuery;
using System.ComponentModel;
using System.IO;

#endregion

namespace Cyretix.DatabaseQuery
{
	class StringField_CoverScans : StringField
	{
		public override string FieldName
		{
			get
			{
				return "Cover Scans";
			}
		}

		public override Tabs TabType
		{
			get
			{
				return Tabs.CoverScans;
			}
		}

		public StringField_CoverScans() : base()
		{
			// Clearing drops the base constructor's queries, leaving only the three defined below.
			this.PredefinedQueries.Clear();

			#region 1st query

			QueryParameter qp1 = new QueryParameter("Look at:", typeof(System.Windows.Forms.ComboBox), "Front Cover", typeof(string), new List<string> { "Front Cover", "Back Cover" }, false);
			// qp1 through qp6 land in RunParameters[0] to [5] in this order: side, width
			// comparison, width, And/Or, height comparison, height.
			QueryParameter qp2 = new QueryParameter("Width:", typeof(System.Windows.Forms.ComboBox), "Ignore", typeof(string), new List<string> { "Ignore", "Equals", "Greater than", "Greater than or equal to", "Less than", "Less than or equal to", "Not equal to" }, true);
			QueryParameter qp3 = new QueryParameter(string.Empty, typeof(System.Windows.Forms.TextBox), string.Empty, typeof(int), null, false);
			QueryParameter qp4 = new QueryParameter(string.Empty, typeof(System.Windows.Forms.ComboBox), "And", typeof(string), new List<string> { "And", "Or" }, false);
			QueryParameter qp5 = new QueryParameter("Height:", typeof(System.Windows.Forms.ComboBox), "Ignore", typeof(string), new List<string> { "Ignore", "Equals", "Greater than", "Greater than or equal to", "Less than", "Less than or equal to", "Not equal to" }, true);
			QueryParameter qp6 = new QueryParameter(string.Empty, typeof(System.Windows.Forms.TextBox), string.Empty, typeof(int), null, false);

			List<QueryParameter> qps1 = new List<QueryParameter>();
			// Both size boxes may be left blank, because CustomImageQuery parses a box only when
			// its comparison is not Ignore.
			qp3.CanBeEmpty = true;
			qp6.CanBeEmpty = true;
			qps1.Add(qp1);
			qps1.Add(qp2);
			qps1.Add(qp3);
			qps1.Add(qp4);
			qps1.Add(qp5);
			qps1.Add(qp6);

			// No plain delegate is given; this query runs through RunQueryProgress instead, which
			// receives the worker used for cancellation and progress.
			PredefinedQuery query1 = new PredefinedQuery(this.FieldName, "<custom query>", "Enter your own query down below", qps1, null);
			query1.ShowProgress = true;
			query1.RunQueryProgress = new RunQueryProgressDelegate(CustomImageQuery);

			this.PredefinedQueries.Add(query1);

			#endregion

			#region 2nd query

			// Only this query offers Both Covers; the custom query treats any side other than
			// Front Cover as the back.
			QueryParameter qp11 = new QueryParameter("Look at:", typeof(System.Windows.Forms.ComboBox), "Front Cover", typeof(string), new List<string> { "Front Cover", "Back Cover", "Both Covers" }, false);

			List<QueryParameter> qps2 = new List<QueryParameter>();
			qps2.Add(qp11);

			PredefinedQuery query2 = new PredefinedQuery(this.FieldName, "Profiles missing cover scans", "Find all profiles missing a cover scan.  NOTE: This is accomplished by looking at the width and height of the image, so it may return false positives.", qps2, new RunQueryDelegate(FindMissingCoverScans));

			this.PredefinedQueries.Add(query2);

			#endregion

			#region 3rd query
			
			PredefinedQuery query3 = new PredefinedQuery(this.FieldName, "Matching cover scans", "Find all profiles where the front and back scans match.  NOTE: This is accomplished by looking at the width, height and file sizes of the images, so it may return false positives.", null, new RunQueryDelegate(FindMatchingCovers));

			this.PredefinedQueries.Add(query3);

			#endregion
		}

		protected override string GetValue(Profile profile)
		{
			// A null front cover path is returned as an empty string.
			if (profile.FrontCover != null)
				return profile.FrontCover;
			else
				return "";
		}

		#region Run Queries

		public QueryResults CustomImageQuery(ref Profiles profiles, PredefinedQuery query, BackgroundWorker worker, DoWorkEventArgs e)
		{
			// Each criterion stays 0 while its comparison is Ignore, and in that case the value is
			// never compared.
			int criteria1 = 0, criteria2 = 0;

			string side = query.RunParameters[0];
			string criteria1com = query.RunParameters[1];
			if (criteria1com != "Ignore")
			{
				// A size that is not an integer makes the whole query return null rather than an
				// empty result.
				if (!int.TryParse(query.RunParameters[2], out criteria1))
					return null;
			}
			
			string andor = query.RunParameters[3];
			
			string criteria2com = query.RunParameters[4];
			if (criteria2com != "Ignore")
			{
				if (!int.TryParse(query.RunParameters[5], out criteria2))
					return null;
			}

			int count = profiles.Count;

			List<string> headerlist = new List<string>();
			headerlist.Add("Cover Size");

			QueryResults retval = new QueryResults(true, headerlist, null, null, 0);

			for (int i = 0; i < count; i++)
			{
				// On cancellation the worker is marked cancelled and null is returned, which
				// discards the rows gathered so far.
				if (worker.CancellationPending)
				{
					e.Cancel = true;
					return null;
				}

				Profile profile = profiles[i];

				bool match1 = false;
				bool match2 = false;

				bool notfound = false;

				if (!profiles.SkipProfile(profile))
				{
					// Profiles are skipped when the searched side has no cover path.
					if (!string.IsNullOrEmpty(side == "Front Cover" ? profile.FrontCover : profile.BackCover))
					{
						System.Drawing.Image image = null;
						System.IO.FileInfo file = null;

						if (side == "Front Cover")
						{
							try
							{	
								// Image.FromFile throws for a file that is gone and
								// OutOfMemoryException for one it cannot decode; both count as not
								// found.
								image = System.Drawing.Image.FromFile(profile.FrontCover);
							}
							catch (Exception e1)
							{
								notfound = true;
							}

							// notfound stays false only when the image loaded and the file exists,
							// so image is never null inside the block below.
							file = new System.IO.FileInfo(profile.FrontCover);
						}
						else
						{
							try
							{
								image = System.Drawing.Image.FromFile(profile.BackCover);	
							}
							catch (Exception e1)
							{
								notfound = true;
							}

							file = new System.IO.FileInfo(profile.BackCover);
						}

						if (file.Exists == false)
							notfound = true;

						if (notfound == false)
						{						
							// The width test sets match1 according to the chosen operator; with
							// Ignore, match1 stays false.
							if (criteria1com != "Ignore")
							{
								switch (criteria1com)
								{
									case "Equals":
										if (image.Width == criteria1)
											match1 = true;
										break;
									case "Greater than":
										if (image.Width > criteria1)
											match1 = true;
										break;
									case "Greater than or equal to":
										if (image.Width >= criteria1)
											match1 = true;
										break;
									case "Less than":
										if (image.Width < criteria1)
											match1 = true;
										break;
									case "Less than or equal to":
										if (image.Width <= criteria1)
											match1 = true;
										break;
									case "Not equal to":
										if (image.Width != criteria1)
											match1 = true;
										break;
								}
							}

							bool added = false;

							if (match1)
							{
								// A width match is enough when the joiner is Or or the height
								// comparison is Ignore, so the row is added now and the height
								// test is skipped. For example, width Greater than 500 with height
								// Ignore lists a 600x800 image here.
								if (andor == "Or" || criteria2com == "Ignore")
								{
									List<string> fieldvalues = new List<string>();
									// The {3:0,0} format prints the byte count with the current
									// culture's group separator, for example 25000 as 25,000 under
									// en-US.
									fieldvalues.Add(string.Format("{0}: {1}x{2} ({3:0,0} bytes)", side, image.Width, image.Height, file.Length));
									retval.FieldValues.Add(fieldvalues);
									retval.Profiles.Add(profile);
									added = true;
								}
							}
							
							// The height test runs only when no row has been added yet; otherwise
							// match2 stays false.
							if (!added && criteria2com != "Ignore")
							{
								switch (criteria2com)
								{
									case "Equals":
										if (image.Height == criteria2)
											match2 = true;
										break;
									case "Greater than":
										if (image.Height > criteria2)
											match2 = true;
										break;
									case "Greater than or equal to":
										if (image.Height >= criteria2)
											match2 = true;
										break;
									case "Less than":
										if (image.Height < criteria2)
											match2 = true;
										break;
									case "Less than or equal to":
										if (image.Height <= criteria2)
											match2 = true;
										break;
									case "Not equal to":
										if (image.Height != criteria2)
											match2 = true;
										break;
								}
							}

							// A row is added when the joiner is And and both tests are enabled and
							// match, when it is Or and either test matches, or when width is
							// Ignore and height matches. For example, width Ignore with height
							// Equals 277 passes a 200x277 image through the last case. With both
							// comparisons set to Ignore nothing matches, so the result is empty.
							if (!added &&
								((andor == "And" && ((criteria1com != "Ignore" && match1) && match2)) ||
								(andor == "Or" && (match1 || match2)) ||
								(criteria1com == "Ignore" && match2)))
							{
								List<string> fieldvalues = new List<string>();
								fieldvalues.Add(string.Format("{0}: {1}x{2} ({3:0,0} bytes)", side, image.Width, image.Height, file.Length));
								retval.FieldValues.Add(fieldvalues);
								retval.Profiles.Add(profile);
							}
						}

						// The image is disposed for every profile that reached the load, whether
						// or not it matched.
						if (image != null)
							image.Dispose();
					}
				}

				// Progress uses i before the loop step, so with 4 profiles it reports 0, 25, 50
				// and 75 and never 100.
				worker.ReportProgress((int)(((float)i / (float)count) * 100));
			}

			return retval;
		}

		public QueryResults FindMissingCoverScans(ref Profiles profiles, PredefinedQuery query)
		{
			// side is Front Cover, Back Cover or Both Covers, taken from the single parameter of
			// the second query.
			string side = query.RunParameters[0];

			// match records that the front check already listed this profile, so Both Covers never
			// adds a second row for the back.
			bool match;

			int count = profiles.Count;

			List<string> headerlist = new List<string>();
			headerlist.Add("Cover Size");

			QueryResults retval = new QueryResults(true, headerlist, null, null, 0);

			for (int i = 0; i < count; i++)
			{
				match = false;

				Profile profile = profiles[i];

				if (!profiles.SkipProfile(profile))
				{
					if (side == "Front Cover" || side == "Both Covers")
					{
						// An empty front path is reported as Missing.
						if (string.IsNullOrEmpty(profile.FrontCover))
						{
							List<string> fieldvalues = new List<string>();
							fieldvalues.Add("Missing");
							retval.FieldValues.Add(fieldvalues);
							retval.Profiles.Add(profile);

							match = true;
						}
						else
						{
							FileInfo file = new System.IO.FileInfo(profile.FrontCover);
							// A path to a file that does not exist is reported as Can't read file.
							// An existing file is reported only when its length is exactly 11683
							// bytes and its image is 200 by 277 pixels; any other existing file
							// counts as present, which is why the query description warns of false
							// positives.
							if (file.Exists == false)
							{
								List<string> fieldvalues = new List<string>();
								fieldvalues.Add("Can't read file");
								retval.FieldValues.Add(fieldvalues);
								retval.Profiles.Add(profile);

								match = true;
							}
							else if (file.Length == 11683)
							{
								System.Drawing.Image image = null;
								bool notfound = false;

								try
								{
									image = System.Drawing.Image.FromFile(profile.FrontCover);
								}
								catch (Exception e1)
								{
									// Any failure to load the front image is reported as Can't
									// read image dimensions and counts as a match.
									List<string> fieldvalues = new List<string>();
									fieldvalues.Add("Can't read image dimensions");
									retval.FieldValues.Add(fieldvalues);
									retval.Profiles.Add(profile);

									notfound = true;
									match = true;
								}

								if ((!notfound) && (image.Width == 200 && image.Height == 277))
								{
									List<string> fieldvalues = new List<string>();
									// For Both Covers the row also tries to describe the back
									// cover, and falls back to the front-only text if the back
									// cannot be read.
									if (side == "Front Cover")
										fieldvalues.Add(string.Format("Front Cover: {0}x{1} ({2:0,0} bytes)", image.Width, image.Height, file.Length));
									else
									{
										try
										{
											FileInfo file2 = new System.IO.FileInfo(profile.BackCover);
											System.Drawing.Image image2 = System.Drawing.Image.FromFile(profile.BackCover);

											fieldvalues.Add(string.Format("Front Cover: {0}x{1} ({2:0,0} bytes); Back Cover: {3}x{4} ({5:0,0} bytes)", image.Width, image.Height, file.Length, image2.Width, image2.Height, file2.Length));
										}
										catch (Exception)
										{
											fieldvalues.Add(string.Format("Front Cover: {0}x{1} ({2:0,0} bytes)", image.Width, image.Height, file.Length));
										}
									}

									retval.FieldValues.Add(fieldvalues);
									retval.Profiles.Add(profile);

									match = true;
								}
							}
						}
					}

					if (side == "Back Cover" || side == "Both Covers")
					{
						// The back is checked only when the front check added nothing, which is
						// always the case when Back Cover alone is chosen.
						if (match == false)
						{
							if (string.IsNullOrEmpty(profile.BackCover))
							{
								List<string> fieldvalues = new List<string>();
								fieldvalues.Add("Missing");
								retval.FieldValues.Add(fieldvalues);
								retval.Profiles.Add(profile);
							}
							else
							{
								FileInfo file = new FileInfo(profile.BackCover);
								if (file.Exists == false)
								{
									List<string> fieldvalues = new List<string>();
									fieldvalues.Add("Can't read file");
									retval.FieldValues.Add(fieldvalues);
									retval.Profiles.Add(profile);
								}
								else if (file.Length == 11683)
								{
									System.Drawing.Image image = null;
									bool notfound = false;

									// Only OutOfMemoryException is caught here, so any other
									// exception from loading the back image leaves the method.
									try
									{
										image = System.Drawing.Image.FromFile(profile.BackCover);
									}
									catch (OutOfMemoryException e1)
									{
										List<string> fieldvalues = new List<string>();
										fieldvalues.Add("Can't read image dimensions");
										retval.FieldValues.Add(fieldvalues);
										retval.Profiles.Add(profile);

										notfound = true;
									}

									if ((!notfound) && (image.Width == 200 && image.Height == 277))
									{
										List<string> fieldvalues = new List<string>();
										if (side == "Back Cover")
											fieldvalues.Add(string.Format("Back Cover: {0}x{1} ({2:0,0} bytes)", image.Width, image.Height, file.Length));
										else
										{
											// For Both Covers the front cover is loaded again so
											// the combined text can list the front first and the
											// back second.
											FileInfo file2 = new System.IO.FileInfo(profile.FrontCover);
											System.Drawing.Image image2 = System.Drawing.Image.FromFile(profile.FrontCover);

											fieldvalues.Add(string.Format("Front Cover: {0}x{1} ({2:0,0} bytes); Back Cover: {3}x{4} ({5:0,0} bytes)", image2.Width, image2.Height, file2.Length, image.Width, image.Height, file.Length));
										}

										retval.FieldValues.Add(fieldvalues);
										retval.Profiles.Add(profile);
									}
								}
							}
						}
					}
				}
			}

			return retval;
		}

		public QueryResults FindMatchingCovers(ref Profiles profiles, PredefinedQuery query)
		{
			int count = profiles.Count;

			// No header list is given, and each match adds only the profile, with no field values.
			QueryResults retval = new QueryResults(true, null, null, null, 0);

			for (int i = 0; i < count; i++)
			{
				Profile profile = profiles[i];

				if (!profiles.SkipProfile(profile))
				{
					if (!string.IsNullOrEmpty(profile.FrontCover))
					{
						if (!string.IsNullOrEmpty(profile.BackCover))
						{
							FileInfo file1 = new FileInfo(profile.FrontCover);
							FileInfo file2 = new FileInfo(profile.BackCover);

							// Byte lengths are compared first, so images are loaded only for pairs
							// of existing files of equal size.
							if (file1.Exists && file2.Exists && file1.Length == file2.Length)
							{
								bool notfound = false;
								System.Drawing.Image image1, image2;		
								image1 = image2 = null;

								try
								{
									// If the front image fails with OutOfMemoryException, the back
									// is not loaded and the pair is skipped.
									image1 = System.Drawing.Image.FromFile(profile.FrontCover);
									image2 = System.Drawing.Image.FromFile(profile.BackCover);
								}
								catch (OutOfMemoryException)
								{
									notfound = true;
								}

								// A pair is reported when both dimensions also match; for example,
								// two 500x700 files of the same byte length are listed even if
								// their pixels differ.
								if (!notfound && image1.Width == image2.Width && image1.Height == image2.Height)
								{
									retval.Profiles.Add(profile);
								}
							}
						}
					}
				}
			}

			return retval;
		}

		#endregion
	}
}
