/*
 * Keeps the loaded DVD Profiler profiles as a list, together with lookup tables gathered from them
 * (tags, purchase places, studios, aspect ratios, media types, cast, crew, users, currencies) and
 * the filter state the user interface sets. GetProfiles does the full load on a background worker:
 * it reads every profile through the plugin API, links box sets to their children, assigns nesting
 * depths and picks the most common currency. ReloadProfile refreshes a single profile by taking it
 * out with RemoveProfile and merging a fresh copy with AddProfile. SkipProfile applies all filters
 * to one profile, and FilteredProfiles and the Earliest methods read the collection through it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Valsafen.DVDProfilerPlugin;

namespace Cyretix.DatabaseQuery
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public class Profiles : List<Profile>
    {
        /// <summary>
        /// For owned, ordered, wishlist and custom, only Checked has an effect. For collection
        /// numbers and the profile kinds, Checked and Unchecked restrict in opposite ways, and
        /// Indeterminate leaves that criterion out.
        /// </summary>
        private CheckState _filterOwned;
        private CheckState _filterOrdered;
        private CheckState _filterWishlist;
        private CheckState _filterCustom;
        /// <summary>
        /// These choose OR logic instead of AND for the box-set, tag and genre stages of
        /// SkipProfile.
        /// </summary>
        private bool _filterOrCheckedBoxsets;
        private bool _filterOrChecked;
        private bool _filterOrCheckedGenres;
        private CheckState _filterProfilesStandard;
        private CheckState _filterProfilesBoxsets;
        private CheckState _filterProfilesChildren;
        private CheckState _filterCollectionNumbers;
        /// <summary>
        /// Holds the highest NestedDepth seen by SetDepth. It is only ever raised.
        /// </summary>
        private int _deepestLevel;
        private List<string> _allTags = new List<string>();
        /// <summary>
        /// These lists are static, unlike the tag and purchase place lists, so every Profiles
        /// instance shares the same studios, aspect ratios, media types and media companies.
        /// GetProfiles replaces them on each full load.
        /// </summary>
        private static List<string> _allStudios = new List<string>();
        private List<string> _allPurchasePlaces = new List<string>();
        private static List<string> _allAspectRatios = new List<string>();
        private static List<string> _allMediaTypes = new List<string>();
        private static List<string> _allMediaCompanies = new List<string>();
        /// <summary>
        /// Holds indexes into the Currencies list, in ascending order, for each currency that at
        /// least one profile uses as its SRP currency.
        /// </summary>
        private List<int> _allCurrencies = new List<int>();
        /// <summary>
        /// Cast and crew are keyed by a person's display string. RemoveProfile looks entries up by
        /// NameBirthyearColored.
        /// </summary>
        private SortedDictionary<string, Person> _cast = new SortedDictionary<string, Person>();
        private SortedDictionary<string, Person> _crew = new SortedDictionary<string, Person>();
        private SortedDictionary<string, Person> _users = new SortedDictionary<string, Person>();
        /// <summary>
        /// These hold tags that must be present (checked) or absent (unchecked) for a profile to
        /// pass SkipProfile. The Genres pair does the same against AllGenres.
        /// </summary>
        private List<string> _filterCheckedTags = new List<string>();
        private List<string> _filterUncheckedTags = new List<string>();
        private List<string> _filterCheckedTagsGenres = new List<string>();
        private List<string> _filterUncheckedTagsGenres = new List<string>();

        public List<string> AllTags
        {
            get { return _allTags; }
            set { _allTags = value; }
        }

        public List<string> AllPurchasePlaces
        {
            get { return _allPurchasePlaces; }
            set { _allPurchasePlaces = value; }
        }

        public SortedDictionary<string, Person> Cast
        {
            get { return _cast; }
            set { _cast = value; }
        }

        public SortedDictionary<string, Person> Crew
        {
            get { return _crew; }
            set { _crew = value; }
        }

        public SortedDictionary<string, Person> Users
        {
            get { return _users; }
            set { _users = value; }
        }

        public static List<string> AllStudios
        {
            get { return _allStudios; }
            set { _allStudios = value; }
        }

        public static List<string> AllAspectRatios
        {
            get { return _allAspectRatios; }
            set { _allAspectRatios = value; }
        }

        public static List<string> AllMediaTypes
        {
            get { return _allMediaTypes; }
            set { _allMediaTypes = value; }
        }

        public static List<string> AllMediaCompanies
        {
            get { return _allMediaCompanies; }
            set { _allMediaCompanies = value; }
        }

        public CheckState FilterOwned
        {
            get { return _filterOwned; }
            set { _filterOwned = value; }
        }

        public CheckState FilterOrdered
        {
            get { return _filterOrdered; }
            set { _filterOrdered = value; }
        }

        public CheckState FilterWishlist
        {
            get { return _filterWishlist; }
            set { _filterWishlist = value; }
        }

        public CheckState FilterCustom
        {
            get { return _filterCustom; }
            set { _filterCustom = value; }
        }

        public List<string> FilterCheckedTags
        {
            get { return _filterCheckedTags; }
            set { _filterCheckedTags = value; }
        }

        public List<string> FilterUncheckedTags
        {
            get { return _filterUncheckedTags; }
            set { _filterUncheckedTags = value; }
        }

        public bool FilterOrCheckedBoxsets
        {
            get { return _filterOrCheckedBoxsets; }
            set { _filterOrCheckedBoxsets = value; }
        }

        public bool FilterOrChecked
        {
            get { return _filterOrChecked; }
            set { _filterOrChecked = value; }
        }

        public bool FilterOrCheckedGenres
        {
            get { return _filterOrCheckedGenres; }
            set { _filterOrCheckedGenres = value; }
        }

        public CheckState FilterDVD { get; set; }
        public CheckState FilterHDDVD { get; set; }
        public CheckState FilterHDDVDCombo { get; set; }
        public CheckState FilterBluRay { get; set; }
        public CheckState FilterBluRayCombo { get; set; }
        public CheckState FilterMediaTypeCustom { get; set; }

        public CheckState FilterProfilesStandard
        {
            get { return _filterProfilesStandard; }
            set { _filterProfilesStandard = value; }
        }

        public CheckState FilterProfilesBoxsets
        {
            get { return _filterProfilesBoxsets; }
            set { _filterProfilesBoxsets = value; }
        }

        public CheckState FilterProfilesChildren
        {
            get { return _filterProfilesChildren; }
            set { _filterProfilesChildren = value; }
        }

        public CheckState FilterCollectionNumbers
        {
            get { return _filterCollectionNumbers; }
            set { _filterCollectionNumbers = value; }
        }

        public List<string> FilterCheckedTagsGenres
        {
            get { return _filterCheckedTagsGenres; }
            set { _filterCheckedTagsGenres = value; }
        }

        public List<string> FilterUncheckedTagsGenres
        {
            get { return _filterUncheckedTagsGenres; }
            set { _filterUncheckedTagsGenres = value; }
        }

        /// <summary>
        /// Holds the Currencies index that has the most profiles. It is set near the end of
        /// GetProfiles.
        /// </summary>
        public int MainCurrency { get; set; }

        public List<int> AllCurrencies
        {
            get { return _allCurrencies; }
            set { _allCurrencies = value; }
        }

        public int DeepestLevel
        {
            get { return _deepestLevel; }
            set { _deepestLevel = value; }
        }

        /// <summary>
        /// MaxDiscCount is the largest DiscCount seen during GetProfiles. The three values below it
        /// come from the locality data once loading ends.
        /// </summary>
        public int MaxDiscCount { get; set; }
        public int MaxLocalities { get; set; }
        public int MaxRatingSystems { get; set; }
        public int MaxRatings { get; set; }

        public Profile FindProfile(string profileID)
        {
            // List.Find scans linearly and returns the first profile with this ID, or null when
            // none matches.
            return Find(p => { return p.ProfileID == profileID; });
        }

        public void ReloadProfile(IDVDProfilerAPI dvdProfilerAPI, string profileID)
        {
            // The old copy is removed first so its cast and crew links are detached before the new
            // copy is merged. A profileID that is not loaded simply skips this step.
            Profile profile = FindProfile(profileID);
            if (profile != null)
            {
                RemoveProfile(profile);
            }
            // Fresh accumulators collect only this profile's values. AddProfile then merges them
            // into the collection-wide tables without duplicates.
            List<string> tags = new List<string>();
            List<string> purchasePlaces = new List<string>();
            SortedDictionary<string, Person> cast = new SortedDictionary<string, Person>();
            SortedDictionary<string, Person> crew = new SortedDictionary<string, Person>();
            SortedDictionary<string, Person> users = new SortedDictionary<string, Person>();
            List<string> studios = new List<string>();
            List<string> aspectRatios = new List<string>();
            List<string> mediaTypes = new List<string>();
            int dataSections;
            // The data sections requested depend only on the LoadCastCrew setting, and just these
            // two values are ever passed.
            if (Cyretix.DatabaseQuery.Properties.Settings.Default.LoadCastCrew)
            {
                dataSections = -1;
            }
            else
            {
                dataSections = 32764;
            }
            IDVDInfo profileInfo;
            dvdProfilerAPI.DVDByProfileID(out profileInfo, profileID, dataSections, -1);
            // When the API returns no info, the old profile stays removed and nothing is added in
            // its place.
            if (profileInfo != null)
            {
                profile = new Profile(dvdProfilerAPI, profileInfo, tags, purchasePlaces, 
                    cast, crew, users, studios, aspectRatios, mediaTypes );
                profile.Parent = this;
                AddProfile(profile, tags, purchasePlaces, cast, crew, users, 
                    studios, aspectRatios, mediaTypes );
            }
        }

        /// <summary>
        /// Detaches a profile from the cast and crew tables, then removes it from the list. For
        /// each person credited in the profile, it finds that person by NameBirthyearColored and
        /// drops every PersonProfiles entry whose ProfileID matches. A person left with no credits
        /// is removed from Cast or Crew. Users, tags, studios and the other value lists are not
        /// changed.
        /// </summary>
        public void RemoveProfile(Profile profile)
        {
            foreach (ProfilePeople profilePerson in profile.ProfilePeople)
            {
                Person person = null;
                // The lookup finds a person only when the table key equals this string, which
                // depends on the ColorCodeNames setting.
                string name = profilePerson.NameBirthyearColored;
                if (profilePerson.PersonType == PersonType.Cast)
                {
                    if (Cast.ContainsKey(name))
                    {
                        person = Cast[name];
                    }
                }
                else if (profilePerson.PersonType == PersonType.Crew)
                {
                    if (Crew.ContainsKey(name))
                    {
                        person = Crew[name];
                    }
                }
                if (person != null)
                {
                    // Iterates backwards so that removing an entry does not shift the entries
                    // still to be visited.
                    for (int i = person.PersonProfiles.Count - 1; i >= 0; i--)
                    {
                        PersonProfiles personProfile = person.PersonProfiles[i];
                        if (personProfile.Profile.ProfileID == profile.ProfileID)
                        {
                            person.PersonProfiles.Remove(personProfile);
                        }
                    }
                    // A person credited in other profiles stays in the table. For example, a
                    // person with two credits, one of them in this profile, keeps one credit and
                    // stays listed.
                    if (person.PersonProfiles.Count == 0)
                    {
                        if (profilePerson.PersonType == PersonType.Cast)
                        {
                            Cast.Remove(person.NameBirthyearColored);
                        }
                        else if (profilePerson.PersonType == PersonType.Crew)
                        {
                            Crew.Remove(person.NameBirthyearColored);
                        }
                    }
                }
            }
            // List.Remove drops the first matching entry and does nothing if the profile is not in
            // the list.
            Remove(profile);
        }

        /// <summary>
        /// Appends a profile and merges the values collected for it into the collection tables.
        /// Each list value is added only if absent, using a linear Contains check, and the lists
        /// are then re-sorted with the default string comparer. For cast and crew, an unknown key
        /// adds the incoming Person object itself. A known key keeps the existing Person and
        /// appends the incoming credits it lacks, walking the incoming list from the end. Credits
        /// added this way are not re-sorted by year, unlike after GetProfiles.
        /// </summary>
        public void AddProfile(Profile profile, List<string> tags, List<string> purchasePlaces, 
            SortedDictionary<string, Person> cast, SortedDictionary<string, Person> crew,
            SortedDictionary<string, Person> users, List<string> studios, 
            List<string> aspectRatios, List<string> mediaTypes )
        {
            Add(profile);
            foreach (string tag in tags)
            {
                if (!AllTags.Contains(tag))
                {
                    AllTags.Add(tag);
                }
            }
            AllTags.Sort();
            foreach (string purchasePlace in purchasePlaces)
            {
                if (!AllPurchasePlaces.Contains(purchasePlace))
                {
                    AllPurchasePlaces.Add(purchasePlace);
                }
            }
            AllPurchasePlaces.Sort();
            foreach (var pair in cast)
            {
                if (!Cast.ContainsKey(pair.Key))
                {
                    Cast.Add(pair.Key, pair.Value);
                }
                // The key is always present at this point, so the indexer cannot throw. When the
                // Person was just added, it already contains every credit and nothing is appended.
                Person person = Cast[pair.Key];
                for (int i = pair.Value.PersonProfiles.Count - 1; i >= 0; i--)
                {
                    if (!person.PersonProfiles.Contains(pair.Value.PersonProfiles[i]))
                    {
                        person.PersonProfiles.Add(pair.Value.PersonProfiles[i]);
                    }
                }
            }
            foreach (var pair in crew)
            {
                if (!Crew.ContainsKey(pair.Key))
                {
                    Crew.Add(pair.Key, pair.Value);
                }
                Person person = Crew[pair.Key];
                for (int i = pair.Value.PersonProfiles.Count - 1; i >= 0; i--)
                {
                    if (!person.PersonProfiles.Contains(pair.Value.PersonProfiles[i]))
                    {
                        person.PersonProfiles.Add(pair.Value.PersonProfiles[i]);
                    }
                }
            }
            foreach (var pair in users)
            {
                string name = pair.Value.FirstName + " " + pair.Value.LastName;
                if (!Users.ContainsKey(name))
                {
                    Users.Add(pair.Key, pair.Value);
                }
            }
            foreach (string studio in studios)
            {
                if (!AllStudios.Contains(studio))
                {
                    AllStudios.Add(studio);
                }
            }
            foreach (string aspect in aspectRatios)
            {
                if (!AllAspectRatios.Contains(aspect))
                {
                    AllAspectRatios.Add(aspect);
                }
            }
            foreach (string type in mediaTypes)
            {
                if (!AllMediaTypes.Contains(type))
                {
                    AllMediaTypes.Add(type);
                }
            }
            AllStudios.Sort();
            AllAspectRatios.Sort();
            AllMediaTypes.Sort();
        }

        /// <summary>
        /// Returns true when the profile fails any filter. The stages run in order, and each later
        /// stage runs only while the profile still passes: collection type, collection number,
        /// tags, media type, profile kind (standard, box set, child) and genres.
        /// </summary>
        public bool SkipProfile(Profile profile)
        {
            // Starts as skipped. The collection-type stage must find a match to let the profile
            // through, so when none of the four type filters is checked, every profile is skipped.
            bool skip = true;
            if (profile.CollectionTypeDescription == "Owned" && _filterOwned == CheckState.Checked)
            {
                skip = false;
            }
            else
            {
                if (profile.CollectionTypeDescription == "Ordered" && _filterOrdered == CheckState.Checked)
                {
                    skip = false;
                }
                else
                {
                    if (profile.CollectionTypeDescription == "Wishlist" && _filterWishlist == CheckState.Checked)
                    {
                        skip = false;
                    }
                    else
                    {
                        // Custom collection types are recognised by number, 4 to 13 inclusive, and
                        // the single FilterCustom setting controls all of them.
                        if (profile.CollectionType >= 4 && profile.CollectionType <= 13 && _filterCustom == CheckState.Checked)
                        {
                            skip = false;
                        }
                    }
                }
            }
            if (!skip)
            {
                // Checked requires a non-empty CollectionNumber, Unchecked requires an empty one,
                // and Indeterminate accepts both.
                if (string.IsNullOrEmpty(profile.CollectionNumber) && _filterCollectionNumbers == CheckState.Checked)
                {
                    skip = true;
                }
                else
                {
                    if (!string.IsNullOrEmpty(profile.CollectionNumber) && _filterCollectionNumbers == CheckState.Unchecked)
                    {
                        skip = true;
                    }
                }
            }
            if (!skip)
            {
                if (_filterCheckedTags.Count > 0 || _filterUncheckedTags.Count > 0)
                {
                    // In OR mode the profile passes if it has any checked tag or lacks any
                    // unchecked tag. For example, with checked {A, B} and unchecked {C}: tags {B}
                    // pass, tags {C} are skipped, and an empty tag set passes because it lacks C.
                    if (_filterOrChecked == true)
                    {
                        skip = true;
                        foreach (string checkedTag in _filterCheckedTags)
                        {
                            if (profile.Tags.Contains(checkedTag))
                            {
                                skip = false;
                                break;
                            }
                        }
                        foreach (string uncheckedTag in _filterUncheckedTags)
                        {
                            if (!profile.Tags.Contains(uncheckedTag))
                            {
                                skip = false;
                                break;
                            }
                        }
                    }
                    else
                    {
                        // In AND mode every checked tag must be present and no unchecked tag may
                        // be present. skip is already false here, so the first miss sets it and
                        // ends that loop.
                        foreach (string checkedTag in _filterCheckedTags)
                        {
                            if (!profile.Tags.Contains(checkedTag))
                            {
                                skip = true;
                                break;
                            }
                        }
                        foreach (string uncheckedTag in _filterUncheckedTags)
                        {
                            if (profile.Tags.Contains(uncheckedTag))
                            {
                                skip = true;
                                break;
                            }
                        }
                    }
                }
            }
            if (!skip)
            {
                // Each clause matches one exact combination of media flags, and the profile passes
                // if at least one enabled filter matches it. A Blu-ray plus DVD profile matches
                // only the Blu-ray combo clause, so it is skipped when only FilterBluRay is
                // checked. A profile with three flags set, or with none, matches no clause and is
                // skipped whatever the filters say.
                if (!(FilterBluRayCombo == CheckState.Checked && profile.MediaTypeBluRay && profile.MediaTypeDVD && !profile.MediaTypeHDDVD && !profile.MediaTypeCustom) &&
                    !(FilterBluRay == CheckState.Checked && profile.MediaTypeBluRay && !profile.MediaTypeDVD && !profile.MediaTypeHDDVD && !profile.MediaTypeCustom) &&
                    !(FilterHDDVDCombo == CheckState.Checked && profile.MediaTypeDVD && profile.MediaTypeHDDVD && !profile.MediaTypeBluRay && !profile.MediaTypeCustom) &&
                    !(FilterHDDVD == CheckState.Checked && profile.MediaTypeHDDVD && !profile.MediaTypeDVD && !profile.MediaTypeBluRay && !profile.MediaTypeCustom) &&
                    !(FilterDVD == CheckState.Checked && profile.MediaTypeDVD && !profile.MediaTypeHDDVD && !profile.MediaTypeBluRay && !profile.MediaTypeCustom) &&
                    !(FilterMediaTypeCustom == CheckState.Checked && profile.MediaTypeCustom && !profile.MediaTypeDVD && !profile.MediaTypeBluRay && !profile.MediaTypeHDDVD))
                {
                    skip = true;
                }
            }
            if (!skip)
            {
                // This stage applies only when at least one of the three kind filters is not
                // Indeterminate. A standard profile has no BoxsetContents and no ParentProfile, a
                // box set has contents, and a child has a parent; a nested box set counts as both
                // a box set and a child.
                if (_filterProfilesStandard != CheckState.Indeterminate || _filterProfilesBoxsets != CheckState.Indeterminate ||
                    _filterProfilesChildren != CheckState.Indeterminate)
                {
                    // In OR mode the profile starts as skipped. It passes if it belongs to any
                    // kind whose filter is Checked, or does not belong to any kind whose filter is
                    // Unchecked. So an Unchecked standard filter lets every box set and every
                    // child through.
                    if (_filterOrCheckedBoxsets == true)
                    {
                        skip = true;
                        if (_filterProfilesStandard == CheckState.Checked && profile.BoxsetContents.Count == 0 &&
                            string.IsNullOrEmpty(profile.ParentProfile))
                        {
                            skip = false;
                        }
                        if (skip && _filterProfilesBoxsets == CheckState.Checked && profile.BoxsetContents.Count > 0)
                        {
                            skip = false;
                        }
                        if (skip && _filterProfilesChildren == CheckState.Checked && !string.IsNullOrEmpty(profile.ParentProfile))
                        {
                            skip = false;
                        }
                        if (_filterProfilesStandard == CheckState.Unchecked)
                        {
                            if (profile.BoxsetContents.Count > 0 || !string.IsNullOrEmpty(profile.ParentProfile))
                            {
                                skip = false;
                            }
                        }
                        if (skip && _filterProfilesBoxsets == CheckState.Unchecked && profile.BoxsetContents.Count == 0)
                        {
                            skip = false;
                        }
                        if (skip && _filterProfilesChildren == CheckState.Unchecked && string.IsNullOrEmpty(profile.ParentProfile))
                        {
                            skip = false;
                        }
                    }
                    else
                    {
                        // In AND mode, Checked standard rejects box sets and children, Checked box
                        // sets rejects profiles without contents, and Checked children rejects
                        // profiles without a parent. Unchecked standard rejects standard profiles.
                        // Unchecked box-set and child filters have no effect here. For example, a
                        // child with Boxsets Checked is skipped because it has no contents.
                        if (_filterProfilesStandard == CheckState.Checked)
                        {
                            if (profile.BoxsetContents.Count > 0 || !string.IsNullOrEmpty(profile.ParentProfile))
                            {
                                skip = true;
                            }
                        }
                        if (!skip && _filterProfilesBoxsets == CheckState.Checked && profile.BoxsetContents.Count == 0)
                        {
                            skip = true;
                        }
                        if (!skip && _filterProfilesChildren == CheckState.Checked && string.IsNullOrEmpty(profile.ParentProfile))
                        {
                            skip = true;
                        }
                        if (_filterProfilesStandard == CheckState.Unchecked && profile.BoxsetContents.Count == 0 &&
                            string.IsNullOrEmpty(profile.ParentProfile))
                        {
                            skip = true;
                        }
                    }
                }
            }
            if (!skip)
            {
                if (_filterCheckedTagsGenres.Count > 0 || _filterUncheckedTagsGenres.Count > 0)
                {
                    // Genres follow the same OR and AND rules as tags, matched against AllGenres.
                    if (_filterOrCheckedGenres == true)
                    {
                        skip = true;
                        foreach (string checkedTag in _filterCheckedTagsGenres)
                        {
                            if (profile.AllGenres.Contains(checkedTag))
                            {
                                skip = false;
                                break;
                            }
                        }
                        foreach (string uncheckedTag in _filterUncheckedTagsGenres)
                        {
                            if (!profile.AllGenres.Contains(uncheckedTag))
                            {
                                skip = false;
                                break;
                            }
                        }
                    }
                    else
                    {
                        foreach (string checkedTag in _filterCheckedTagsGenres)
                        {
                            if (!profile.AllGenres.Contains(checkedTag))
                            {
                                skip = true;
                                break;
                            }
                        }
                        foreach (string uncheckedTag in _filterUncheckedTagsGenres)
                        {
                            if (profile.AllGenres.Contains(uncheckedTag))
                            {
                                skip = true;
                                break;
                            }
                        }
                    }
                }
            }
            return skip;
        }

        /// <summary>
        /// Filters the whole collection with the current filter fields.
        /// </summary>
        public System.Collections.IEnumerable FilteredProfiles()
        {
            return FilteredProfiles((List<Profile>)this);
        }

        /// <summary>
        /// This is a lazy iterator. The filters are read when the caller enumerates, not when this
        /// method is called, so changes to the filter fields in between affect the result. Any list
        /// can be passed in, but it is judged by this instance's filters.
        /// </summary>
        public System.Collections.IEnumerable FilteredProfiles(List<Profile> list)
        {
            foreach (Profile profile in list)
            {
                if (!SkipProfile(profile))
                {
                    yield return profile;
                }
            }
        }

        public int EarliestProductionYear()
        {
            // Starts at the current year, so that year is returned when no filtered profile has a
            // non-zero production year. For example, years 0, 1985 and 1972 give 1972.
            int earliestYear = DateTime.Now.Year;
            foreach (Profile profile in FilteredProfiles())
            {
                if (profile.ProductionYear != 0 && profile.ProductionYear < earliestYear)
                {
                    earliestYear = profile.ProductionYear;
                }
            }
            return earliestYear;
        }

        public int EarliestReleaseDateYear()
        {
            int earliestYear = DateTime.Now.Year;
            foreach (Profile profile in FilteredProfiles())
            {
                // Release years before 1996 are ignored, including default dates, whose year is 1.
                // For example, 1990 and 2003 give 2003.
                if (profile.DVDReleaseDate.Year >= 1996)
                {
                    if (profile.DVDReleaseDate.Year < earliestYear)
                    {
                        earliestYear = profile.DVDReleaseDate.Year;
                    }
                }
            }
            return earliestYear;
        }

        public int EarliestPurchaseDateYear()
        {
            int earliestYear = DateTime.Now.Year;
            foreach (Profile profile in FilteredProfiles())
            {
                // Applies the same 1996 cutoff as EarliestReleaseDateYear, this time to
                // PurchaseDate.
                if (profile.PurchaseDate.Year >= 1996)
                {
                    if (profile.PurchaseDate.Year < earliestYear)
                    {
                        earliestYear = profile.PurchaseDate.Year;
                    }
                }
            }
            return earliestYear;
        }

        /// <summary>
        /// Recursively assigns NestedDepth down a box-set tree and raises DeepestLevel to the
        /// largest depth reached. For example, a root box set at depth 1 holding a box set that
        /// holds a disc gives depths 1, 2 and 3, and DeepestLevel 3. A child ID that FindProfile
        /// cannot find is passed as null, and the guard ends that branch.
        /// </summary>
        public void SetDepth(Profile profile, int depth)
        {
            if (profile == null)
            {
                return;
            }
            if (depth > _deepestLevel)
            {
                _deepestLevel = depth;
            }
            profile.NestedDepth = depth;
            if (profile.BoxsetContents.Count > 0)
            {
                foreach (string profileId in profile.BoxsetContents)
                {
                    Profile subProfile = FindProfile(profileId);
                    SetDepth(subProfile, depth + 1);
                }
            }
        }

        /// <summary>
        /// Loads every profile from the API on a background worker and returns the built
        /// collection. It returns null when the API gives no ID list, or when the worker is
        /// cancelled, in which case e.Cancel is set. dataSections is passed unchanged to each
        /// DVDByProfileID call. Progress is sent through worker.ReportProgress, so the worker must
        /// have WorkerReportsProgress enabled.
        /// </summary>
        public static Profiles GetProfiles(IDVDProfilerAPI dvdProfilerAPI, int dataSections, BackgroundWorker worker, 
            System.ComponentModel.DoWorkEventArgs e)
        {
            Profiles profiles = new Profiles();
            // These accumulators are handed to every Profile constructor. After the loop they are
            // installed on the result, and the static tables are replaced as well.
            List<string> tags = new List<string>();
            List<string> purchasePlaces = new List<string>();
            SortedDictionary<string, Person> cast = new SortedDictionary<string, Person>();
            SortedDictionary<string, Person> crew = new SortedDictionary<string, Person>();
            SortedDictionary<string, Person> users = new SortedDictionary<string, Person>();
            List<string> studios = new List<string>();
            List<string> aspectRatios = new List<string>();
            List<string> mediaTypes = new List<string>();
            // Reset at the start of each full load. Because it is static, the previous
            // collection's media companies are replaced too.
            AllMediaCompanies = new List<string>();
            Currencies currencies = new Currencies();
            // Counts profiles per SRP currency index. An SRPCurrency outside 0 to currencies.Count
            // - 1 throws IndexOutOfRangeException.
            int[] numProfiles = new int[currencies.Count];
            // Seeds the users table with an "All" entry, so it always holds at least that key.
            users.Add("All", new Person(PersonType.Cast, 0, "All", "", "", 0, "", "", false, false, 0, 0, null, null));

            int caLocalities;
            int caRatingSystems;
            int caRatings;

            object[] profileIDs = (object[])dvdProfilerAPI.GetAllProfileIDs();
            if (profileIDs == null)
            {
                return null;
            }
            int numProfileIDs = profileIDs.Length;
            for (int i = 0; i < numProfileIDs; i++)
            {
                string profileID = (string)profileIDs[i];
                // Cancellation is checked before each profile, and a cancelled load returns no
                // partial collection.
                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                    return null;
                }
                IDVDInfo profileInfo;
                dvdProfilerAPI.DVDByProfileID(out profileInfo, profileID, dataSections, -1);
                Profile profile = new Profile(dvdProfilerAPI, profileInfo, tags, purchasePlaces, 
                    cast, crew, users, studios, aspectRatios, mediaTypes);
                if (profile.DiscCount > profiles.MaxDiscCount)
                {
                    profiles.MaxDiscCount = profile.DiscCount;
                }
                profile.Parent = profiles;
                numProfiles[profile.SRPCurrency]++;
                // This is the percentage done before the current profile; for example, i = 50 of
                // 200 gives 25. The loop never reaches 100, which is sent once after all the later
                // steps.
                double value = ((double)i / (double)numProfileIDs) * 100.0;
                worker.ReportProgress((int)value);
                // A profile whose ProfileID came back null is reported in a message box and is not
                // added.
                if (profile.ProfileID != null)
                {
                    profiles.Add(profile);
                }
                else
                {
                    MessageBox.Show("Database Query can't read profile: " + profileID + ".", 
                        "Database Query Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            // Records each currency index used by at least one profile, visiting the indexes in
            // ascending order.
            for (int i = 0; i < currencies.Count; i++)
            {
                if (numProfiles[i] > 0)
                {
                    profiles.AllCurrencies.Add(i);
                }
            }
            profiles.AllCurrencies.Sort();

            tags.Sort();
            purchasePlaces.Sort();
            studios.Sort();
            aspectRatios.Sort();
            mediaTypes.Sort();

            profiles.AllTags = tags;
            profiles.AllPurchasePlaces = purchasePlaces;
            profiles.Cast = cast;
            profiles.Crew = crew;
            profiles.Users = users;
            AllStudios = studios;
            AllAspectRatios = aspectRatios;
            AllMediaTypes = mediaTypes;

            // Orders the list by ProfileID using string.CompareTo. This needs every ProfileID to
            // be non-null, which the check above ensures.
            profiles.Sort((p1, p2) => p1.ProfileID.CompareTo(p2.ProfileID));

            // Links each box set's listed children back to it through ParentProfile. A box set
            // that lists an ID which is not loaded gets MissingChildContents set. This pass must
            // finish before the depth pass, which treats profiles without a parent as roots.
            foreach (Profile profile in profiles)
            {
                if (profile.BoxsetContents.Count > 0)
                {
                    foreach (string boxsetProfileId in profile.BoxsetContents)
                    {
                        string id = boxsetProfileId; // keeps separate lamba expressions from trying to reference the same variable
                        Profile boxsetProfile = profiles.Find(p => p.ProfileID == id);
                        if (boxsetProfile != null)
                        {
                            boxsetProfile.ParentProfile = profile.ProfileID;
                        }
                        else
                        {
                            profile.MissingChildContents = true;
                        }
                    }
                }
            }

            // Only roots start a depth walk, at depth 1; children are reached through SetDepth's
            // recursion.
            foreach (Profile profile in profiles)
            {
                if (string.IsNullOrEmpty(profile.ParentProfile))
                {
                    profiles.SetDepth(profile, 1);
                }
            }

            // Sorts each person's credits by production year using PersonProfiles.CompareTo.
            foreach (var pair in profiles.Cast)
            {
                pair.Value.PersonProfiles.Sort();
            }

            foreach (var pair in profiles.Crew)
            {
                pair.Value.PersonProfiles.Sort();
            }

            // Picks the currency used by the most profiles. The strict > keeps the lowest index on
            // ties, so counts [0, 5, 5] give 1. MainCurrency keeps its value of 0 when no profile
            // was counted.
            int mostProfiles = 0;
            for (int i = 0; i < numProfiles.Length; i++)
            {
                if (numProfiles[i] > mostProfiles)
                {
                    mostProfiles = numProfiles[i];
                    profiles.MainCurrency = i;
                }
            }

            DVDProfilerData.LocalityData.GetMaxValues(out caLocalities, out caRatingSystems, out caRatings);
            profiles.MaxLocalities = caLocalities;
            profiles.MaxRatingSystems = caRatingSystems;
            profiles.MaxRatings = caRatings;

            worker.ReportProgress(100);
            return profiles;
        }
    }
}
