/*
 * Caches lookup data read from DVD Profiler in static lists so other code can turn numeric codes
 * into display text. ReadData fills everything once: it deserializes a Localities.xod file, then
 * asks the IDVDProfilerAPI for each constant list through ReadConstants, and finally builds the
 * collection-type lists. ReadConstants also fills GenresCrosswalk as a side effect, and
 * GetCrosswalkValue and GetCollectionTypeDescription read the cached lists afterwards. The _loaded
 * flag ties these together: ReadData does nothing while it is set, and ResetData clears it so the
 * next ReadData call reloads.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using Valsafen.DVDProfilerPlugin;
using Cyretix.LocalityData;
using Cyretix.DatabaseQuery.Properties;
using System.Collections.Generic;

namespace Cyretix.DatabaseQuery
{
    internal static class DVDProfilerData
    {
        /// <summary>
        /// Set only at the very end of ReadData, so a cancelled file prompt or a thrown exception
        /// leaves it false and the next call tries again.
        /// </summary>
        private static bool _loaded = false;
        public static Localities LocalityData
        {
            get;
            set;
        }

        public static List<string> SubtitleData
        {
            get;
            set;
        }

        public static List<string> AudioContentData
        {
            get;
            set;
        }

        public static List<string> AudioFormatData
        {
            get;
            set;
        }

        public static List<string> AudioChannelData
        {
            get;
            set;
        }

        public static List<string> GenreData
        {
            get;
            set;
        }

        public static List<string> CreditData
        {
            get;
            set;
        }

        public static List<string> CreditSubData
        {
            get;
            set;
        }

        public static List<string> CaseTypesData
        {
            get;
            set;
        }

        public static List<string> CurrencyData
        {
            get;
            set;
        }

        public static List<string> CollectionTypeData
        {
            get;
            set;
        }

        public static List<GenreCrosswalk> GenresCrosswalk
        {
            get;
            set;
        }
        
    public static List<CollectionType> CollectionTypeCompleteData
        {
            get;
            set;
        }

        /// <summary>
        /// Empties the lists instead of setting them to null, so code already holding a list
        /// reference sees it emptied; LocalityData is left as it is.
        /// </summary>
        public static void ResetData()
        {
            if (SubtitleData != null)
            {
                SubtitleData.Clear();
            }
            if (AudioContentData != null)
            {
                AudioContentData.Clear();
            }
            if (AudioFormatData != null)
            {
                AudioFormatData.Clear();
            }
            if (AudioChannelData != null)
            {
                AudioChannelData.Clear();
            }
            if (GenreData != null)
            {
                GenreData.Clear();
            }
            if (CreditData != null)
            {
                CreditData.Clear();
            }
            if (CreditSubData != null)
            {
                CreditSubData.Clear();
            }
            if (CaseTypesData != null)
            {
                CaseTypesData.Clear();
            }
            if (CurrencyData != null)
            {
                CurrencyData.Clear();
            }
            if (CollectionTypeData != null)
            {
                CollectionTypeData.Clear();
            }
            if (GenresCrosswalk != null)
            {
                GenresCrosswalk.Clear();
            }
            if (CollectionTypeCompleteData != null)
            {
                CollectionTypeCompleteData.Clear();
            }
            // Clearing the flag is what makes the next ReadData call rebuild; ReadData assigns new
            // list instances anyway.
            _loaded = false;
        }

        /// <summary>
        /// Loads all cached data once per reset; it may show modal dialogs, so it needs a UI
        /// thread.
        /// </summary>
        public static void ReadData(IDVDProfilerAPI dvdProfilerAPI)
        {
            if (_loaded)
            {
                return;
            }
            #region Read Localities.xod
            string localitiesFile = "";
            // A saved location from an earlier prompt wins over the default path under the user's
            // local application data folder.
            if (!String.IsNullOrEmpty(Settings.Default.LocalitiesFileLocation))
            {
                localitiesFile = Settings.Default.LocalitiesFileLocation;
            }
            else
            {
                localitiesFile = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\DVD Profiler\\Localities.xod";
            }

            // Keeps prompting until an existing file is chosen; a dialog result other than OK or
            // Cancel simply repeats the loop.
            while (!File.Exists(localitiesFile))
            {
                MessageBox.Show("Can't find Localities.xod file.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                using (OpenFileDialog fileDialog = new OpenFileDialog())
                {
                    fileDialog.DefaultExt = "xod";
                    fileDialog.Filter = "Localities File (*.xod)|*.xod";
                    fileDialog.Title = "Please locate Localities.xod";
                    DialogResult result = fileDialog.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        localitiesFile = fileDialog.FileName;
                        // Saving the chosen path means later sessions skip the prompt while the
                        // file stays there.
                        Settings.Default.LocalitiesFileLocation = localitiesFile;
                        Settings.Default.Save();
                    }
                    else if (result == DialogResult.Cancel)
                    {
                        // Cancel leaves every list untouched and _loaded false, so the user is
                        // asked again on the next call.
                        return;
                    }
                }
            }

            // The file is opened read-only with shared read access, so another reader can have it
            // open at the same time.
            using (FileStream fs = new FileStream(localitiesFile, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(Localities));
                LocalityData = (Localities)serializer.Deserialize(fs);
            }
            #endregion
            #region DVDProfiler constants
            // Constant numbers 0 to 8 each select one list from the API; number 4 also builds
            // GenresCrosswalk as a side effect.
            SubtitleData = ReadConstants(dvdProfilerAPI, 0);
            AudioContentData = ReadConstants(dvdProfilerAPI, 1);
            AudioFormatData = ReadConstants(dvdProfilerAPI, 2);
            AudioChannelData = ReadConstants(dvdProfilerAPI, 3);
            GenreData = ReadConstants(dvdProfilerAPI, 4);
            CreditData = ReadConstants(dvdProfilerAPI, 5);
            CreditSubData = ReadConstants(dvdProfilerAPI, 6);
            CaseTypesData = ReadConstants(dvdProfilerAPI, 7);
            CurrencyData = ReadConstants(dvdProfilerAPI, 8);
            #endregion
            #region Collection Type
            // The three built-in types get indices 1 to 3 and these flag values by hand; only
            // Owned has all three flags set.
            CollectionTypeCompleteData = new List<CollectionType>();
            //Built-in collection constants
            CollectionTypeCompleteData.Add(new CollectionType(
                                               1, "Owned", true, true, true));
            CollectionTypeCompleteData.Add(new CollectionType(
                                               2, "Ordered", false, false, false));
            CollectionTypeCompleteData.Add(new CollectionType(
                                               3, "Wishlist", false, false, false));
            //CollectionTypeData list
            CollectionTypeData = new List<string>();
            CollectionTypeData.Add("Owned");
            CollectionTypeData.Add("Ordered");
            CollectionTypeData.Add("Wishlist");
            // Custom category slots 4 to 13 are probed, ten in all; an empty name means the slot
            // is unused and it is skipped.
            for (int i = 4; i <= 13; i++)
            {
                string name;
                bool includeInOwned, trackCollectionNumbers, trackPurchaseInfo;
                dvdProfilerAPI.GetCustomCollectionCategoryInfo(i, out name, out includeInOwned, out trackCollectionNumbers, out trackPurchaseInfo);
                if (!String.IsNullOrEmpty(name))
                {
                    // Added to both lists together, so CollectionTypeData keeps the same order as
                    // CollectionTypeCompleteData.
                    CollectionTypeData.Add(name);
                    CollectionTypeCompleteData.Add(new CollectionType(
                                                       i, name, includeInOwned, trackCollectionNumbers, trackPurchaseInfo));
                }
            }
            #endregion
            _loaded = true;
        }

        /// <summary>
        /// Maps an unofficial genre index (100 and up) to the position ReadConstants gave it;
        /// returns -1 when no crosswalk was built or the index has no entry.
        /// </summary>
        public static int GetCrosswalkValue(int index)
        {
            if (GenresCrosswalk == null)
            {
                return -1;
            }
            GenreCrosswalk genreCrosswalk = GenresCrosswalk.Find(new Predicate<GenreCrosswalk>(
                                                   delegate(GenreCrosswalk gc) { return (gc.GenreValue == index); }));
            if (genreCrosswalk != null)
            {
                return genreCrosswalk.MappedValue;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Reads descriptions for one constant by asking for index 0, 1, 2 and so on; i always
        /// holds the next index to request.
        /// </summary>
        private static List<string> ReadConstants(IDVDProfilerAPI dvdProfilerAPI, int constant)
        {
            List<string> data = new List<string>();
            string retValue;
            int i = 0;

            retValue = dvdProfilerAPI.GetDescriptionByConstant(constant, i++, 0);
            // An empty first entry is dropped for genres (index 1 is read instead) but becomes
            // "Not set" for every other list.
            if (String.IsNullOrEmpty(retValue))
            {
                retValue = (constant == 4) ? dvdProfilerAPI.GetDescriptionByConstant(constant, i++, 0) : "Not set";
            }
            // Currency entries are read until the one equal to "United States (Dollar)" comes
            // back; that entry itself is not added.
            if (constant == 8)
            {
                data.Add(retValue);
                retValue = dvdProfilerAPI.GetDescriptionByConstant(constant, i++, 0);
                while( retValue != "United States (Dollar)" )
                {
                    data.Add(retValue);
                    retValue = dvdProfilerAPI.GetDescriptionByConstant(constant, i++, 0);
                }
            }
            else
            {
                // Other lists stop at the first null description.
                while (retValue != null)
                {
                    data.Add(retValue);
                    retValue = dvdProfilerAPI.GetDescriptionByConstant(constant, i++, 0);
                }
            }
            // Genres also take extra entries from index 100 upwards, appended after the standard
            // ones.
            if (constant == 4)
            {
                //Unofficial Genre Mapping List
                int gi = 100;
                retValue = dvdProfilerAPI.GetDescriptionByConstant(constant, gi++, 0);
                // GenresCrosswalk is replaced only if index 100 has an entry; otherwise it keeps
                // whatever it held before.
                if (retValue != null)
                {
                    GenresCrosswalk = new List<GenreCrosswalk>();
                }
                while (retValue != null)
                {
                    data.Add(retValue);
                    GenreCrosswalk gc = new GenreCrosswalk();
                    gc.GenreValue = gi - 1;
                    // Example: index 0 empty, genres at 1 to 3, null at 4 leaves i at 5 and three
                    // entries in data; the genre at 100 gets MappedValue 5-2=3, its position in
                    // data, and the next one gets 4.
                    gc.MappedValue = i++ - 2;
                    GenresCrosswalk.Add(gc);
                    retValue = dvdProfilerAPI.GetDescriptionByConstant(constant, gi++, 0);
                }
            }
            
            return data;
        }

        /// <summary>
        /// ReadData must have run first, because CollectionTypeCompleteData is used without a null
        /// check; matches on CollectionType.Index, not on list position.
        /// </summary>
        public static string GetCollectionTypeDescription(int index)
        {
            CollectionType ct = CollectionTypeCompleteData.Find(new Predicate<CollectionType>(
                delegate(CollectionType c) { return (c.Index == index); }));
            if (ct == null)
            {
                // Returned for an index with no entry, such as a custom slot whose name was empty.
                return "UNKNOWN";
            }
            return ct.Name;
        }
    }
}
