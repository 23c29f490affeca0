// Stand-in for the host program's plug-in API (IDVDProfilerAPI) over a collection
// file: an XML file of <Profile> elements and custom <Category> elements (see
// stubs/SampleCollection/Collection.xml). The file is re-read whenever its write time has changed
// at the calls that list or fetch profiles, and SaveDVDToCollection writes it back.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Valsafen.DVDProfilerPlugin;

namespace HostStandIn
{
    public class CollectionApi : IDVDProfilerAPI
    {
        private static readonly string[] BuiltInCollectionTypes = { "", "Owned", "Ordered", "Wishlist" };

        private readonly object _sync = new object();
        private readonly XDocument _localities;
        private XDocument _collection;
        private DateTime _readWriteTime;

        /// <param name="collectionFile">The collection file.</param>
        /// <param name="localitiesFile">The host's Localities.xod; by default the one beside this assembly.</param>
        public CollectionApi(string collectionFile, string localitiesFile = null)
        {
            FileName = Path.GetFullPath(collectionFile);
            _localities = XDocument.Load(localitiesFile ?? ShippedLocalitiesFile);
            Reload();
        }

        public string FileName { get; private set; }

        /// <summary>Cover scans sit in images/ beside the collection file.</summary>
        public string ImageFolder
        {
            get { return Path.Combine(Path.GetDirectoryName(FileName), "images"); }
        }

        /// <summary>Raised (on the calling thread) after the collection was read again or saved.</summary>
        public event EventHandler CollectionChanged;

        /// <summary>Raised (on the calling thread) by SelectDVDByProfileID.</summary>
        public event EventHandler SelectionChanged;

        public string SelectedProfileID { get; private set; }

        /// <summary>The profile IDs of the host's filter, in any order; null (the default) shows all.</summary>
        public ICollection<string> Filter { get; set; }

        /// <summary>Replaces the edit dialog of DisplayDVDEdit (e.g. in tests); it returns true for OK.</summary>
        public Func<DvdInfo, bool> EditDialog { get; set; }

        #region The collection file

        /// <summary>Reads the collection file again and raises CollectionChanged.</summary>
        public void Reload()
        {
            lock (_sync)
            {
                DateTime writeTime = File.GetLastWriteTimeUtc(FileName);
                _collection = XDocument.Load(FileName);
                _readWriteTime = writeTime;
            }
            OnCollectionChanged();
        }

        /// <summary>Reads the file again when its write time has changed since it was read; true if it did.</summary>
        public bool CheckForChanges()
        {
            bool changed;
            lock (_sync)
            {
                changed = File.Exists(FileName) && File.GetLastWriteTimeUtc(FileName) != _readWriteTime;
            }
            if (changed)
            {
                Reload();
            }
            return changed;
        }

        /// <summary>Every profile of the collection (as last read), in file order, each over its own copy.</summary>
        public List<DvdInfo> GetProfiles()
        {
            lock (_sync)
            {
                return _collection.Root.Elements("Profile")
                    .Select(p => new DvdInfo(this, new XElement(p), true, true)).ToList();
            }
        }

        private List<string> ProfileIDs()
        {
            lock (_sync)
            {
                return _collection.Root.Elements("Profile").Select(p => (string)p.Attribute("ID")).ToList();
            }
        }

        private XElement FindProfile(string profileID)
        {
            return _collection.Root.Elements("Profile").FirstOrDefault(p => (string)p.Attribute("ID") == profileID);
        }

        /// <summary>1 to 3 for the built-in types, 4 to 13 for a custom category's name, 0 when unknown.</summary>
        public int CollectionTypeIndex(string name)
        {
            int builtIn = Array.IndexOf(BuiltInCollectionTypes, name);
            if (builtIn > 0)
            {
                return builtIn;
            }
            lock (_sync)
            {
                XElement category = _collection.Root.Elements("Category").FirstOrDefault(c => (string)c.Attribute("Name") == name);
                return category == null ? 0 : (int)category.Attribute("Index");
            }
        }

        /// <summary>Finds a rating by name in Localities.xod: the rating system's ID, the rating's age and variant.</summary>
        public void LookUpRating(int locality, string systemName, string ratingName,
            out int ratingSystem, out int age, out int variant)
        {
            ratingSystem = age = variant = 0;
            XElement system = _localities.Root.Elements("Locality")
                .Where(l => (string)l.Attribute("ID") == locality.ToString(CultureInfo.InvariantCulture))
                .Elements("Ratings").FirstOrDefault(r => (string)r.Attribute("Description") == systemName);
            if (system != null)
            {
                ratingSystem = (int)system.Attribute("ID");
            }
            if (ratingName == "NR" || ratingName == "Adult")
            {
                age = ratingName == "NR" ? 0 : 18;
                variant = 1;
                return;
            }
            XElement rating = system == null ? null
                : system.Elements("Rating").FirstOrDefault(r => (string)r.Attribute("Name") == ratingName);
            if (rating != null)
            {
                age = (int)rating.Attribute("Age");
                variant = (int?)rating.Attribute("Variant") ?? 0;
            }
        }

        private void OnCollectionChanged()
        {
            EventHandler handler = CollectionChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        #endregion

        #region Localities.xod

        /// <summary>The sample Localities.xod shipped beside the host.</summary>
        public static string ShippedLocalitiesFile
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Localities.xod"); }
        }

        /// <summary>Where the host's install puts Localities.xod (and the plug-in looks for it).</summary>
        public static string InstalledLocalitiesFile
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                    "DVD Profiler", "Localities.xod");
            }
        }

        /// <summary>Copies the shipped Localities.xod to InstalledLocalitiesFile unless a file is there already.</summary>
        public static string InstallLocalities()
        {
            string target = InstalledLocalitiesFile;
            if (!File.Exists(target))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(ShippedLocalitiesFile, target);
            }
            return target;
        }

        #endregion

        #region IDVDProfilerAPI

        public int GetInterfaceColor(int colorID)
        {
            int color;
            return HostTables.InterfaceColors.TryGetValue(colorID, out color) ? color : 0xFFFFFF;
        }

        public string GetDescriptionByConstant(int constant, int index, int options)
        {
            return HostTables.Describe(constant, index);
        }

        public void GetCustomCollectionCategoryInfo(int index, out string name, out bool includeInOwned,
            out bool trackCollectionNumbers, out bool trackPurchaseInfo)
        {
            XElement category;
            lock (_sync)
            {
                category = _collection.Root.Elements("Category")
                    .FirstOrDefault(c => (int)c.Attribute("Index") == index);
            }
            name = category == null ? "" : (string)category.Attribute("Name");
            includeInOwned = category != null && ((bool?)category.Attribute("IncludeInOwned") ?? false);
            trackCollectionNumbers = category != null && ((bool?)category.Attribute("TrackCollectionNumbers") ?? false);
            trackPurchaseInfo = category != null && ((bool?)category.Attribute("TrackPurchaseInfo") ?? false);
        }

        public object GetAllProfileIDs()
        {
            CheckForChanges();
            return ProfileIDs().Cast<object>().ToArray();
        }

        /// <summary>Bit 0 of dataSections brings the cast, bit 1 the crew; -1 everything.</summary>
        public void DVDByProfileID(out IDVDInfo dvd, string profileID, int dataSections, int options)
        {
            CheckForChanges();
            lock (_sync)
            {
                XElement profile = FindProfile(profileID);
                dvd = profile == null ? null
                    : new DvdInfo(this, new XElement(profile), (dataSections & 1) != 0, (dataSections & 2) != 0);
            }
        }

        public void SelectDVDByProfileID(string profileID)
        {
            SelectedProfileID = profileID;
            EventHandler handler = SelectionChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>An OK/Cancel dialog in which the title can be changed (or EditDialog); true for OK.</summary>
        public bool DisplayDVDEdit(IDVDInfo dvd, bool allowSave, bool modal)
        {
            DvdInfo info = (DvdInfo)dvd;
            return EditDialog != null ? EditDialog(info) : EditForm.Edit(info);
        }

        /// <summary>Puts the profile's element into the collection (replacing the one with its ID), stamps LastEdited and writes the file.</summary>
        public void SaveDVDToCollection(IDVDInfo dvd)
        {
            XElement edited = new XElement(((DvdInfo)dvd).Element);
            edited.SetAttributeValue("LastEdited", DateTime.Now.ToString("s", CultureInfo.InvariantCulture));
            lock (_sync)
            {
                XElement old = FindProfile((string)edited.Attribute("ID"));
                if (old != null)
                {
                    old.ReplaceWith(edited);
                }
                else
                {
                    _collection.Root.Add(edited);
                }
                _collection.Save(FileName);
                _readWriteTime = File.GetLastWriteTimeUtc(FileName);
            }
            OnCollectionChanged();
        }

        public void RequeryDatabase()
        {
            Reload();
        }

        public object GetCollectionFilter()
        {
            CheckForChanges();
            ICollection<string> filter = Filter;
            return ProfileIDs().Where(id => filter == null || filter.Contains(id)).Cast<object>().ToArray();
        }

        #endregion
    }
}
