/*
 * Reads one collection title from an IDVDInfo through the plugin API and keeps it in memory as raw
 * values, display text and quoted comma-separated export rows. The constructor creates the list
 * properties and then calls ReadDVD. ReadDVD fills this instance and also adds new values to
 * lookup lists and person dictionaries owned by the caller, so those collections build up across
 * all profiles read with them. Cast and crew rows are keyed by name and birth year, and each
 * Person links back to this instance. Most Formatted and Description properties recompute their
 * text from the stored values on every read, and GetField and ToString choose among them by field
 * name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Valsafen.DVDProfilerPlugin;

namespace Cyretix.DatabaseQuery
{
    /// <summary>
    /// Marked as not visible to COM, so COM clients of the plugin cannot see this class. Text for
    /// subtitles, audio, features and exclusions is built once during reading and has private
    /// setters, so assigning to the underlying lists later does not change it.
    /// </summary>
    [ComVisible(false)]
    public class Profile
    {
        #region Private member variables

        /// <summary>
        /// Raw title from GetTitle, which may be null or empty. Several getters read this field
        /// directly instead of going through the Title property.
        /// </summary>
        private string _title;
        /// <summary>
        /// Kept as returned, including null. Only the PurchasePlace getter replaces null, so the
        /// substitution happens on every read and never in storage.
        /// </summary>
        private string _purchasePlace;
        /// <summary>
        /// Comma-separated genre names from GetFormattedGenres. ReadDVD splits this to fill Genre1
        /// to Genre5, and AllGenres returns it unchanged apart from null becoming empty.
        /// </summary>
        private string _allGenres;
        private string _sortTitle;
        /// <summary>
        /// May stay null or empty. The OriginalTitle getter decides, through an application
        /// setting, whether the main title stands in for it.
        /// </summary>
        private string _originalTitle;
        /// <summary>
        /// The four cover fields are written only through their property setters, which turn null
        /// into an empty string. They are null only if reading stopped before the cover step.
        /// </summary>
        private string _frontCover;
        private string _backCover;
        private string _frontCoverThumbnail;
        private string _backCoverThumbnail;
        /// <summary>
        /// One numeric genre code per genre name used, in the same order as Genre1 onward. The
        /// field is readonly and created once, so ReadDVD appends to it; calling ReadDVD again on
        /// the same instance adds a second set of codes after the first.
        /// </summary>
        private readonly List<int> _allGenreValues = new List<int>();
        /// <summary>
        /// Set lock IDs, added in ascending order by the probe loop in ReadDVD. The Locks setter
        /// can replace the whole list, and LockDescriptions reads whichever list is current.
        /// </summary>
        private List<int> _locks = new List<int>();
        /// <summary>
        /// The Blu-ray region flags are plain fields because GetBDRegions fills them through out
        /// arguments, and C# does not allow a property as an out argument.
        /// </summary>
        private bool _regionA;
        private bool _regionB;
        private bool _regionC;
        /// <summary>
        /// Also a field so that GetCustomMediaType can write it through out. ReadDVD sets it only
        /// when no standard media flag is set, so for DVD, HD DVD and Blu-ray titles it remains
        /// null.
        /// </summary>
        private string _customMediaTypeName;

        #endregion

        #region Constructor(s)

        /// <summary>
        /// Create a new profile object
        /// </summary>
        public Profile(IDVDProfilerAPI dvdProfilerAPI, IDVDInfo dvd, List<string> allTags,
            List<string> allPurchasePlaces, SortedDictionary<string, Person> cast,
            SortedDictionary<string, Person> crew, SortedDictionary<string, Person> users,
            List<string> allStudios, List<string> allAspectRatios, List<string> allMediaTypes)
        {
            //DVD Variables
            BoxsetContents = new List<String>();

            // The commentary and feature flags start false, and ReadDVD only ever sets them to
            // true. Their final values therefore mean that at least one matching subtitle, audio
            // track or feature was found.
            HasCommentarySubtitle = false;
            HasCommentaryAudio = false;
            HasCommentaryFeature = false;
            HasFeatures = false;

            // Every list is created before ReadDVD runs because ReadDVD only appends and never
            // creates. If reading stops part way, the lists it had not reached yet stay empty
            // rather than null.
            Features = new List<bool>();
            Exclusions = new List<bool>();
            AudioTrackContents = new List<int>();
            AudioTrackFormats = new List<int>();
            AudioTrackChannels = new List<int>();
            Subtitles = new List<int>();
            ProfilePeople = new List<ProfilePeople>();
            Tags = new List<string>();
            // Holds the event history that ReadDVD fills and sorts. The watch and loan queries in
            // GetField and ToString all ask this object.
            DiscEvents = new DiscEvents();
            // The per-disc lists are filled only by the disc loop in ReadDVD. Creating them here
            // lets DiscSize test Count on the layering lists even when the title has no discs.
            Slot = new List<string>();
            Location = new List<string>();
            DualLayeredSideB = new List<bool>();
            DualLayeredSideA = new List<bool>();
            DiscIDSideB = new List<string>();
            DiscIDSideA = new List<string>();
            LabelSideB = new List<string>();
            LabelSideA = new List<string>();
            DescriptionSideB = new List<string>();
            DescriptionSideA = new List<string>();

            // Reading happens inside the constructor, so a new instance is already filled and any
            // read error has already been shown.
            ReadDVD(dvdProfilerAPI, dvd, allTags, allPurchasePlaces, cast, crew, users, allStudios, allAspectRatios, allMediaTypes);
        }

        #endregion

        #region Read()

        /// <summary>
        /// Reads all profile data from the DVD Object
        /// </summary>
        public void ReadDVD(IDVDProfilerAPI dvdProfilerAPI, IDVDInfo dvd, List<string> allTags,
            List<string> allPurchasePlaces, SortedDictionary<string, Person> cast,
            SortedDictionary<string, Person> crew, SortedDictionary<string, Person> users,
            List<string> allStudios, List<string> allAspectRatios, List<string> allMediaTypes)
        {
            
            // Any failure below is reported with the title read so far. The profile then keeps
            // whatever fields were filled before the failure.
            try
            {
                #region DVD Data

                // Reading the title first lets the catch at the end name the profile when any
                // later step throws.
                Title = dvd.GetTitle();
                // The collection type code later controls WishPriorityDescription, which gives
                // text only for type 3, and CollectionTypeDescription looks the code up on each
                // read.
                CollectionType = dvd.GetCollectionType();
                Edition = dvd.GetEdition();
                // The aspect ratio is stored as returned, and null stays null here. Only a
                // non-empty value is offered to the shared list.
                AspectRatio = dvd.GetAspectRatio();
                // Aspect ratios, studios, tags, purchase places and custom media types are added
                // to the shared lists passed in by the caller. Each is added only once, checked
                // with Contains.
                if (!String.IsNullOrEmpty(AspectRatio))
                {
                    if (!allAspectRatios.Contains(AspectRatio))
                    {
                        allAspectRatios.Add(AspectRatio);
                    }
                }

                // Events have their own try block, so a failure here shows a short message and
                // reading goes on with the collection number instead of ending the whole profile.
                try
                {
                    //add disc events
                    if (dvd.GetEventCount() > 0)
                    {
                        // The out targets are declared once outside the loop. Each call overwrites
                        // all five, and their values are copied into a new DiscEvent right away,
                        // so reusing them across passes carries nothing over.
                        String firstName;
                        String lastName;
                        int eventType;
                        DateTime date;
                        String note;

                        // Every event is kept for the watch history. Each person is added to the
                        // shared users dictionary once, keyed as "first last".
                        for (int g = 0; g < dvd.GetEventCount(); g++)
                        {
                            // The event count is read again on each pass of the loop condition.
                            // The index runs from 0 up to that count, and the five values come
                            // back through out arguments in the order of the locals.
                            dvd.GetEventByIndex(g, out firstName, out lastName, out eventType, out date, out note);
                            DiscEvents.Add(new DiscEvent(firstName, lastName, eventType, date, note));

                            //Add "Last Watched By" field
                            string user = firstName + " " + lastName;
                            // A null first or last name joins as empty text, so an event with
                            // neither name is keyed as a single space. The stored Person gets
                            // empty strings in place of the nulls.
                            if (!users.ContainsKey(user))
                            {
                                users.Add(user, new Person(PersonType.Cast,
                                    0, firstName == null ? String.Empty : firstName,
                                    String.Empty, lastName == null ? String.Empty : lastName, 0, String.Empty,
                                    String.Empty, false, false, 0, 0,
                                    null, null));
                            }
                        }
                        // Events are sorted after all of them are added, so any later lookup sees
                        // them in sorted order.
                        DiscEvents.Sort();
                    }
                }
                catch (Exception ex)
                {
                    // Only the exception message is shown here, without the title, because the
                    // title is already known and the user sees this while that profile is being
                    // read.
                    MessageBox.Show("Error: " + ex.Message);
                }

                // The collection number is kept as text and exported as it is. Production year and
                // running time are integers; the running time is in minutes, which
                // RunningTimeFormatted assumes.
                CollectionNumber = dvd.GetCollectionNumber();
                ProductionYear = dvd.GetProductionYear();
                RunningTime = dvd.GetRuntime();

                // Only the case ID is stored. CaseTypeDescription turns it into text through a
                // CaseTypes lookup each time it is read.
                CaseType = dvd.GetCaseID();

                bool dvdMedia;
                bool hdDvdMedia;
                bool bluRayMedia;

                // The three flags are independent. A combo disc can have DVD and Blu-ray or DVD
                // and HD DVD set together, which MediaType and MediaTypeFormatted report as combo
                // types.
                dvd.GetMediaTypes(out dvdMedia, out hdDvdMedia, out bluRayMedia);
                MediaTypeDVD = dvdMedia;
                MediaTypeHDDVD = hdDvdMedia;
                MediaTypeBluRay = bluRayMedia;

                // A custom media type is read only when none of the three standard flags is set.
                if (!dvdMedia && !hdDvdMedia && !bluRayMedia)
                {
                    dvd.GetCustomMediaType(out _customMediaTypeName);
                    // A missing custom name is replaced so that display and the shared media type
                    // list never hold null.
                    if (_customMediaTypeName == null)
                    {
                        _customMediaTypeName = "UNKNOWN";
                    }

                    // MediaTypeCustom is set only here. MediaType and MediaTypeFormatted do not
                    // read it; they reach their custom branch when all three standard flags are
                    // false, which is the same condition.
                    MediaTypeCustom = true;
                    if (!allMediaTypes.Contains(CustomMediaTypeName))
                    {
                        allMediaTypes.Add(CustomMediaTypeName);
                    }
                }
                else
                {
                    MediaTypeCustom = false;
                }

                // DVD region flags and Blu-ray region flags are read exclusively. A combo disc
                // with DVD set reads only the DVD regions.
                if (MediaTypeDVD)
                {
                    // DVD region IDs 0 to 6 map directly onto Region0 through Region6, and
                    // AllRegions reports them under the same numbers.
                    Region0 = dvd.GetRegionByID(0);
                    Region1 = dvd.GetRegionByID(1);
                    Region2 = dvd.GetRegionByID(2);
                    Region3 = dvd.GetRegionByID(3);
                    Region4 = dvd.GetRegionByID(4);
                    Region5 = dvd.GetRegionByID(5);
                    Region6 = dvd.GetRegionByID(6);
                }
                else if (MediaTypeBluRay)
                {
                    // The Blu-ray flags go straight into the backing fields of RegionA, RegionB
                    // and RegionC. A title that is neither DVD nor Blu-ray, such as HD DVD only,
                    // reads no region flags, so all ten stay false.
                    dvd.GetBDRegions(out _regionA, out _regionB, out _regionC);
                }

                // Lock IDs 0 through 22 are probed, and each set lock is stored by its ID.
                // LockDescriptions later uses these IDs as indexes into LockValues.InternalValues.
                for (int i = 0; i <= 22; i++)
                {
                    // Every ID from 0 to 22 is asked, so Locks lists exactly the set IDs in
                    // ascending order. For example, locks set at IDs 2 and 9 give [2, 9].
                    if (dvd.GetLockByID(i))
                    {
                        _locks.Add(i);
                    }
                }

                // The setter stores the raw value, and the shared list is then checked through the
                // getter's substituted text.
                PurchasePlace = dvd.GetPurchasePlace();
                // PurchasePlace returns "Missing" for a null place, so that text is what enters
                // the shared list.
                if (!allPurchasePlaces.Contains(PurchasePlace))
                {
                    allPurchasePlaces.Add(PurchasePlace);
                }
                // Prices are stored as the integers the API returns, in ten-thousandths of a unit.
                // Each currency is an index into the GetCultureName table, and that index picks
                // the formatting culture.
                SRPValue = dvd.GetSRPValue();
                SRPCurrency = dvd.GetSRPCurrency();
                PurchasePriceValue = dvd.GetPurchasePriceValue();
                PurchasePriceCurrency = dvd.GetPurchasePriceCurrency();
                // The wish priority is stored for every title but is described only for collection
                // type 3.
                WishPriority = dvd.GetWishPriority();
                FormatWidescreen = dvd.GetFormatWidescreen();
                FormatPanScan = dvd.GetFormatPanScan();
                FormatFullFrame = dvd.GetFormatFullFrame();
                FormatAnamorphic = dvd.GetFormatAnamorphic();
                // Dates are stored as returned. The Formatted getters treat 1899-12-30 as unset
                // and show it as empty.
                DVDReleaseDate = dvd.GetDVDReleaseDate();
                PurchaseDate = dvd.GetPurchaseDate();
                LoanDue = dvd.GetLoanDue();

                // Tags keeps each tag of this profile in API order, duplicates included. The
                // shared list receives a tag only if it is not already there.
                int tagCount = dvd.GetTagCount();
                if (tagCount > 0)
                {
                    for (int i = 0; i < tagCount; i++)
                    {
                        string tag = dvd.GetTagByIndex(i);
                        Tags.Add(tag);
                        if (!allTags.Contains(tag))
                        {
                            allTags.Add(tag);
                        }
                    }
                }

                Director1 = String.Empty;
                Director2 = String.Empty;
                Composer1 = String.Empty;
                Composer2 = String.Empty;
                int filmReview; int videoReview; int audioReview; int extrasReview;
                // The four reviews come back through out arguments in the order film, video,
                // audio, extras. They are stored as integers, and FormatReview turns each into
                // stars when read.
                dvd.GetReview(out filmReview, out videoReview, out audioReview, out extrasReview);
                FilmReview = filmReview;
                VideoReview = videoReview;
                AudioReview = audioReview;
                ExtrasReview = extrasReview;
                // Studios are fetched by 1-based position. Any of the three may be null or empty,
                // and only non-empty names are offered to the shared studio list.
                Studio1 = dvd.GetStudio(1);
                Studio2 = dvd.GetStudio(2);
                Studio3 = dvd.GetStudio(3);
                if (!String.IsNullOrEmpty(Studio1))
                {
                    if (!allStudios.Contains(Studio1))
                    {
                        allStudios.Add(Studio1);
                    }
                }
                if (!String.IsNullOrEmpty(Studio2))
                {
                    if (!allStudios.Contains(Studio2))
                    {
                        allStudios.Add(Studio2);
                    }
                }
                if (!String.IsNullOrEmpty(Studio3))
                {
                    if (!allStudios.Contains(Studio3))
                    {
                        allStudios.Add(Studio3);
                    }
                }
                // Media companies go into the static Profiles.AllMediaCompanies list rather than a
                // parameter, so that list is filled by every profile that reads media companies
                // and is not reset here.
                MediaCompany1 = dvd.GetMediaCompany(1);
                MediaCompany2 = dvd.GetMediaCompany(2);
                MediaCompany3 = dvd.GetMediaCompany(3);
                // Looping over a temporary array applies one condition to all three names. Empty
                // names and names already in the list are skipped.
                foreach (string mediaCompany in new string[] { MediaCompany1, MediaCompany2, MediaCompany3 })
                {
                    if (!String.IsNullOrEmpty(mediaCompany) && !Profiles.AllMediaCompanies.Contains(mediaCompany))
                    {
                        Profiles.AllMediaCompanies.Add(mediaCompany);
                    }
                }
                // Genre names start empty, so a title with fewer than five genres has empty slots
                // rather than null ones, and ToString writes "" for them.
                Genre1 = String.Empty;
                Genre2 = String.Empty;
                Genre3 = String.Empty;
                Genre4 = String.Empty;
                Genre5 = String.Empty;
                _allGenres = dvd.GetFormattedGenres();
                if (!String.IsNullOrEmpty(_allGenres))
                {
                    // Only the first five comma-separated genre names are used. Each name is
                    // paired with the genre code at the same 1-based position.
                    String[] genreList = _allGenres.Split(',');
                    // Splitting a non-empty string returns at least one element, so Genre1 is set
                    // for every title that has a genre string. A string with no comma fills only
                    // Genre1.
                    if (genreList.Length > 0)
                    {
                        Genre1 = genreList[0].Trim();
                        int genre1 = dvd.GetGenre(1);

                        // Genre codes of 100 or more go through the crosswalk lookup. Lower codes
                        // are 1-based and are stored minus one, so code 1 becomes 0.
                        if (genre1 >= 100)
                        {
                            AllGenreValues.Add(DVDProfilerData.GetCrosswalkValue(genre1));
                        }
                        else
                        {
                            AllGenreValues.Add(genre1 - 1);
                        }
                    }
                    // Each later position is read only when the name list reaches it, so
                    // AllGenreValues gets one code per name used and at most five codes. For
                    // example, "Drama, Comedy" gives two names and two codes.
                    if (genreList.Length > 1)
                    {
                        Genre2 = genreList[1].Trim();
                        int genre2 = dvd.GetGenre(2);

                        if (genre2 >= 100)
                        {
                            AllGenreValues.Add(DVDProfilerData.GetCrosswalkValue(genre2));
                        }
                        else
                        {
                            AllGenreValues.Add(genre2 - 1);
                        }
                    }
                    if (genreList.Length > 2)
                    {
                        Genre3 = genreList[2].Trim();
                        int genre3 = dvd.GetGenre(3);

                        if (genre3 >= 100)
                        {
                            AllGenreValues.Add(DVDProfilerData.GetCrosswalkValue(genre3));
                        }
                        else
                        {
                            AllGenreValues.Add(genre3 - 1);
                        }
                    }
                    if (genreList.Length > 3)
                    {
                        Genre4 = genreList[3].Trim();
                        int genre4 = dvd.GetGenre(4);

                        if (genre4 >= 100)
                        {
                            AllGenreValues.Add(DVDProfilerData.GetCrosswalkValue(genre4));
                        }
                        else
                        {
                            AllGenreValues.Add(genre4 - 1);
                        }
                    }
                    if (genreList.Length > 4)
                    {
                        Genre5 = genreList[4].Trim();
                        int genre5 = dvd.GetGenre(5);
                        if (genre5 >= 100)
                        {
                            AllGenreValues.Add(DVDProfilerData.GetCrosswalkValue(genre5));
                        }
                        else
                        {
                            AllGenreValues.Add(genre5 - 1);
                        }
                    }

                }
                // The country is kept as a numeric code. CountriesOfOrigin turns it into a name on
                // each read of CountryOfOriginFormatted.
                CountryOfOrigin = dvd.GetCountryOfOrigin();
                SortTitle = dvd.GetSortTitle();
                // The raw and the formatted profile IDs are both taken from the API. The raw one
                // is parsed for locality below and exported for "UPC" and "Profile ID".
                ProfileID = dvd.GetProfileID();
                ProfileIDFormatted = dvd.GetFormattedProfileID();

                // The locality is whatever follows the first dot in the profile ID, so "123.5"
                // gives 5 and an ID without a dot gives 0. A suffix that is not a number makes
                // int.Parse throw, and the outer catch then ends the read for this profile.
                Locality = ProfileID.Contains(".") ? int.Parse(ProfileID.Substring(ProfileID.IndexOf(".") + 1)) : 0;
                // The locality name is looked up once and stored, so changing Locality later does
                // not update LocalityFormatted.
                LocalityFormatted = DVDProfilerData.LocalityData.GetLocality(Locality);

                OriginalTitle = dvd.GetOriginalTitle();
                LastEdited = dvd.GetLastEdited();

                int rating;
                int ratingSystem;
                int ratingOrder;

                dvd.GetRating(out ratingSystem, out rating, out ratingOrder);
                // The rating is passed to the locality lookup, and the order value that comes back
                // replaces the one read from the disc.
                RatingDescription = DVDProfilerData.LocalityData.GetRating(Locality, ratingSystem, rating, ratingOrder,out ratingOrder);
                // Rating therefore holds the order value returned by the locality lookup, not the
                // raw rating code from the disc. RatingSystem keeps the raw system code.
                Rating = ratingOrder;
                RatingSystem = ratingSystem;
                // The rating system text also depends on the locality, so one system code can give
                // different text for different localities.
                RatingSystemDescription = DVDProfilerData.LocalityData.GetRatingSystem(Locality, ratingSystem);
                // Free-text rating details, stored as returned and used by no other member of this
                // class.
                RatingDetails = dvd.GetRatingDescription();

                // A video standard is read only for DVD media. Other media store -1, which is
                // displayed as "N/A".
                if (MediaTypeDVD)
                {
                    // VideoStandardFormatted maps 0 and 1 to names, so any other value the API
                    // returns here shows as empty.
                    VideoStandard = dvd.GetVideoStandard();
                }
                else
                {
                    VideoStandard = -1;
                }
                // DiscCount sets the loop bound and is also kept for later loops in ToString and
                // DiscSize. With a count of 0 the per-disc lists stay empty.
                DiscCount = dvd.GetDiscCount();
                // One entry is added per disc to each side list, so all of these lists share the
                // disc index and have DiscCount items.
                for (int i = 0; i < DiscCount; i++)
                {
                    #region GetSide

                    String descriptionSideA;
                    String descriptionSideB;
                    String labelSideA;
                    String labelSideB;
                    String discIDSideA;
                    String discIDSideB;
                    bool dualLayeredSideA;
                    bool dualLayeredSideB;

                    String location;
                    String slot;

                    // All ten values for one disc come back through out arguments in a single
                    // call, so the lists below receive entries for the same disc together.
                    dvd.GetDiscByIndex(i, out descriptionSideA, out descriptionSideB, out labelSideA, out labelSideB,
                        out discIDSideA, out discIDSideB, out dualLayeredSideA, out dualLayeredSideB, out location, out slot);
                    // Descriptions, labels and disc IDs are stored as returned and may be null,
                    // unlike location and slot below. ToString writes a null entry as empty text
                    // inside the quotes.
                    DescriptionSideA.Add(descriptionSideA);
                    DescriptionSideB.Add(descriptionSideB);
                    LabelSideA.Add(labelSideA);
                    LabelSideB.Add(labelSideB);
                    DiscIDSideA.Add(discIDSideA);
                    DiscIDSideB.Add(discIDSideB);
                    DualLayeredSideA.Add(dualLayeredSideA);
                    DualLayeredSideB.Add(dualLayeredSideB);

                    // Location and slot are stored as empty strings instead of null.
                    Location.Add(String.IsNullOrEmpty(location) ? String.Empty : location);
                    Slot.Add(String.IsNullOrEmpty(slot) ? String.Empty : slot);

                    #endregion
                }
                // Overview and notes are kept raw. Their Formatted getters turn null into empty
                // and double quotes for export.
                Overview = dvd.GetOverview();
                Notes = dvd.GetNotes();

                // The first argument chooses front or back, and the second chooses thumbnail or
                // full image. The setters turn a null name into an empty string.
                FrontCover = dvd.GetCoverImageFilename(true, false);
                BackCover = dvd.GetCoverImageFilename(false, false);
                FrontCoverThumbnail = dvd.GetCoverImageFilename(true, true);
                BackCoverThumbnail = dvd.GetCoverImageFilename(false, true);

                // Divider state for the cast loop. It starts empty and carries across rows, so
                // people listed before the first divider get an empty divider label.
                String castArtist = String.Empty;
                String castAuthor = String.Empty;
                String castCombined = String.Empty;

                // The count is read again on each pass. The row index i is stored with each
                // person, so stored indexes count positions in this profile's cast list, divider
                // rows included.
                for (int i = 0; i < dvd.GetCastCount(); i++)
                {
                    String first;
                    String middle;
                    String last;
                    int birthYear;
                    String part;
                    String creditedAs;
                    bool isVoice;
                    bool isUncredited;

                    dvd.GetCastByIndex(i, out first, out middle, out last, out birthYear, out part, out creditedAs, out isVoice, out isUncredited);

                    String castDivider;
                    int dividerType;
                    // Divider data is fetched for every row, but the divider branch below runs
                    // only for rows with no name parts.
                    dvd.GetCastDividerByIndex(i, out castDivider, out dividerType);

                    // Nulls become empty so that the emptiness test below and the Trim calls in
                    // the key work on strings, and the stored people never hold null for these
                    // five texts.
                    if (first == null) { first = String.Empty; }
                    if (middle == null) { middle = String.Empty; }
                    if (last == null) { last = String.Empty; }
                    if (part == null) { part = String.Empty; }
                    if (creditedAs == null) { creditedAs = String.Empty; }
                    // A cast row with no name parts is a divider. Type 1 sets the artist and type
                    // 2 sets the author. Type 4 clears the author.
                    if ((String.IsNullOrEmpty(first) && String.IsNullOrEmpty(middle) && String.IsNullOrEmpty(last)))
                    {
                        // A divider's text comes from its creditedAs value. For example, a type 1
                        // row credited "Disc 1" and then a type 2 row credited "Bonus" give "Disc
                        // 1 / Bonus"; a following type 4 row clears the author and leaves "Disc
                        // 1".
                        if (dividerType == 1) { castArtist = creditedAs; }
                        else if (dividerType == 2) { castAuthor = creditedAs; }

                        if (dividerType == 4) { castAuthor = String.Empty; }
                        
                        // The combined label is "artist / author", or whichever one is set. It is
                        // carried onto every following person until the next divider changes it.
                        if (!String.IsNullOrEmpty(castArtist))
                        {
                            if (!String.IsNullOrEmpty(castAuthor))
                            {                                
                                castCombined = castArtist + " / " + castAuthor;
                            }
                            else
                            {
                                castCombined = castArtist;
                            }
                        }
                        else
                        {
                            castCombined = !String.IsNullOrEmpty(castAuthor) ? castAuthor : String.Empty;
                        }
                        
                    }

                    // Key for the shared cast dictionary, for example
                    // "[first]Ann[middle][last]Lee[birthyear](1950)". A birth year of 0 leaves the
                    // year part empty, so the same name with a known year and with year 0 gives
                    // two different keys.
                    string personNameAndBirthYear = "[first]" + first.Trim() + "[middle]" + middle.Trim() + "[last]" + last.Trim() + "[birthyear]" +
                                             (birthYear == 0 ? String.Empty : "(" + birthYear.ToString().Trim() + ")");
                    
                    //add profile people
                    ProfilePeople.Add(new ProfilePeople(PersonType.Cast, first, middle, last, birthYear, part, creditedAs,
                                                          isVoice, isUncredited, -1,-1, castCombined));

                    // A person already known from another profile gains an entry for this profile.
                    // A repeat appearance within this profile adds to that entry's parallel lists,
                    // with the index of the row included.
                    if (cast.ContainsKey(personNameAndBirthYear))
                    {
                        Person person = cast[personNameAndBirthYear];
                        // Find compares each entry's Profile with this instance by reference,
                        // since Profile does not overload the equality operator. A different
                        // profile with the same data never matches.
                        PersonProfiles profile = person.PersonProfiles.Find(p => p.Profile == this);
                        if (profile == null)
                        {
                            // The first entry for this profile records the row index and the
                            // cast-only values. The credit type and subtype slots get -1 because
                            // cast rows have none.
                            person.PersonProfiles.Add(new PersonProfiles(this, i, part, creditedAs,
                                                                            isVoice,
                                                                            isUncredited, -1,-1, castCombined));
                        }
                        else
                        {
                            // PersonIndex, Part, CreditedAs, Voice, Uncredited and Divider grow
                            // together here, so position k in each of them describes the same
                            // repeat row.
                            profile.PersonIndex.Add(i);

                            profile.Part.Add(part);
                            profile.CreditedAs.Add(creditedAs);
                            profile.Voice.Add(isVoice);
                            profile.Uncredited.Add(isUncredited);
                            profile.Divider.Add(castCombined);
                        }
                    }
                    else
                    {
                        // A person seen for the first time is created with this profile as the
                        // first entry.
                        cast[personNameAndBirthYear] = new Person(PersonType.Cast,
                                                                  i, first, middle, last, birthYear, part, creditedAs,
                                                                  isVoice,
                                                                  isUncredited, -1,-1, this, castCombined);
                    }
                }

                // The crew divider state is separate from the cast state, so a label set by a cast
                // divider is not carried onto crew rows.
                String crewArtist = String.Empty;
                String crewAuthor = String.Empty;
                String crewCombined = String.Empty;

                // Crew rows are numbered from 0 on their own, so a crew PersonIndex counts
                // positions in the crew list, not the cast list.
                for (int i = 0; i < dvd.GetCrewCount(); i++)
                {
                    String first;
                    String middle;
                    String last;
                    int birthYear;
                    int creditType;
                    int creditSubtype;
                    String creditedAs;
                    dvd.GetCrewByIndex(i, out first, out middle, out last, out birthYear, out creditType, out creditSubtype,
                                  out creditedAs);

                    String crewDivider;
                    int dividerType;
                    int dividerCreditType;
                    dvd.GetCrewDividerByIndex(i, out crewDivider, out dividerType, out dividerCreditType);

                    // As for cast, null name parts and the credited name become empty before the
                    // divider test and the Trim calls in the key.
                    if (first == null) { first = String.Empty; }
                    if (middle == null) { middle = String.Empty; }
                    if (last == null) { last = String.Empty; }
                    if (creditedAs == null) { creditedAs = String.Empty; }
                    // Crew dividers follow the same rules as cast dividers, and the label is
                    // carried onto later crew rows.
                    if ((String.IsNullOrEmpty(first) && String.IsNullOrEmpty(middle) && String.IsNullOrEmpty(last)))
                    {
                        if (dividerType == 1) { crewArtist = creditedAs; }
                        else if (dividerType == 2) { crewAuthor = creditedAs; }

                        if (dividerType == 4) { crewAuthor = String.Empty; }

                        if (!String.IsNullOrEmpty(crewArtist))
                        {
                            if (!String.IsNullOrEmpty(crewAuthor))
                            {
                                crewCombined = crewArtist + " / " + crewAuthor;
                            }
                            else
                            {
                                crewCombined = crewArtist;
                            }
                        }
                        else
                        {
                            crewCombined = !String.IsNullOrEmpty(crewAuthor) ? crewAuthor : String.Empty;
                        }
                    }

                    // The key has the same format as for cast but goes into the crew dictionary,
                    // so a person credited as both cast and crew ends up as two separate Person
                    // objects.
                    String personNameAndBirthYear = "[first]" + first.Trim() + "[middle]" + middle.Trim() + "[last]" + last.Trim() + "[birthyear]" +
                                             (birthYear == 0 ? String.Empty : "(" + birthYear.ToString().Trim() + ")");

                    //add profile people
                    ProfilePeople.Add(new ProfilePeople(PersonType.Crew, first, middle, last, birthYear, String.Empty, creditedAs,
                                                          false,
                                                          false, creditType, creditSubtype, crewCombined));

                    // Crew matching works as for cast, except that a repeat entry appends credit
                    // type, credit subtype, the credited name and the divider.
                    if (crew.ContainsKey(personNameAndBirthYear))
                    {
                        Person person = crew[personNameAndBirthYear];
                        PersonProfiles profile = person.PersonProfiles.Find(p => p.Profile == this);
                        if (profile == null)
                        {
                            // Crew entries have no part and are never voice or uncredited, so
                            // those slots get empty and false, while the credit type and subtype
                            // carry the crew values.
                            person.PersonProfiles.Add(new PersonProfiles(this, i, String.Empty, creditedAs,
                                                                          false,
                                                                          false, creditType, creditSubtype, crewCombined));
                        }
                        else
                        {
                            // Only PersonIndex, CreditType, CreditSubtype, CreditedAs and Divider
                            // grow here. Part, Voice and Uncredited are not appended for repeat
                            // crew rows.
                            profile.PersonIndex.Add(i);
                            profile.CreditType.Add(creditType);
                            profile.CreditSubtype.Add(creditSubtype);

                            profile.CreditedAs.Add(creditedAs);
                            profile.Divider.Add(crewCombined);
                        }
                    }
                    else
                    {
                        crew[personNameAndBirthYear] = new Person(PersonType.Crew,
                                   i, first, middle, last, birthYear, String.Empty, creditedAs,
                                   false,
                                   false, creditType, creditSubtype, this, crewCombined);
                    }
                }

                // Easter eggs are stored as one free-text value, exactly as returned.
                EasterEggs = dvd.GetEasterEggs();

                StringBuilder subtitleList = new StringBuilder();
                // This local is a display-name lookup and is distinct from the Subtitles list
                // property, which receives the raw IDs in the line below.
                Subtitles subtitles = new Subtitles();

                for (int i = 0; i < dvd.GetSubtitleCount(); i++)
                {
                    int subtitleID = dvd.GetSubtitleByIndex(i);
                    Subtitles.Add(subtitleID);
                    // Subtitle ID 35 sets the commentary subtitle flag.
                    if (subtitleID == 35)
                    {
                        HasCommentarySubtitle = true;
                    }
                    // Only the first name goes in without a separator, so two subtitle IDs give
                    // "A, B" with the two looked-up names. With no subtitles the result is empty
                    // text.
                    if (subtitleList.Length == 0)
                    {
                        subtitleList.Append(subtitles.GetValue(subtitleID));
                    }
                    else
                    {
                        subtitleList.Append(", " + subtitles.GetValue(subtitleID));
                    }
                }

                SubtitlesFormatted = subtitleList.ToString();

                StringBuilder audio1List = new StringBuilder();
                StringBuilder audio2List = new StringBuilder();
                StringBuilder audio3List = new StringBuilder();

                // The three lookups turn audio codes into display names. They are separate from
                // the list properties of similar names, which hold the raw codes.
                AudioTrackContent audioContent = new AudioTrackContent();
                AudioTrackFormats audioFormat = new AudioTrackFormats();
                AudioTrackChannels audioChannel = new AudioTrackChannels();


                // Audio tracks are read from slots 1 to 8. A slot whose content, format and
                // channel are all 0 counts as empty and is skipped.
                for (int i = 1; i <= 8; i++)
                {
                    int content;
                    int format;
                    int channel;
                    // Audio slots are 1-based, unlike most other indexed calls in this method,
                    // which start at 0.
                    dvd.GetAudioTrack(i, out content, out format, out channel);
                    // Only non-empty slots are added, so the three audio lists stay parallel by
                    // position.
                    if ((content != 0) || (format != 0) || (channel != 0))
                    {
                        // Audio content 6 sets the commentary audio flag.
                        if (content == 6) { HasCommentaryAudio = true; }
                        // The three raw lists and the three joined strings are all appended in the
                        // same step, so position k in each refers to the same non-empty slot.
                        AudioTrackContents.Add(content);
                        AudioTrackFormats.Add(format);
                        AudioTrackChannels.Add(channel);

                        if (audio1List.Length == 0)
                        {
                            audio1List.Append(audioContent.GetValue(content));
                        }
                        else
                        {
                            audio1List.Append(", " + audioContent.GetValue(content));
                        }

                        if (audio2List.Length == 0)
                        {
                            audio2List.Append(audioFormat.GetValue(format));
                        }
                        else
                        {
                            audio2List.Append(", " + audioFormat.GetValue(format));
                        }

                        if (audio3List.Length == 0)
                        {
                            audio3List.Append(audioChannel.GetValue(channel));
                        }
                        else
                        {
                            audio3List.Append(", " + audioChannel.GetValue(channel));
                        }
                    }
                }

                // The joined audio text is fixed here. Assigning new lists to the audio properties
                // later does not rebuild it.
                AudioTrackContentsFormatted = audio1List.ToString();
                AudioTrackFormatsFormatted = audio2List.ToString();
                AudioTrackChannelsFormatted = audio3List.ToString();

                StringBuilder featuresList = new StringBuilder();
                // The lookup's Values count sets how many feature IDs are asked for, so index i
                // serves both as the API feature ID and as the lookup index for the display name.
                Features features = new Features();

                // One flag is read for each known feature ID, so Features holds a value for every
                // ID, whether true or false.
                for (int i = 0; i < features.Values.Count; i++)
                {
                    bool feature = dvd.GetFeatureByID(i);
                    Features.Add(feature);
                    if (feature)
                    {
                        // HasFeatures becomes true at the first set feature and stays true, so it
                        // means that at least one feature flag was set.
                        HasFeatures = true;
                        // Feature ID 1 sets the commentary feature flag.
                        if (i == 1)
                        {
                            HasCommentaryFeature = true;
                        }
                        if (featuresList.Length == 0)
                        {
                            featuresList.Append(features.GetValue(i));
                        }
                        else
                        {
                            featuresList.Append(", " + features.GetValue(i));
                        }
                    }
                }

                FeaturesFormatted = featuresList.ToString();
                // Other features are free text from the API and are kept apart from the flag-based
                // list.
                FeaturesOther = dvd.GetOtherFeatures();
                // Box set entries are added in index order as returned, and the count is read
                // again on each pass.
                for (int i = 0; i < dvd.GetBoxSetContentCount(); i++)
                {
                    BoxsetContents.Add(dvd.GetBoxSetContentByIndex(i));
                }
                // Stored as returned; nothing else in this class reads CountAs.
                CountAs = dvd.GetCountAs();

                StringBuilder exclusionList = new StringBuilder();
                // The lookup's Values count sets how many exclusions are read, so Exclusions has
                // one flag per listed name.
                ExclusionData exclusion = new ExclusionData();

                for (int i = 0; i < exclusion.Values.Count; i++)
                {
                    // Exclusion IDs passed to the API are 1-based, while the list and the display
                    // lookup use 0-based indexes.
                    bool item = dvd.GetExclusion((i + 1));
                    Exclusions.Add(item);
                    if (item)
                    {
                        // HasExclusions is never initialised, so it starts at the default false
                        // and becomes true at the first set exclusion.
                        HasExclusions = true;
                        if (exclusionList.Length == 0)
                        {
                            exclusionList.Append(exclusion.GetValue(i));
                        }
                        else
                        {
                            exclusionList.Append(", " + exclusion.GetValue(i));
                        }
                    }
                }

                ExclusionsFormatted = exclusionList.ToString();

                #endregion
            }
            catch (Exception)
            {
                // MessageBox.Show is modal, so reading waits until the user closes the box. The
                // constructor then returns normally with a partly filled object.
                MessageBox.Show("Error reading profile for: " + Title, "Error reading profile", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region Formatting

        /// <summary>
        /// Callers pass amounts already divided by 10000. For example, index 0 maps to "en-US", so
        /// 2.5 formats as "$2.50". A new CultureInfo is built on each call.
        /// </summary>
        public static string FormatMoney(int currency, double value)
        {
            // Formats with the currency symbol and conventions of the culture chosen by the
            // currency index.
            var culture = new System.Globalization.CultureInfo(GetCultureName(currency));
            return value.ToString("C", culture);
        }

        /// <summary>
        /// The settings are read on every call, so changing AppendTitleArticles or DisplayEdition
        /// changes DisplayTitle and DisplayOriginalTitle output at once, without reading the
        /// profiles again.
        /// </summary>
        public string FormatTitle(string tempTitle)
        {
            if (Properties.Settings.Default.AppendTitleArticles)
            {
                // The article list is built anew on each call, and its order decides which article
                // is tested first.
                List<string> articles = new Articles().Values;

                foreach (var article in articles)
                {
                    // Matching ignores case through ToUpper and needs a following space, so an
                    // article must be a whole word: "Theory" does not match "The". The appended
                    // article takes the list's casing, so "THE MOVIE" becomes "MOVIE, The".
                    if (tempTitle.ToUpper().StartsWith(article.ToUpper() + " "))
                    {
                        // A leading article is moved to the end: "The Movie" becomes "Movie, The".
                        // Every article in the list is tested in turn against the already changed
                        // title.
                        tempTitle = tempTitle.Substring((article + " ").Length) + ", " + article;
                    }
                }
            }

            // The edition is appended after any article move, for example "Movie, The: Special
            // Edition".
            if ((Properties.Settings.Default.DisplayEdition) && (!String.IsNullOrEmpty(Edition)))
            {
                tempTitle = tempTitle + ": " + Edition;
            }
            return tempTitle;
        }

        /// <summary>
        /// Maps a display field name to text, mostly through the Formatted and Description
        /// properties. These names differ from the export names in ToString, for example "Rating"
        /// here and "MPAA Rating" there.
        /// </summary>
        public string GetField(string fieldName)
        {
            var fieldName1 = fieldName;
            switch (fieldName1)
            {
                case "Title":
                    return DisplayTitle;
                case "DVD Release Date":
                    // ToShortDateString uses the current culture's short date pattern, so the text
                    // depends on the machine's regional settings.
                    return DVDReleaseDate.ToShortDateString();
                case "Production Year":
                    return ProductionYear.ToString();
                case "Media Type":
                    return MediaTypeFormatted;
                case "Running Time":
                    return RunningTimeFormatted;
                case "Country of Origin":
                    return CountryOfOriginFormatted;
                case "Rating":
                    return RatingDescription;
                case "Collection Number":
                    // Collection number is already text and is returned as stored, which may be
                    // null.
                    return CollectionNumber;
                case "Purchase Date":
                    return PurchaseDateFormatted;
                case "Collection Type":
                    return CollectionTypeDescription;
                case "Parent Profile":
                    // ParentProfile is not filled by ReadDVD, so this returns whatever a caller
                    // assigned, or null.
                    return ParentProfile;
                case "Sort Title":
                    return SortTitle;
                case "Original Title":
                    return DisplayOriginalTitle;
                case "Profile ID":
                    return ProfileIDFormatted;
                case "SRP":
                    return SRPFormatted;
                case "Purchase Price":
                    return PurchasePriceFormatted;
                case "% Saved":
                    // Stored prices are in ten-thousandths of a currency unit. With SRP 20000
                    // (2.00) and a purchase price of 15000 (1.50), this gives 1 - 0.75 = "25.0%".
                    // A zero SRP returns empty so the division never happens.
                    return SRPValue == 0 ? String.Empty : String.Format("{0:0.0%}", (1 - PurchasePriceValue / 10000d/(SRPValue / 10000d)));
                case "Edition":
                    return Edition;
                case "Last Watched By":
                    // Watch fields are empty when there is no watch date, shown by
                    // DateTime.MinValue.
                    return DiscEvents.LastWatchedDate() == DateTime.MinValue ? string.Empty : DiscEvents.LastWatchedUser();
                case "Last Watched Date":
                    return DiscEvents.LastWatchedDate() == DateTime.MinValue ? string.Empty : DiscEvents.LastWatchedDateString();
                case "All Watched By":
                    return DiscEvents.LastWatchedDate() == DateTime.MinValue ? string.Empty : DiscEvents.AllWatchedUsersString();
                case "All Watched Dates":
                    return DiscEvents.LastWatchedDate() == DateTime.MinValue ? string.Empty : DiscEvents.AllWatchedDatesString();
                case "Locks":
                    // LockDescriptions is built fresh on each call from the current Locks list.
                    return LockDescriptions;
                case "Tags":
                    return FormattedTags;
                default:
                    // An unrecognized field name is echoed back with a marker instead of throwing.
                    return "UNKNOWN FIELD: " + fieldName;
            }
        }

        public string FormatReview(int rating)
        {
            // (rating + 1) / 2 full stars, plus a half star for even, non-zero ratings. A rating
            // of 6 gives "***½", 7 gives "****" and 0 gives "".
            string stars = string.Empty.PadRight((rating + 1) / 2, '*');

            // Without the zero test, a rating of 0 would pass the even check and return a lone
            // "½".
            if (rating != 0 && (rating + 1) % 2 == 1)
            {
                stars += "½";
            }

            return stars;
        }

        /// <summary>
        /// Builds one export row in the order of outputFields, with every value in double quotes.
        /// Each field name is tested against independent if statements, so a name that matches none
        /// writes nothing and later values move one column left. In single-column mode discIndex
        /// and watchedIndex choose the value written; in multi-column mode maxDiscCount and
        /// maxWatchedCount set how far rows are padded.
        /// </summary>
        public string ToString(List<string> outputFields, int maxDiscCount, int maxWatchedCount, int discIndex, int watchedIndex, bool multipleColumns)
        {
            var profileLine = new StringBuilder();

            foreach (var field in outputFields)
            {
                if (field.Equals("Title")) { profileLine.Append("\"" + TitleFormatted + "\","); }
                if (field.Equals("Collection Type")) { profileLine.Append("\"" + CollectionTypeDescription + "\","); }
                if (field.Equals("Description")) { profileLine.Append("\"" + Edition + "\","); }
                if (field.Equals("Aspect Ratio")) { profileLine.Append("\"" + AspectRatio + "\","); }
                if (field.Equals("Loaned To")) { profileLine.Append("\"" + DiscEvents.CurrentlyLoanedTo() + "\","); }
                if (field.Equals("Collection Number")) { profileLine.Append("\"" + CollectionNumber + "\","); }
                if (field.Equals("Production Year")) { profileLine.Append("\"" + ProductionYear + "\","); }
                // "Running Time" writes the raw minutes, while "Running Time Formatted" writes
                // hours and minutes, for example 135 and "2:15".
                if (field.Equals("Running Time")) { profileLine.Append("\"" + RunningTime + "\","); }
                // "MPAA Rating" writes the locality-based rating text, whatever the title's
                // locality is.
                if (field.Equals("MPAA Rating")) { profileLine.Append("\"" + RatingDescription + "\","); }
                if (field.Equals("Case Type")) { profileLine.Append("\"" + CaseTypeDescription + "\","); }
                // The region text depends on the media flags, so a DVD and Blu-ray combo writes
                // only the DVD region text.
                if (field.Equals("Region")) { profileLine.Append("\"" + RegionDescription + "\","); }
                if (field.Equals("Purchase Place")) { profileLine.Append("\"" + PurchasePlace + "\","); }
                if (field.Equals("Mfr.'s Suggested Retail Price")) { profileLine.Append("\"" + SRPFormatted + "\","); }
                if (field.Equals("Purchase Price")) { profileLine.Append("\"" + PurchasePriceFormatted + "\","); }
                if (field.Equals("Wish List Priority")) { profileLine.Append("\"" + WishPriorityDescription + "\","); }
                // The four format flags are written as "Yes" or "No". The dual-layered fields
                // further down write the bool directly, which gives "True" or "False".
                if (field.Equals("Widescreen Format")) { profileLine.Append("\"" + (FormatWidescreen ? "Yes" : "No") + "\","); }
                if (field.Equals("Pan&Scan Format")) { profileLine.Append("\"" + (FormatPanScan ? "Yes" : "No") + "\","); }
                if (field.Equals("Full Frame Format")) { profileLine.Append("\"" + (FormatFullFrame ? "Yes" : "No") + "\","); }
                if (field.Equals("Anamorphic Widescreen Format")) { profileLine.Append("\"" + (FormatAnamorphic ? "Yes" : "No") + "\","); }
                if (field.Equals("Release Date")) { profileLine.Append("\"" + DVDReleaseDateFormatted + "\","); }
                if (field.Equals("Purchase Date")) { profileLine.Append("\"" + PurchaseDateFormatted + "\","); }
                if (field.Equals("Due Back From Loan Date")) { profileLine.Append("\"" + LoanDueFormatted + "\","); }
                if (field.Equals("Director #1")) { profileLine.Append("\"" + Director1 + "\","); }
                if (field.Equals("Director #2")) { profileLine.Append("\"" + Director2 + "\","); }
                if (field.Equals("Composer #1")) { profileLine.Append("\"" + Composer1 + "\","); }
                if (field.Equals("Composer #2")) { profileLine.Append("\"" + Composer2 + "\","); }
                if (field.Equals("Film Review")) { profileLine.Append("\"" + FilmReviewFormatted + "\","); }
                if (field.Equals("Studio #1")) { profileLine.Append("\"" + Studio1 + "\","); }
                if (field.Equals("Studio #2")) { profileLine.Append("\"" + Studio2 + "\","); }
                if (field.Equals("Studio #3")) { profileLine.Append("\"" + Studio3 + "\","); }
                if (field.Equals("Genre #1")) { profileLine.Append("\"" + Genre1 + "\","); }
                if (field.Equals("Genre #2")) { profileLine.Append("\"" + Genre2 + "\","); }
                if (field.Equals("Genre #3")) { profileLine.Append("\"" + Genre3 + "\","); }
                if (field.Equals("Country of Origin")) { profileLine.Append("\"" + CountryOfOriginFormatted + "\","); }
                if (field.Equals("Running Time Formatted")) { profileLine.Append("\"" + RunningTimeFormatted + "\","); }
                if (field.Equals("Sort Title")) { profileLine.Append("\"" + SortTitle + "\","); }
                // "UPC" and "Profile ID" both write the raw profile ID.
                if ((field.Equals("UPC")) || (field.Equals("Profile ID"))) { profileLine.Append("\"" + ProfileID + "\","); }
                if (field.Equals("Video Rating")) { profileLine.Append("\"" + VideoReviewFormatted + "\","); }
                if (field.Equals("Audio Rating")) { profileLine.Append("\"" + AudioReviewFormatted + "\","); }
                if (field.Equals("Extras Rating")) { profileLine.Append("\"" + ExtrasReviewFormatted + "\","); }
                if (field.Equals("Video Standard")) { profileLine.Append("\"" + VideoStandardFormatted + "\","); }
                if (field.Equals("Original Title")) { profileLine.Append("\"" + OriginalTitle + "\","); }
                if (field.Equals("Last Edited")) { profileLine.Append("\"" + LastEditedFormatted + "\","); }
                // Matches any field name ending in "Media Type", not only the exact name.
                if (field.EndsWith("Media Type")) { profileLine.Append("\"" + MediaTypeFormatted + "\","); }
                if (field.Equals("Description - Side A"))
                {
                    // In multi-column output each disc gets its own column, and the row is padded
                    // with empty columns up to maxDiscCount so all rows line up. In single-column
                    // output only the disc at discIndex is written.
                    if (multipleColumns)
                    {
                        // The loop bound is DiscCount, which equals the length of each per-disc
                        // list after a full read.
                        for (int i = 0; i < DiscCount; i++)
                        {
                            profileLine.Append("\"" + DescriptionSideA[i] + "\",");
                        }
                        // Padding keeps columns aligned across profiles. With DiscCount 2 and
                        // maxDiscCount 4, two values are written and then two empty quoted values,
                        // four columns in all.
                        for (int i = DiscCount; i < maxDiscCount; i++)
                        {
                            profileLine.Append("\"\",");
                        }
                    }
                    else
                    {
                        // Only the disc at discIndex is written, so a caller that writes one row
                        // per disc passes a different index for each row.
                        profileLine.Append("\"" + DescriptionSideA[discIndex] + "\",");
                    }
                }
                if (field.Equals("Description - Side B"))
                {
                    if (multipleColumns)
                    {
                        for (int i = 0; i < DiscCount; i++)
                        {
                            profileLine.Append("\"" + DescriptionSideB[i] + "\",");
                        }
                        for (int i = DiscCount; i < maxDiscCount; i++)
                        {
                            profileLine.Append("\"\",");
                        }
                    }
                    else
                    {
                        profileLine.Append("\"" + DescriptionSideB[discIndex] + "\",");
                    }
                }
                // Labels, disc IDs, layering, location and slot below use the same layout as the
                // descriptions: one column per disc padded to maxDiscCount, or a single column
                // chosen by discIndex.
                if (field.Equals("Label - Side A"))
                {
                    if (multipleColumns)
                    {
                        for (int i = 0; i < DiscCount; i++)
                        {
                            profileLine.Append("\"" + LabelSideA[i] + "\",");
                        }
                        for (int i = DiscCount; i < maxDiscCount; i++)
                        {
                            profileLine.Append("\"\",");
                        }
                    }
                    else
                    {
                        profileLine.Append("\"" + LabelSideA[discIndex] + "\",");
                    }
                }
                if (field.Equals("Label - Side B"))
                {
                    if (multipleColumns)
                    {
                        for (int i = 0; i < DiscCount; i++)
                        {
                            profileLine.Append("\"" + LabelSideB[i] + "\",");
                        }
                        for (int i = DiscCount; i < maxDiscCount; i++)
                        {
                            profileLine.Append("\"\",");
                        }
                    }
                    else
                    {
                        profileLine.Append("\"" + LabelSideB[discIndex] + "\",");
                    }
                }
                if (field.Equals("Disc ID - Side A"))
                {
                    if (multipleColumns)
                    {
                        for (int i = 0; i < DiscCount; i++)
                        {
                            profileLine.Append("\"" + DiscIDSideA[i] + "\",");
                        }
                        for (int i = DiscCount; i < maxDiscCount; i++)
                        {
                            profileLine.Append("\"\",");
                        }
                    }
                    else
                    {
                        profileLine.Append("\"" + DiscIDSideA[discIndex] + "\",");
                    }
                }
                if (field.Equals("Disc ID - Side B"))
                {
                    if (multipleColumns)
                    {
                        for (int i = 0; i < DiscCount; i++)
                        {
                            profileLine.Append("\"" + DiscIDSideB[i] + "\",");
                        }
                        for (int i = DiscCount; i < maxDiscCount; i++)
                        {
                            profileLine.Append("\"\",");
                        }
                    }
                    else
                    {
                        profileLine.Append("\"" + DiscIDSideB[discIndex] + "\",");
                    }
                }
                if (field.Equals("Dual Layered - Side A"))
                {
                    if (multipleColumns)
                    {
                        for (int i = 0; i < DiscCount; i++)
                        {
                            // String concatenation calls bool.ToString, so these columns hold
                            // "True" or "False".
                            profileLine.Append("\"" + DualLayeredSideA[i] + "\",");
                        }
                        for (int i = DiscCount; i < maxDiscCount; i++)
                        {
                            profileLine.Append("\"\",");
                        }
                    }
                    else
                    {
                        profileLine.Append("\"" + DualLayeredSideA[discIndex] + "\",");
                    }
                }
                if (field.Equals("Dual Layered - Side B"))
                {
                    if (multipleColumns)
                    {
                        for (int i = 0; i < DiscCount; i++)
                        {
                            profileLine.Append("\"" + DualLayeredSideB[i] + "\",");
                        }
                        for (int i = DiscCount; i < maxDiscCount; i++)
                        {
                            profileLine.Append("\"\",");
                        }
                    }
                    else
                    {
                        profileLine.Append("\"" + DualLayeredSideB[discIndex] + "\",");
                    }
                }
                if (field.Equals("Location"))
                {
                    if (multipleColumns)
                    {
                        for (int i = 0; i < DiscCount; i++)
                        {
                            profileLine.Append("\"" + Location[i] + "\",");
                        }
                        for (int i = DiscCount; i < maxDiscCount; i++)
                        {
                            profileLine.Append("\"\",");
                        }
                    }
                    else
                    {
                        profileLine.Append("\"" + Location[discIndex] + "\",");
                    }
                }
                if (field.Equals("Slot"))
                {
                    if (multipleColumns)
                    {
                        for (int i = 0; i < DiscCount; i++)
                        {
                            profileLine.Append("\"" + Slot[i] + "\",");
                        }
                        for (int i = DiscCount; i < maxDiscCount; i++)
                        {
                            profileLine.Append("\"\",");
                        }
                    }
                    else
                    {
                        profileLine.Append("\"" + Slot[discIndex] + "\",");
                    }
                }
                if (field.Equals("Overview")) { profileLine.Append("\"" + OverviewFormatted + "\","); }
                if (field.Equals("Notes")) { profileLine.Append("\"" + NotesFormatted + "\","); }
                // These three fields come straight from DiscEvents, with no check for an empty
                // watch history.
                if (field.Equals("Last Watched - Date")) {  profileLine.Append("\"" + DiscEvents.LastWatchedDateString() + "\","); }
                if (field.Equals("Last Watched - User")) {  profileLine.Append("\"" + DiscEvents.LastWatchedUser() + "\","); }
                if (field.Equals("Times Watched")) { profileLine.Append("\"" + DiscEvents.TimesWatched() + "\","); }
                if (field.Equals("All Watched - Dates"))
                {
                    // The returned ArrayList elements are turned into text by concatenation, which
                    // calls ToString on each element.
                    ArrayList dates = DiscEvents.AllWatchedDates();

                    // Watch dates are padded up to maxWatchedCount in the same way. In
                    // single-column output, an empty history writes an empty value instead of
                    // indexing.
                    if (multipleColumns)
                    {
                        for (int i = 0; i < dates.Count; i++)
                        {
                            profileLine.Append("\"" + dates[i] + "\",");
                        }
                        for (int i = dates.Count; i < maxWatchedCount; i++)
                        {
                            profileLine.Append("\"\",");
                        }
                    }
                    else
                    {
                        profileLine.Append("\"" + (dates.Count == 0 ? "" : dates[watchedIndex]) + "\",");
                    }
                }

                if (field.Equals("All Watched - Users"))
                {
                    // Users are padded to maxWatchedCount just like dates, so a profile's user and
                    // date columns have the same width in multi-column output.
                    ArrayList users = DiscEvents.AllWatchedUsers();

                    if (multipleColumns)
                    {
                        for (int i = 0; i < users.Count; i++)
                        {
                            profileLine.Append("\"" + users[i] + "\",");
                        }
                        for (int i = users.Count; i < maxWatchedCount; i++)
                        {
                            profileLine.Append("\"\",");
                        }
                    }
                    else
                    {
                        profileLine.Append("\"" + (users.Count == 0 ? "" : users[watchedIndex]) + "\",");
                    }
                }
            }

            // Removes the trailing comma left by the last appended field. Every field appends
            // exactly one quoted value followed by a comma.
            return profileLine.ToString().Substring(0, profileLine.Length - 1);
        }

        /// <summary>
        /// Maps a stored currency index to a .NET culture name by its position in a fixed table of
        /// 30 names. For example, index 3 gives "pt-BR".
        /// </summary>
        public static string GetCultureName(int culture)
        {
            // The table is rebuilt on every call, and the position of each name is what stored
            // currency indexes refer to.
            string[] cultureNames = new string[]
            {
                "en-US", "es-AR", "en-AU", "pt-BR", "en-CA", "es-CL", "zh-CN", "da-DK", "en-IE", "en-GB",
                "zh-HK", "is-IS", "hi-IN", "id-ID", "he-IL", "ja-JP", "es-MX", "en-NZ", "nn-NO", "en-PH",
                "ru-RU", "zh-SG", "en-ZA", "ko-KR", "sv-SE", "fr-CH", "zh-TW", "th-TH", "tr-TR", "ms-MY"
            };

            if (culture < 0 || culture >= cultureNames.Length)
            {
                // Any currency index outside the table falls back to the first culture name.
                return cultureNames[0];
            }

            return cultureNames[culture];
        }

        #endregion

        #region Properties

        #region Parent

        /// <summary>
        /// Not set by the constructor or ReadDVD, so it holds whichever Profiles collection a
        /// caller assigns, or null.
        /// </summary>
        public Profiles Parent { get; set; }

        #endregion

        #region Title

        public string Title
        {
            get
            {
                // Title is never null for readers, but TitleFormatted and DisplayTitle read the
                // raw field.
                return !String.IsNullOrEmpty(_title) ? _title : "";
            }
            set
            {
                _title = value;
            }
        }

        public string TitleFormatted
        {
            get
            {
                // Inner quotes are doubled for the quoted comma-separated export.
                return _title.Replace("\"", "\"\"");
            }
        }

        /// <summary>
        /// Unlike FormatTitle, this ignores the AppendTitleArticles setting and drops the article
        /// instead of moving it, so "The Movie" gives "Movie".
        /// </summary>
        public string TitleNoArticle
        {
            get
            {
                List<string> articles = new Articles().Values;

                foreach (var article in articles)
                {
                    // Only the first matching leading article is removed. A title without one is
                    // returned unchanged.
                    if (Title.ToUpper().StartsWith(article.ToUpper() + " "))
                    {
                        return Title.Substring((article + " ").Length);
                    }
                }

                return Title;
            }
        }

        /// <summary>
        /// The raw field goes through FormatTitle, so the settings at the time of reading shape the
        /// result.
        /// </summary>
        public string DisplayTitle
        {
            get
            {
                return FormatTitle(_title);
            }
        }

        #endregion

        #region Collection Type

        public int CollectionType { get; set; }

        /// <summary>
        /// The description is looked up on each read, so it follows any later change to
        /// CollectionType.
        /// </summary>
        public string CollectionTypeDescription
        {
            get
            {
                return DVDProfilerData.GetCollectionTypeDescription(CollectionType);
            }
        }
        #endregion

        #region Edition

        /// <summary>
        /// FormatTitle appends the edition to display titles when DisplayEdition is on and this is
        /// non-empty. ToString writes it for the "Description" field.
        /// </summary>
        public string Edition { get; set; }

        #endregion

        #region Aspect Ratio

        public string AspectRatio { get; set; }

        #endregion

        #region Collection Number

        public string CollectionNumber { get; set; }

        #endregion

        #region Production Year

        public int ProductionYear { get; set; }

        #endregion

        #region Running Time

        public int RunningTime { get; set; }

        /// <summary>
        /// Recomputed on each read from RunningTime. For example, 59 minutes gives "0:59".
        /// </summary>
        public string RunningTimeFormatted
        {
            get
            {
                // Minutes are split into hours and zero-padded minutes, so 135 becomes "2:15" and
                // 60 becomes "1:00".
                int hr = RunningTime / 60;
                int min = RunningTime - hr * 60;
                return (hr + ":" + min.ToString().PadLeft(2, '0'));
            }
        }

        #endregion

        #region Rating

        public int Rating { get; set; }

        /// <summary>
        /// Set once in ReadDVD from the locality lookup, so assigning Rating or Locality afterwards
        /// does not change it.
        /// </summary>
        public string RatingDescription { get; set; }

        public int RatingSystem { get; set; }

        public string RatingSystemDescription { get; set; }

        public string RatingDetails { get; set; }

        #endregion

        #region Case Type

        public int CaseType { get; set; }

        /// <summary>
        /// A new CaseTypes lookup is made on each read and indexed by the stored case ID.
        /// </summary>
        public string CaseTypeDescription
        {
            get
            {
                return new CaseTypes().GetValue(CaseType);
            }
        }
        #endregion

        #region Region

        /// <summary>
        /// DVD region flags, read from the disc only for titles with the DVD media flag.
        /// </summary>
        public bool Region0 { get; set; }

        public bool Region1 { get; set; }

        public bool Region2 { get; set; }

        public bool Region3 { get; set; }

        public bool Region4 { get; set; }

        public bool Region5 { get; set; }

        public bool Region6 { get; set; }

        /// <summary>
        /// Reads and writes _regionA, which GetBDRegions fills directly during reading.
        /// </summary>
        public bool RegionA
        {
            get
            {
                return _regionA;
            }
            set
            {
                _regionA = value;
            }
        }

        public bool RegionB
        {
            get
            {
                return _regionB;
            }
            set
            {
                _regionB = value;
            }
        }

        public bool RegionC
        {
            get
            {
                return _regionC;
            }
            set
            {
                _regionC = value;
            }
        }

        /// <summary>
        /// DVD regions 0 to 6 keep their numbers, and Blu-ray regions A, B and C become 7, 8 and 9.
        /// </summary>
        public List<int> AllRegions
        {
            get
            {
                // A new list is built on each read, in ascending code order, so changing the
                // returned list does not affect the flags.
                List<int> regionList = new List<int>();
                if (Region0) { regionList.Add(0); }
                if (Region1) { regionList.Add(1); }
                if (Region2) { regionList.Add(2); }
                if (Region3) { regionList.Add(3); }
                if (Region4) { regionList.Add(4); }
                if (Region5) { regionList.Add(5); }
                if (Region6) { regionList.Add(6); }
                if (RegionA) { regionList.Add(7); }
                if (RegionB) { regionList.Add(8); }
                if (RegionC) { regionList.Add(9); }

                return regionList;
            }
        }

        /// <summary>
        /// Joins the Regions display names for AllRegions. Unlike RegionDescription, it reports DVD
        /// and Blu-ray flags together and adds no area text.
        /// </summary>
        public string AllRegionsFormatted
        {
            get
            {
                Regions regionEnum = new Regions();

                string all = string.Empty;

                foreach (var region in AllRegions)
                {
                    if (string.IsNullOrEmpty(all))
                    {
                        all = regionEnum.GetValue(region);
                    }
                    else
                    {
                        all += ", " + regionEnum.GetValue(region);
                    }
                }

                return all;
            }
        }

        /// <summary>
        /// DVD takes precedence, so a DVD and Blu-ray combo is described by its DVD flags. A title
        /// that is neither DVD nor Blu-ray gets an empty string.
        /// </summary>
        public string RegionDescription
        {
            get
            {
                if (MediaTypeDVD)
                {
                    // Region 0 takes precedence over every other flag and is shown as "All".
                    if (Region0) { return "All"; }
                    StringBuilder regions = new StringBuilder();
                    if (Region1) { regions.Append("1, "); }
                    if (Region2) { regions.Append("2, "); }
                    if (Region3) { regions.Append("3, "); }
                    if (Region4) { regions.Append("4, "); }
                    if (Region5) { regions.Append("5, "); }
                    if (Region6) { regions.Append("6, "); }
                    // A DVD with no region flag set is described as empty, unlike the Blu-ray
                    // branch below.
                    if (regions.Length == 0) { return ""; }
                    // More than one region leaves a string longer than "1, ", for example "1, 2, "
                    // of length 6, which becomes "1, 2". A single region keeps its number and gets
                    // its area text appended.
                    if (regions.Length > 3) { return regions.ToString().Substring(0, regions.Length - 2); }
                    // For example, with only Region2 set the builder holds "2, " of length 3. It
                    // is trimmed to "2", the Region1 test fails, and the Region2 line adds the
                    // area text.
                    if (Region1) { return regions.ToString().Substring(0, regions.Length - 2) + " - U.S.A., Canada"; }
                    if (Region2) { return regions.ToString().Substring(0, regions.Length - 2) + " - Europe, Japan, S. Africa, Middle East"; }
                    if (Region3) { return regions.ToString().Substring(0, regions.Length - 2) + " - Eastern Asia"; }
                    if (Region4) { return regions.ToString().Substring(0, regions.Length - 2) + " - Australia, Mexico, Central America"; }
                    if (Region5) { return regions.ToString().Substring(0, regions.Length - 2) + " - Former Soviet Union, Africa"; }
                    if (Region6) { return regions.ToString().Substring(0, regions.Length - 2) + " - China"; }
                    return string.Empty;
                }
                
                if (MediaTypeBluRay)
                {
                    // A Blu-ray with no region flags set is described as region-free rather than
                    // as an empty string.
                    if (!RegionA && !RegionB && !RegionC) { return "No Region Coding"; }

                    StringBuilder regions = new StringBuilder();
                    if (RegionA) { regions.Append("A, "); }
                    if (RegionB) { regions.Append("B, "); }
                    if (RegionC) { regions.Append("C, "); }
                    if (regions.Length == 0) { return "No Region Coding"; }
                    // Uses the same rule as for DVD: "A, B, " becomes "A, B", while a single
                    // region gets its area text.
                    if (regions.Length > 3) { return regions.ToString().Substring(0, regions.Length - 2); }
                    if (RegionA) { return regions.ToString().Substring(0, regions.Length - 2) + " - Americas, East and Southeast Asia, U.S. territories, Bermuda"; }
                    if (RegionB) { return regions.ToString().Substring(0, regions.Length - 2) + " - Europe, Greenland, French territories, Middle East, Africa, Australia, New Zealand"; }
                    if (RegionC) { return regions.ToString().Substring(0, regions.Length - 2) + " - India, China, Russia, Central and South Asia"; }
                    return string.Empty;
                }

                return string.Empty;
            }
        }

        #endregion

        #region Purchase Place

        public string PurchasePlace
        {
            get
            {
                // The substitution happens only on read, so the stored value stays null and
                // callers that assign "Missing" cannot be told apart from an unset place.
                return _purchasePlace ?? "Missing";
            }
            set
            {
                _purchasePlace = value;
            }
        }

        #endregion

        #region SRP

        /// <summary>
        /// Raw integer from GetSRPValue. Every formatter divides it by 10000, so 199900 shows as
        /// 19.99 in the chosen currency.
        /// </summary>
        public long SRPValue { get; set; }

        /// <summary>
        /// Index into the GetCultureName table. An index outside the table formats with the first
        /// culture.
        /// </summary>
        public int SRPCurrency { get; set; }

        public string SRPFormatted
        {
            get
            {
                return FormatMoney(SRPCurrency, (SRPValue / 10000d));
            }
        }

        /// <summary>
        /// For example, a purchase price of 250000 and an SRP of 199900 give 25.00 - 19.99 = 5.01,
        /// and a purchase below the SRP gives a negative amount.
        /// </summary>
        public string ExtraAmountPaid
        {
            get
            {
                // The difference between purchase price and SRP is formatted in the SRP's culture
                // even when the purchase currency differs.
                double extra = PurchasePriceValue / 10000d - SRPValue / 10000d;
                var culture = new System.Globalization.CultureInfo(GetCultureName(SRPCurrency));
                return extra.ToString("C", culture);
            }
        }

        #endregion

        #region Purchase Price

        public long PurchasePriceValue { get; set; }

        public int PurchasePriceCurrency { get; set; }

        /// <summary>
        /// Uses its own currency index, so SRP and purchase price can show different currency
        /// symbols.
        /// </summary>
        public string PurchasePriceFormatted
        {
            get
            {
                return FormatMoney(PurchasePriceCurrency, PurchasePriceValue / 10000d);
            }
        }

        #endregion

        #region Wish Priority

        public int WishPriority { get; set; }

        public string WishPriorityDescription
        {
            get
            {
                // Compares the collection type as an int, so only type 3 goes on to the priority
                // switch.
                int collectionTypeIndex = CollectionType;
                // Wish priority text is given only for collection type 3. Priorities 1 to 5 map to
                // text, and any other value is empty.
                if (!collectionTypeIndex.Equals(3))
                {
                    return string.Empty;
                }
                switch (WishPriority)
                {
                    case 1:
                        {
                            return "Vague interest";
                        }
                    case 2:
                        {
                            return "Like to have it";
                        }
                    case 3:
                        {
                            return "Want it";
                        }
                    case 4:
                        {
                            return "Really want it";
                        }
                    case 5:
                        {
                            return "Need it";
                        }
                    default:
                        {
                            return string.Empty;
                        }
                }
            }
        }

        #endregion

        #region FormatWidescreen

        public bool FormatWidescreen { get; set; }

        public bool FormatPanScan { get; set; }

        public bool FormatFullFrame {get; set; }

        public bool FormatAnamorphic { get; set; }

        /// <summary>
        /// Codes are added in ascending order: 0 for pan and scan, 1 for full frame, then 2 or 3
        /// for widescreen. For example, a widescreen, non-anamorphic DVD that is also full frame
        /// gives [1, 3].
        /// </summary>
        public List<int> VideoFormats
        {
            get
            {
                List<int> formatList = new List<int>();
                if (FormatPanScan) { formatList.Add(0); }
                if (FormatFullFrame) { formatList.Add(1); }
                // Widescreen is code 2 when it is anamorphic or on HD DVD or Blu-ray media.
                // Otherwise it is code 3, and the next line adds that code, so exactly one of the
                // two is added for a widescreen title.
                if (FormatWidescreen) { if (FormatAnamorphic || MediaTypeBluRay || MediaTypeHDDVD) { formatList.Add(2);} }
                if (FormatWidescreen && !FormatAnamorphic && !MediaTypeBluRay && !MediaTypeHDDVD) { formatList.Add(3); }
                return formatList;
            }
        }

        /// <summary>
        /// Joins the VideoFormats display names in code order, and gives empty text when no format
        /// flag is set.
        /// </summary>
        public string VideoFormatsFormatted
        {
            get
            {
                VideoFormats formatsEnum = new VideoFormats();

                string all = string.Empty;

                foreach (var format in VideoFormats)
                {
                    if (string.IsNullOrEmpty(all))
                    {
                        all = formatsEnum.GetValue(format);
                    }
                    else
                    {
                        all += ", " + formatsEnum.GetValue(format);
                    }
                }

                return all;
            }
        }

        #endregion

        #region DVD Release Date

        /// <summary>
        /// Raw release date. The Formatted getter hides 1899-12-30, but GetField's "DVD Release
        /// Date" case formats this value directly.
        /// </summary>
        public DateTime DVDReleaseDate { get; set; }

        public string DVDReleaseDateFormatted
        {
            get
            {
                // A date of 1899-12-30 is treated as "not set" and shown as empty. The same
                // sentinel is used for purchase, loan due and last edited dates.
                DateTime null1 = new DateTime(1899, 12, 30);
                DateTime release = DVDReleaseDate;
                if (release.Equals(null1)) { return string.Empty; }
                return DVDReleaseDate.ToShortDateString();
            }
        }

        #endregion

        #region Purchase Date

        public DateTime PurchaseDate { get; set; }

        public string PurchaseDateFormatted
        {
            get
            {
                // The same sentinel test as for the release date: a purchase date of 1899-12-30
                // reads as empty.
                DateTime null1 = new DateTime(1899, 12, 30);
                DateTime purchase = PurchaseDate;
                if (purchase.Equals(null1)) { return string.Empty; }
                return PurchaseDate.ToShortDateString();
            }
        }

        #endregion

        #region LoanDue

        public DateTime LoanDue { get; set; }

        public string LoanDueFormatted
        {
            get
            {
                DateTime null1 = new DateTime(1899, 12, 30);
                DateTime loanDue = LoanDue;
                if (loanDue.Equals(null1)) { return string.Empty; }
                return LoanDue.ToShortDateString();
            }
        }

        #endregion

        #region Director1 / Director2

        public string Director1 { get; set; }

        public string Director2 { get; set; }

        #endregion

        #region Composer1 / Composer2

        public string Composer1 { get; set; }

        public string Composer2 { get; set; }

        #endregion

        #region FilmReview

        /// <summary>
        /// Raw review value, shown as stars by FilmReviewFormatted through FormatReview.
        /// </summary>
        public int FilmReview { get; set; }

        public string FilmReviewFormatted
        {
            get
            {
                return FormatReview(FilmReview);
            }
        }

        #endregion

        #region Studio1 / Studio2 / Studio3

        /// <summary>
        /// Studio names by position 1 to 3. Any of them may be null or empty, and ToString writes
        /// them as they are.
        /// </summary>
        public string Studio1 { get; set; }

        public string Studio2 { get; set; }

        public string Studio3 { get; set; }

        #endregion

        #region MediaCompany1 / MediaCompany2 / MediaCompany3

        /// <summary>
        /// Media company names by position. Their only other use is adding them to the static
        /// Profiles.AllMediaCompanies list during reading.
        /// </summary>
        public string MediaCompany1 { get; set; }

        public string MediaCompany2 { get; set; }

        public string MediaCompany3 { get; set; }

        #endregion

        #region Genre1 / Genre2 / Genre3 / Genre4 / Genre5

        public string AllGenres
        {
            get
            {
                return !string.IsNullOrEmpty(_allGenres) ? _allGenres : string.Empty;
            }
        }

        /// <summary>
        /// Returns the readonly list itself, so callers that change it change this profile's genre
        /// codes.
        /// </summary>
        public List<int> AllGenreValues
        {
            get { return _allGenreValues; }
        }

        /// <summary>
        /// Trimmed names from the genre string. Slots past the number of genres stay empty.
        /// </summary>
        public string Genre1 { get; set; }

        public string Genre2 { get; set; }

        public string Genre3 { get; set; }

        public string Genre4 { get; set; }

        public string Genre5 { get; set; }

        #endregion

        #region Country of Origin

        public int CountryOfOrigin { get; set; }

        public string CountryOfOriginFormatted
        {
            get
            {
                return new CountriesOfOrigin().GetValue(CountryOfOrigin);
            }
        }

        #endregion

        #region Sort Title

        /// <summary>
        /// Null or empty stored values read as empty, so the getter never returns null.
        /// </summary>
        public string SortTitle
        {
            get
            {
                return !String.IsNullOrEmpty(_sortTitle) ? _sortTitle : "";
            }
            set
            {
                _sortTitle = value;
            }
        }

        #endregion

        #region Profile ID

        /// <summary>
        /// Raw ID text. Locality is parsed from the part after its first dot during reading, and
        /// changing this afterwards does not update Locality.
        /// </summary>
        public string ProfileID { get; set; }

        public string ProfileIDFormatted { get; set; }

        #endregion

        #region Locality

        /// <summary>
        /// Locality number parsed from the profile ID, and 0 when the ID has no dot. It selects the
        /// rating lookups and the stored locality name.
        /// </summary>
        public int Locality { get; set; }
        public string LocalityFormatted { get; set; }




        #endregion

        #region VideoReview

        public int VideoReview { get; set; }

        public string VideoReviewFormatted
        {
            get
            {
                return FormatReview(VideoReview);
            }
        }

        #endregion

        #region AudioReview

        public int AudioReview { get; set; }

        public string AudioReviewFormatted
        {
            get
            {
                return FormatReview(AudioReview);
            }
        }

        #endregion

        #region ExtrasReview

        public int ExtrasReview { get; set; }

        public string ExtrasReviewFormatted
        {
            get
            {
                return FormatReview(ExtrasReview);
            }
        }

        #endregion

        #region VideoStandard

        /// <summary>
        /// Set to -1 for titles without the DVD media flag, and otherwise to whatever
        /// GetVideoStandard returns.
        /// </summary>
        public int VideoStandard { get; set; }

        public string VideoStandardFormatted
        {
            get
            {
                // 0 is NTSC, 1 is PAL and -1 means the title is not a DVD. Any other value is
                // shown as empty.
                if (VideoStandard == 0) { return "NTSC"; }
                if (VideoStandard == 1) { return "PAL"; }
                if (VideoStandard == -1) { return "N/A"; }
                return string.Empty;

            }
        }

        #endregion

        #region OriginalTitle

        /// <summary>
        /// OriginalTitle
        /// 
        /// Default value = Title is Properties.Settings.Default.UseTitleForOriginalTitle = true
        /// </summary>
        public string OriginalTitle
        {
            get
            {
                // When the original title is empty and the setting is on, the main title is
                // returned instead of empty.
                return (string.IsNullOrEmpty(_originalTitle) && Properties.Settings.Default.UseTitleForOriginalTitle) ? _title : _originalTitle;
            }
            set
            {
                _originalTitle = value;
            }
        }

        /// <summary>
        /// Null becomes empty before FormatTitle, so the article test there is never given null.
        /// </summary>
        public string DisplayOriginalTitle
        {
            get
            {
                return FormatTitle(String.IsNullOrEmpty(OriginalTitle) ? "" : OriginalTitle);
            }
        }

        #endregion

        #region LastEdited

        /// <summary>
        /// Raw last-edited date. LastEditedFormatted hides the 1899-12-30 sentinel.
        /// </summary>
        public DateTime LastEdited { get; set; }

        public string LastEditedFormatted
        {
            get
            {
                DateTime null1 = new DateTime(1899, 12, 30);
                DateTime edit = LastEdited;
                if (edit.Equals(null1)) { return string.Empty; }
                return LastEdited.ToShortDateString();
            }
        }

        #endregion
        
        #region MediaType

        /// <summary>
        /// Independent media flags from GetMediaTypes. Several can be true at once, and every
        /// media-dependent getter checks them in its own order.
        /// </summary>
        public bool MediaTypeDVD { get; set; }

        public bool MediaTypeHDDVD { get; set; }
        
        public bool MediaTypeBluRay { get; set; }
                
        public bool MediaTypeCustom { get; set; }

        /// <summary>
        /// 0 = Custom
        /// 1 = DVD
        /// 2 = BluRay
        /// 3 = DVD/BluRay
        /// 4 = HDDVD
        /// 5 = DVD/HDDVD
        /// </summary>
        public int MediaType
        {
            get
            {
                // Checks run in order: DVD only, then Blu-ray with or without DVD, then HD DVD
                // with or without DVD. Anything left over is looked up by its custom name.
                if (MediaTypeDVD && !MediaTypeHDDVD && !MediaTypeBluRay) { return 1; }
                if (MediaTypeBluRay && !MediaTypeDVD) { return 2; }
                if (MediaTypeBluRay && MediaTypeDVD) { return 3; }
                if (MediaTypeHDDVD && !MediaTypeDVD) { return 4; }
                if (MediaTypeHDDVD && MediaTypeDVD) { return 5; }

                // Reached only when all three flags are false. In that case the index of the
                // custom name in the lookup is returned as the media type number.
                MediaTypes mediaTypes = new MediaTypes();

                // For a custom type, the position of its name in MediaTypes.InternalValues is
                // returned. An unmatched name returns 0.
                for (int index = 0; index < mediaTypes.InternalValues.Count; index++)
                {
                    if (mediaTypes.InternalValues[index].Equals(CustomMediaTypeName))
                    {
                        return index;
                    }
                }

                return 0;
            }
        }

        public string MediaTypeFormatted
        {
            get
            {
                if (MediaTypeDVD && !MediaTypeHDDVD && !MediaTypeBluRay) { return "DVD"; }
                if (MediaTypeHDDVD && !MediaTypeDVD) { return "HD DVD"; }
                if (MediaTypeHDDVD && MediaTypeDVD) { return "HD DVD Combo"; }
                if (MediaTypeBluRay && !MediaTypeDVD) { return "Blu-ray"; }
                if (MediaTypeBluRay && MediaTypeDVD) { return "Blu-ray Combo"; }
                // Reached only when no standard media flag settles the type, so the custom name is
                // shown. It is "UNKNOWN" if the API returned no name.
                return CustomMediaTypeName;
            }
        }
        #endregion

        #region Description/Label/DiscID/DualLayered - Side A/Side B

        /// <summary>
        /// For each disc record a description for each side of the disc
        /// </summary>
        public List<String> DescriptionSideA { get; set; }

        /// <summary>
        /// Parallel to DescriptionSideA by disc index, one entry per disc after a full read.
        /// </summary>
        public List<String> DescriptionSideB { get; set; }

        /// <summary>
        /// For each disc record the label text printed on each side of the disc
        /// </summary>
        public List<String> LabelSideA { get; set; }

        public List<String> LabelSideB { get; set; }

        /// <summary>
        ///  For each disc record the disc id for each side of the disc
        /// </summary>
        public List<String> DiscIDSideA { get; set; }

        public List<String> DiscIDSideB { get; set; }

        /// <summary>
        /// Dual layered/RSDL 
        /// 
        /// Applies mostly to DVD Disc types - DVD14->DVD18
        /// </summary>
        public List<bool> DualLayeredSideA { get; set; }

        public List<bool> DualLayeredSideB { get; set; }

        #endregion

        #region DiscSize

        public string DiscSize
        {
            get
            {
                // The size is judged from the first disc only. A dual-layered side A decides
                // between 30 and 50 for HD media, and between DVD-18, DVD-14 and DVD-9 for DVD
                // depending on side B.
                if (DualLayeredSideA.Count > 0 && DualLayeredSideA[0])
                {
                    if (MediaTypeHDDVD) { return "HD DVD 30"; }
                    if (MediaTypeBluRay) { return "Blu-ray 50"; }
                    if (DualLayeredSideB.Count > 0 && DualLayeredSideB[0]) { return "DVD-18"; }
                    // This guard protects the side B lookups for a profile with no discs.
                    if (DiscCount > 0)
                    {
                        // Any side B text on the first disc is enough. For example, a dual-layered
                        // side A with an empty side B layer flag but a side B label gives
                        // "DVD-14".
                        if (!String.IsNullOrEmpty(DescriptionSideB[0]) || !String.IsNullOrEmpty(DiscIDSideB[0]) || !String.IsNullOrEmpty(LabelSideB[0]))
                        {
                            return "DVD-14";
                        }
                    }

                    return "DVD-9";
                }
                
                // A single-layer disc needs some side A data to be identified. Side B data or
                // layering then decides between DVD-14, DVD-10 and DVD-5. With no side A data the
                // result is "UNKNOWN".
                if (DiscCount > 0)
                {
                    if (!String.IsNullOrEmpty(DescriptionSideA[0]) || !String.IsNullOrEmpty(DiscIDSideA[0]) || !String.IsNullOrEmpty(LabelSideA[0]))
                    {
                        if (MediaTypeHDDVD) { return "HD DVD 15"; }
                        if (MediaTypeBluRay) { return "Blu-ray 25"; }
                        if (DualLayeredSideB.Count > 0 && DualLayeredSideB[0]) { return "DVD-14"; }
                        if (DiscCount > 0)
                        {
                            if (!String.IsNullOrEmpty(DescriptionSideB[0]) || !String.IsNullOrEmpty(DiscIDSideB[0]) || !String.IsNullOrEmpty(LabelSideB[0]))
                            {
                                return "DVD-10";
                            }
                        }

                        return "DVD-5";
                    }
                }

                return "UNKNOWN";
        }
        }

        /// <summary>
        /// Applies the same rules as DiscSize to the disc at the given 0-based index, which must be
        /// below DiscCount.
        /// </summary>
        public string DiscSizeByDisc(int disc)
        {
            // Applies the same decisions as DiscSize, but to the given disc. For example, disc 1
            // with side A data, no layering and no side B data gives "DVD-5".
            if (DualLayeredSideA.Count > 0 && DualLayeredSideA[disc])
            {
                if (MediaTypeHDDVD) { return "HD DVD 30"; }
                if (MediaTypeBluRay) { return "Blu-ray 50"; }
                if (DualLayeredSideB.Count > 0 && DualLayeredSideB[disc]) { return "DVD-18"; }
                if (DiscCount > 0)
                {
                    if (!String.IsNullOrEmpty(DescriptionSideB[disc]) || !String.IsNullOrEmpty(DiscIDSideB[disc]) || !String.IsNullOrEmpty(LabelSideB[disc]))
                    {
                        return "DVD-14";
                    }
                }

                return "DVD-9";
            }

            if (DiscCount > 0)
            {
                if (!String.IsNullOrEmpty(DescriptionSideA[disc]) || !String.IsNullOrEmpty(DiscIDSideA[disc]) || !String.IsNullOrEmpty(LabelSideA[disc]))
                {
                    if (MediaTypeHDDVD) { return "HD DVD 15"; }
                    if (MediaTypeBluRay) { return "Blu-ray 25"; }
                    if (DualLayeredSideB.Count > 0 && DualLayeredSideB[disc]) { return "DVD-14"; }
                    if (DiscCount > 0)
                    {
                        if (!String.IsNullOrEmpty(DescriptionSideB[disc]) || !String.IsNullOrEmpty(DiscIDSideB[disc]) || !String.IsNullOrEmpty(LabelSideB[disc]))
                        {
                            return "DVD-10";
                        }
                    }

                    return "DVD-5";
                }
            }

            return "UNKNOWN";
        }

        #endregion

        #region Location

        /// <summary>
        /// Per-disc location text, one entry per disc. Reading stores empty strings instead of
        /// null.
        /// </summary>
        public List<string> Location { get; set; }

        public List<string> Slot { get; set; }

        #endregion

        #region DiscCount

        /// <summary>
        /// Number of discs as returned by GetDiscCount. Loops in ToString and DiscSize use it as
        /// the bound for the per-disc lists.
        /// </summary>
        public int DiscCount { get; set; }

        #endregion

        #region Overview

        public string Overview { get; set; }

        public string OverviewFormatted
        {
            get
            {
                // A null overview becomes empty, and quotes are doubled for export.
                return Overview != null ? Overview.Replace("\"", "\"\"") : "";
            }
        }

        #endregion

        #region Notes

        public string Notes { get; set; }

        /// <summary>
        /// Null and empty notes both give empty text. Otherwise quotes are doubled for the quoted
        /// export.
        /// </summary>
        public string NotesFormatted
        {
            get
            {
                return (Notes != null && !Notes.Equals(string.Empty)) ? Notes.Replace("\"", "\"\"") : "";
            }
        }

        #endregion

        #region DiscEvents

        /// <summary>
        /// Created in the constructor and only replaceable from inside this class, so callers share
        /// the single event history that reading filled.
        /// </summary>
        public DiscEvents DiscEvents { get; private set; }

        #endregion

        #region Tags

        public List<string> Tags { get; set; }

        /// <summary>
        /// Joins Tags in their current order without dropping any. That order may have been changed
        /// by an earlier FormattedTags read.
        /// </summary>
        public string AllTags
        {
            get
            {
                var allTags = new StringBuilder();
                foreach (var tag in Tags)
                {
                    if (allTags.Length == 0)
                    {
                        allTags.Append(tag);
                    }
                    else
                    {
                        allTags.Append(", " + tag);
                    }
                }

                return allTags.ToString();
            }
        }

        public string FormattedTags
        {
            get
            {
                var allTags = new StringBuilder();

                string lastTag = string.Empty;
                List<string> tempTagList = Tags;
                List<string> finalTagList = new List<string>();

                // Tags is sorted in place because tempTagList is the same list object, so reading
                // FormattedTags also reorders Tags.
                tempTagList.Sort();

                // Walking the sorted list backwards drops any tag that is contained in the tag
                // read just before it. For example, with "Action" and "Action/Hero", "Action/Hero"
                // is kept and "Action" is skipped. The kept tags are then sorted again into
                // ascending order for display.
                for (int i = tempTagList.Count - 1; i >= 0; i--)
                {
                    if (!lastTag.Contains(tempTagList[i])) { finalTagList.Add(tempTagList[i]);}

                    lastTag = tempTagList[i];
                }

                finalTagList.Sort();

                foreach (var tag in finalTagList)
                {
                    if (allTags.Length == 0)
                    {
                        allTags.Append(tag);
                    }
                    else
                    {
                        allTags.Append(", " + tag);
                    }
                }

                return allTags.ToString();
            }
        }

        #endregion

        #region CoverPath

        public string FrontCover
        {
            // Returns the stored name, which is empty text when the API gave none.
            get
            {
                return _frontCover;
            }
            set
            {
                // Cover file names are stored as empty strings instead of null.
                _frontCover = value ?? string.Empty;
            }
        }

        public string BackCover
        {
            get
            {
                return _backCover;
            }
            set
            {
                _backCover = value ?? string.Empty;
            }
        }

        public string FrontCoverThumbnail
        {
            get
            {
                return _frontCoverThumbnail;
            }
            set
            {
                _frontCoverThumbnail = value ?? string.Empty;
            }
        }

        public string BackCoverThumbnail
        {
            get
            {
                return _backCoverThumbnail;
            }
            set
            {
                _backCoverThumbnail = value ?? string.Empty;
            }
        }

        #endregion

        #region Cast/Crew/ExtraCast/ExtraCrew

        /// <summary>
        /// Cast rows come first and then crew rows, in read order. Divider rows are included, with
        /// empty name parts.
        /// </summary>
        public List<ProfilePeople> ProfilePeople { get; set; }

        /// <summary>
        /// Filters ProfilePeople by type and joins NameBirthyear values with ", ". The crew getter
        /// below works the same way.
        /// </summary>
        public string AllCast
        {
            get
            {
                var cast = new StringBuilder();

                foreach (var person in ProfilePeople)
                {
                    if (person.PersonType == PersonType.Cast)
                    {
                        if (cast.Length == 0)
                        {
                            cast.Append(person.NameBirthyear);
                        }
                        else
                        {
                            cast.Append(", " + person.NameBirthyear);
                        }
                    }
                }

                return cast.ToString();
            }
        }

        public string AllCrew
        {
            get
            {
                var crew = new StringBuilder();

                foreach (var person in ProfilePeople)
                {
                    if (person.PersonType == PersonType.Crew)
                    {
                        if (crew.Length == 0)
                        {
                            crew.Append(person.NameBirthyear);
                        }
                        else
                        {
                            crew.Append(", " + person.NameBirthyear);
                        }
                    }
                }

                return crew.ToString();
            }
        }
        #endregion

        #region EasterEggs

        /// <summary>
        /// Free text stored as returned by GetEasterEggs.
        /// </summary>
        public string EasterEggs { get; set; }

        #endregion

        #region Subtitles

        /// <summary>
        /// Raw subtitle IDs in API order. SubtitlesFormatted was built from them during reading and
        /// is not rebuilt if this list is replaced.
        /// </summary>
        public List<int> Subtitles { get; set; }

        public string SubtitlesFormatted { get; private set; }


        #endregion

        #region AudioTracks

        /// <summary>
        /// Raw audio codes for the non-empty slots only, so the three lists are parallel by
        /// position rather than by slot number.
        /// </summary>
        public List<int> AudioTrackContents { get; set; }

        public string AudioTrackContentsFormatted { get; private set; }

        public List<int> AudioTrackFormats { get; set; }

        public string AudioTrackFormatsFormatted { get; private set; }

        public List<int> AudioTrackChannels { get; set; }

        public string AudioTrackChannelsFormatted { get; private set; }
        #endregion

        #region Features/HasFeatures/Has?Commentary

        /// <summary>
        /// One flag per feature lookup entry, with index i equal to feature ID i.
        /// </summary>
        public List<bool> Features { get; set; }

        public string FeaturesFormatted { get; private set; }

        public string FeaturesOther { get; private set; }

        /// <summary>
        /// True once any feature flag was set during reading. The setter is private, so it always
        /// reflects the last read.
        /// </summary>
        public bool HasFeatures { get; private set; }

        public bool HasCommentaryFeature { get; private set; }

        public bool HasCommentaryAudio { get; private set; }

        public bool HasCommentarySubtitle { get; private set; }

        #endregion

        #region BoxsetContents

        /// <summary>
        /// Entries as returned by GetBoxSetContentByIndex, in index order.
        /// </summary>
        public List<String> BoxsetContents { get; set; }

        /// <summary>
        /// MissingChildContents, ParentProfile and NestedDepth are not touched by ReadDVD and keep
        /// whatever a caller assigns.
        /// </summary>
        public bool MissingChildContents { get; set; }

        public string ParentProfile { get; set; }

        public int NestedDepth { get; set; }
        #endregion

        #region Locks

        public List<int> Locks
        {
            get
            {
                return _locks;
            }
            set
            {
                _locks = value;
            }
        }

        /// <summary>
        /// Joins lock names in Locks order. For example, IDs [0, 3] give the names at
        /// InternalValues positions 0 and 3, separated by ", ".
        /// </summary>
        public string LockDescriptions
        {
            get
            {
                StringBuilder locks = new StringBuilder();
                LockValues lockOptions = new LockValues();


                foreach (var lockType in Locks)
                {
                    if (locks.Length == 0)
                    {
                        // Each lock ID is an index into InternalValues and must be below its
                        // count.
                        locks.Append(lockOptions.InternalValues[lockType]);
                    }
                    else
                    {
                        locks.Append(", " + lockOptions.InternalValues[lockType]);
                    }

                }
                return locks.ToString();
            }
        }

        #endregion

        #region CountAs

        public int CountAs { get; set; }

        #endregion

        #region CustomMediaTypeName

        /// <summary>
        /// Null for titles with a standard media flag, and "UNKNOWN" for custom media that the API
        /// returned without a name.
        /// </summary>
        public string CustomMediaTypeName
        {
            get
            {
                return _customMediaTypeName;
            }
            set
            {
                _customMediaTypeName = value;
            }
        }
        #endregion

        #region Exclusions/HasExclusion

        /// <summary>
        /// One flag per ExclusionData entry. Index i holds the answer for API exclusion ID i + 1.
        /// </summary>
        public List<bool> Exclusions { get; set; }

        public string ExclusionsFormatted { get; private set; }

        /// <summary>
        /// Set only during reading, and true when at least one exclusion flag was set.
        /// </summary>
        public bool HasExclusions { get; private set; }

        #endregion

        #endregion
    }
}
