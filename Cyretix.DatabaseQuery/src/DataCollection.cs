using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Cyretix.DatabaseQuery
{
    /// <summary>
    /// Abstract class used for the Field Values option in the Filter.
    /// If only a few options are availible they should use a ComboBox.
    /// More options should all use a DataGridView controls.
    /// </summary>
    [ComVisible(false)]
    public abstract class DataCollection : IDataCollection
    {
        #region Abstract Properties

        /// <summary>
        /// Internal list of all data, each class will populate this.
        /// </summary>
        /// <remarks>MUST BE OVERRIDEN TO POPULATE THE LIST!!!!!</remarks>
        public abstract List<string> InternalValues { get; }

        /// <summary>
        /// Method to determine if an index is out of range.
        /// </summary>
        /// <param name="index">Collection index</param>
        /// <returns>True | False</returns>
        public abstract bool ValueMissing(int index);

        #endregion

        #region Properties

        /// <summary>
        /// Returns a sorted list of values that can be displayed in the DataGridView or ComboBox.
        /// </summary>
        public List<string> Values
        {
            get
            {
                // Make a copy of the list
                List<string> values = new List<string>(this.InternalValues);
                // CompareTo uses culture-sensitive comparison. A null entry would throw
                // NullReferenceException here.
                values.Sort(delegate(string s1, string s2) { return (s1.CompareTo(s2)); });
                return values;
            }
        }

        /// <summary>
        /// Returns how many items in the collection.
        /// </summary>
        public int Count
        {
            get
            {
                // InternalValues is read again on every call. Subclasses that build their list in
                // the getter rebuild it each time.
                return this.InternalValues.Count;
            }
        }

        /// <summary>
        /// Gets an item in the list from it's index.
        /// </summary>
        /// <param name="index">Index to return</param>
        /// <returns>string value</returns>
        public string GetValue(int index)
        {
            // Out-of-range indexes give an empty string instead of throwing. Callers that must
            // tell "missing" apart from a real value use ValueMissing.
            if (index < 0)
            {
                return "";
            }
            if (index >= this.InternalValues.Count)
            {
                return "";
            }
            return this.InternalValues[index];
        }
        
        #endregion
    }

    #region Customized DataCollection Classes

    /// <summary>
    /// Returns a list of Case Types
    /// </summary>
    [ComVisible(false)]
    public class CaseTypes : DataCollection
    {
        /// <summary>
        /// Internal protected for all list values
        /// </summary>
        public override List<string> InternalValues
        {
            get
            {
                return DVDProfilerData.CaseTypesData;
            }
        }

        /// <summary>
        /// Returns true if the index is out of bounds
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override bool ValueMissing(int index)
        {
            // Index 0 counts as missing here, so valid case-type indexes are 1 to Count - 1.
            if (index < 1 || index >= this.InternalValues.Count)
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Returns a list of Subtitles
    /// </summary>
    [ComVisible(false)]
    public class Subtitles : DataCollection
    {
        /// <summary>
        /// Internal protected for all list values
        /// </summary>
        public override List<string> InternalValues
        {
            get
            {
                return DVDProfilerData.SubtitleData;
            }
        }

        /// <summary>
        /// Returns true if the index is out of bounds
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override bool ValueMissing(int index)
        {
            // Valid indexes are 0 to Count - 1. Most collections below use this same range.
            if (index < 0 || index >= this.InternalValues.Count)
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Returns a list of Audio Track contents
    /// </summary>
    [ComVisible(false)]
    public class AudioTrackContent : DataCollection
    {
        /// <summary>
        /// Internal protected for all list values
        /// </summary>
        public override List<string> InternalValues
        {
            get
            {
                return DVDProfilerData.AudioContentData;
            }
        }

        /// <summary>
        /// Returns true if the index is out of bounds
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override bool ValueMissing(int index)
        {
            if (index < 0 || index >= this.InternalValues.Count)
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Returns a list of Audio Track formats
    /// </summary>
    [ComVisible(false)]
    public class AudioTrackFormats : DataCollection
    {
        /// <summary>
        /// Internal protected for all list values
        /// </summary>
        public override List<string> InternalValues
        {
            get
            {
                return DVDProfilerData.AudioFormatData;
            }
        }

        /// <summary>
        /// Returns true if the index is out of bounds
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override bool ValueMissing(int index)
        {
            if (index < 0 || index >= this.InternalValues.Count)
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Returns a list of Audio Track channels
    /// </summary>
    [ComVisible(false)]
    public class AudioTrackChannels : DataCollection
    {
        /// <summary>
        /// Internal protected for all list values
        /// </summary>
        public override List<string> InternalValues
        {
            get
            {
                return DVDProfilerData.AudioChannelData;
            }
        }

        /// <summary>
        /// Returns true if the index is out of bounds
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override bool ValueMissing(int index)
        {
            if (index < 0 || index >= this.InternalValues.Count)
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Returns a list of Genres
    /// </summary>
    [ComVisible(false)]
    public class Genres : DataCollection
    {
        /// <summary>
        /// Internal protected for all list values
        /// </summary>
        public override List<string> InternalValues
        {
            get
            {
                return DVDProfilerData.GenreData;
            }
        }

        /// <summary>
        /// Returns true if the index is out of bounds
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override bool ValueMissing(int index)
        {
            if (index < 0 || index >= this.InternalValues.Count)
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Returns a list of Collection Types
    /// </summary>
    [ComVisible(false)]
    public class CollectionTypes : DataCollection
    {
        /// <summary>
        /// Internal protected for all list values
        /// </summary>
        public override List<string> InternalValues
        {
            get
            {
                return DVDProfilerData.CollectionTypeData;
            }
        }

        /// <summary>
        /// Returns true if the index is out of bounds
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override bool ValueMissing(int index)
        {
            // Index 0 counts as missing and index Count is accepted, so the accepted range is 1 to
            // Count inclusive.
            if (index < 1 || index > this.InternalValues.Count)
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Returns a list of Currencies
    /// </summary>
    [ComVisible(false)]
    public class Currencies : DataCollection
    {
        /// <summary>
        /// Internal protected for all list values
        /// </summary>
        public override List<string> InternalValues
        {
            get
            {
                return DVDProfilerData.CurrencyData;
            }
        }

        /// <summary>
        /// Returns true if the index is out of bounds
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override bool ValueMissing(int index)
        {
            if (index < 0 || index >= this.InternalValues.Count)
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Returns a list of all locaties
    /// </summary>
    [ComVisible(false)]
    public class LocalitiesData : DataCollection
    {
        /// <summary>
        /// Internal protected for all list values
        /// </summary>
        public override List<string> InternalValues
        {
            get
            {
                // The list comes fresh from GetAllLocalities on each read, and its order sets the
                // index meaning.
                return DVDProfilerData.LocalityData.GetAllLocalities();
            }
        }

        /// <summary>
        /// Returns true if the index is out of bounds
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override bool ValueMissing(int index)
        {
            if (index < 0 || index >= this.InternalValues.Count)
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Returns a list of Countries of Origin
    /// </summary>
    [ComVisible(false)]
    public class CountriesOfOrigin : DataCollection
    {
        /// <summary>
        /// Internal protected for all list values
        /// </summary>
        public override List<string> InternalValues
        {
            get
            {
                // The position in this list is the index used by GetValue and ValueMissing.
                // Inserting or reordering an entry shifts every later value. There are 49 entries,
                // at indexes 0 to 48.
                List<string> values = new List<string>();
                values.Add("United States");
                values.Add("New Zealand");
                values.Add("Australia");
                values.Add("Canada");
                values.Add("United Kingdom");
                values.Add("Germany");
                values.Add("China");
                values.Add("Former Soviet Union");
                values.Add("France");
                values.Add("Netherlands");
                values.Add("Spain");
                values.Add("Sweden");
                values.Add("Norway");
                values.Add("Italy");
                values.Add("Denmark");
                values.Add("Portugal");
                values.Add("Finland");
                values.Add("Japan");
                values.Add("South Korea");
                values.Add("Canada (Quebec)");
                values.Add("South Africa");
                values.Add("Hong Kong");
                values.Add("Switzerland");
                values.Add("Brazil");
                values.Add("Isreal");
                values.Add("Mexico");
                values.Add("Iceland");
                values.Add("Indonesia");
                values.Add("Taiwan");
                values.Add("Poland");
                values.Add("Belgium");
                values.Add("Turkey");
                values.Add("Argentina");
                values.Add("Slovakia");
                values.Add("Hungary");
                values.Add("Singapore");
                values.Add("Czech Republic");
                values.Add("Malaysia");
                values.Add("Thailand");
                values.Add("India");
                values.Add("Austria");
                values.Add("Greece");
                values.Add("Vietnam");
                values.Add("Philippines");
                values.Add("Ireland");
                values.Add("Estonia");
                values.Add("Romania");
                values.Add("Iran");
                values.Add("Russia");
                return values;
            }
        }

        /// <summary>
        /// Returns true if the index is out of bounds
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override bool ValueMissing(int index)
        {
            if (index < 0 || index >= this.InternalValues.Count)
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Returns a list of Features
    /// </summary>
    [ComVisible(false)]
    public class Features : DataCollection
    {
        /// <summary>
        /// Internal protected for all list values
        /// </summary>
        public override List<string> InternalValues
        {
            get
            {
                // 20 fixed entries, at indexes 0 to 19, with positions carrying the same index
                // meaning as above.
                List<string> values = new List<string>();
                values.Add("Scene Access");
                values.Add("Commentary");
                values.Add("Feature Trailers");
                values.Add("Gallery");
                values.Add("Deleted Scenes");
                values.Add("Featurettes");
                values.Add("Production Notes/Bios");
                values.Add("Interactive Games");
                values.Add("DVD-ROM Content");
                values.Add("Multi-angle");
                values.Add("Music Videos");
                values.Add("Closed Captioned");
                values.Add("THX Certified");
                values.Add("Interviews");
                values.Add("Storyboard Comparisons");
                values.Add("Outtakes/Bloopers");
                values.Add("Picture-in-picture");
                values.Add("BD-Live");
                values.Add("Bonus Trailers");
                values.Add("Digital Copy");
                return values;
            }
        }

        /// <summary>
        /// Returns true if the index is out of bounds
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override bool ValueMissing(int index)
        {
            if (index < 0 || index >= this.InternalValues.Count)
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Returns a list of Media Types
    /// </summary>
    [ComVisible(false)]
    public class MediaTypes : DataCollection
    {
        /// <summary>
        /// Internal protected for all list values
        /// </summary>
        public override List<string> InternalValues
        {
            get
            {
                // The six fixed media types always take indexes 0 to 5. Custom types from
                // Profiles.AllMediaTypes follow from index 6 in the order that list gives.
                List<string> values = new List<string>();
                values.Add("Not Set");
                values.Add("DVD");
                values.Add("Blu-ray");
                values.Add("Blu-ray Combo");
                values.Add("HD DVD");
                values.Add("HD DVD Combo");

                // add the custom media types
                foreach (string mediaType in Profiles.AllMediaTypes)
                {
                    values.Add(mediaType);
                }
                return values;
            }
        }

        /// <summary>
        /// Returns true if the index is out of bounds
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override bool ValueMissing(int index)
        {
            // Index 0 ("Not Set") counts as missing, so only real media types at 1 to Count - 1
            // pass.
            if (index < 1 || index >= this.InternalValues.Count)
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Returns a list of Studios
    /// </summary>
    [ComVisible(false)]
    public class Studios : DataCollection
    {
        /// <summary>
        /// Internal protected for all list values
        /// </summary>
        public override List<string> InternalValues
        {
            get
            {
                // This is a shared list. The sorting copy in Values keeps it from being reordered.
                return Profiles.AllStudios;
            }
        }

        /// <summary>
        /// Returns true if the index is out of bounds
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override bool ValueMissing(int index)
        {
            if (index < 0 || index >= this.InternalValues.Count)
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Returns a list of Media Companies
    /// </summary>
    [ComVisible(false)]
    public class MediaCompanies : Studios
    {
        public override List<string> InternalValues
        {
            get { return Profiles.AllMediaCompanies; }
        }
    }

    /// <summary>
    /// Returns a list of Regions
    /// </summary>
    [ComVisible(false)]
    public class Regions : DataCollection
    {
        /// <summary>
        /// Internal protected for all list values
        /// </summary>
        public override List<string> InternalValues
        {
            get
            {
                // Ten region entries at indexes 0 to 9. The numbered DVD regions come first and
                // the lettered Blu-ray regions follow.
                List<string> values = new List<string>();
                values.Add("No region coding");
                values.Add("1 - U.S.A., Canada");
                values.Add("2 - Europe, Japan, S. Africa, Middle East");
                values.Add("3 - Eastern Asia");
                values.Add("4 - Australia, Mexico, Central America");
                values.Add("5 - Former Soviet Union, Africa");
                values.Add("6 - China");
                values.Add("A - Americas, East and Southeast Asia, U.S. territories, Bermuda");
                values.Add("B - Europe, Greenland, French territories, Middle East, Africa, Australia, New Zealand");
                values.Add("C - India, China, Russia, Central and South Asia");
                return values;
            }
        }

        /// <summary>
        /// Returns true if the index is out of bounds
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override bool ValueMissing(int index)
        {
            if (index < 0 || index >= this.InternalValues.Count)
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Returns a list of Video Formats
    /// </summary>
    [ComVisible(false)]
    public class VideoFormats : DataCollection
    {
        /// <summary>
        /// Internal protected for all list values
        /// </summary>
        public override List<string> InternalValues
        {
            get
            {
                List<string> values = new List<string>();
                values.Add("Pan & Scan");
                values.Add("Full Frame");
                values.Add("Anamorphic Widescreen");
                values.Add("Non-anamorphic Widescreen");
                return values;
            }
        }

        /// <summary>
        /// Returns true if the index is out of bounds
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override bool ValueMissing(int index)
        {
            if (index < 0 || index >= this.InternalValues.Count)
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Returns a list of Aspect Ratios
    /// </summary>
    [ComVisible(false)]
    public class AspectRatios : DataCollection
    {
        /// <summary>
        /// Internal protected for all list values
        /// </summary>
        public override List<string> InternalValues
        {
            get
            {
                // This is a shared list and is never sorted in place by Values.
                return Profiles.AllAspectRatios;
            }
        }

        /// <summary>
        /// Returns true if the index is out of bounds
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override bool ValueMissing(int index)
        {
            if (index < 0 || index >= this.InternalValues.Count)
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Returns a list of Review values
    /// </summary>
    [ComVisible(false)]
    public class Reviews : DataCollection
    {
        /// <summary>
        /// Internal protected for all list values
        /// </summary>
        public override List<string> InternalValues
        {
            get
            {
                // Index maps to rating in half-bar steps after index 1. Index 0 is "0 bars", 1 is
                // "1 bar", 2 is "1.5 bars" and 9 is "5 bars".
                List<string> values = new List<string>();
                values.Add("0 bars");
                values.Add("1 bar");
                values.Add("1.5 bars");
                values.Add("2 bars");
                values.Add("2.5 bars");
                values.Add("3 bars");
                values.Add("3.5 bars");
                values.Add("4 bars");
                values.Add("4.5 bars");
                values.Add("5 bars");
                return values;
            }
        }

        /// <summary>
        /// Returns true if the index is out of bounds
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override bool ValueMissing(int index)
        {
            if (index < 0 || index >= this.InternalValues.Count)
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Returns a list of Lock values
    /// </summary>
    [ComVisible(false)]
    public class LockValues : DataCollection
    {
        /// <summary>
        /// Internal protected for all list values
        /// </summary>
        public override List<string> InternalValues
        {
            get
            {
                // 23 entries at indexes 0 to 22. "Entire DVD" at 0 is followed by the individual
                // lockable sections.
                List<string> values = new List<string>();
                values.Add("Entire DVD");
                values.Add("Cover Images");
                values.Add("Title");
                values.Add("Overview");
                values.Add("Region");
                values.Add("Genres");
                values.Add("SRP");
                values.Add("Studios");
                values.Add("Disc Information");
                values.Add("Cast");
                values.Add("Crew");
                values.Add("Features");
                values.Add("Audio Tracks");
                values.Add("Subtitles");
                values.Add("Easter Eggs");
                values.Add("Running Time");
                values.Add("Release Date");
                values.Add("Produced");
                values.Add("Case Type");
                values.Add("Video Formats");
                values.Add("Box Set Contents");
                values.Add("Rating");
                values.Add("Media Type");
                return values;
            }
        }

        /// <summary>
        /// Returns true if the index is out of bounds
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override bool ValueMissing(int index)
        {
            if (index < 0 || index >= this.InternalValues.Count)
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Returns a list of Exclusion values
    /// </summary>
    [ComVisible(false)]
    public class ExclusionData : DataCollection
    {
        /// <summary>
        /// Internal protected for all list values
        /// </summary>
        public override List<string> InternalValues
        {
            get
            {
                // Six entries at indexes 0 to 5.
                List<string> values = new List<string>();
                values.Add("Exclude from Movie Pick");
                values.Add("Exclude from DVD Profiler Mobile");
                values.Add("Exclude from DVD Profiler for iPhone");
                values.Add("Hide from remote DVD Profiler Connections");
                values.Add("Hide in online public listing");
                values.Add("Hide in online private listing");
                return values;
            }
        }

        /// <summary>
        /// Returns true if the index is out of bounds
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override bool ValueMissing(int index)
        {
            if (index < 0 || index >= this.InternalValues.Count)
            {
                return true;
            }
            return false;
        }
    }

    #endregion
}
