using System;
using System.ComponentModel;
using System.IO;
using Cyretix.DatabaseQuery.Properties;
using HostStandIn;

namespace Cyretix.DatabaseQuery.Tests
{
    /// <summary>
    /// Collections for the tests, held by the stand-in host, and the plug-in's profiles read from
    /// them as its load does.
    /// </summary>
    internal static class TestCollection
    {
        /// <summary>A copy of the sample collection, which the test may change.</summary>
        public static CollectionApi Sample()
        {
            string folder = NewFolder();
            string sample = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SampleCollection");
            foreach (string file in Directory.GetFiles(sample, "*", SearchOption.AllDirectories))
            {
                string copy = Path.Combine(folder, file.Substring(sample.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
            return Start(Path.Combine(folder, "Collection.xml"));
        }

        /// <summary>A collection of the given profiles, written as the collection file's elements.</summary>
        public static CollectionApi Of(string profiles)
        {
            string file = Path.Combine(NewFolder(), "Collection.xml");
            File.WriteAllText(file, "<Collection>" + profiles + "</Collection>");
            return Start(file);
        }

        /// <summary>
        /// The profiles, with or without cast and crew, as the query window loads them: its filter
        /// then comes from the settings (QueryWindow.SetupProfileFilters), which by default shows
        /// every profile; without it every profile would be filtered out.
        /// </summary>
        public static Profiles Load(CollectionApi api, bool castCrew = true)
        {
            var worker = new BackgroundWorker { WorkerReportsProgress = true };
            Profiles profiles = Profiles.GetProfiles(api, castCrew ? -1 : 32764, worker, new DoWorkEventArgs(null));
            Settings settings = Settings.Default;
            profiles.FilterOwned = settings.FilterOwned;
            profiles.FilterOrdered = settings.FilterOrdered;
            profiles.FilterWishlist = settings.FilterWishlist;
            profiles.FilterCustom = settings.FilterCustom;
            profiles.FilterDVD = settings.FilterDVD;
            profiles.FilterHDDVD = settings.FilterHDDVD;
            profiles.FilterHDDVDCombo = settings.FilterHDDVDCombo;
            profiles.FilterBluRay = settings.FilterBluRay;
            profiles.FilterBluRayCombo = settings.FilterBluRayCombo;
            profiles.FilterMediaTypeCustom = settings.FilterMediaTypeCustom;
            profiles.FilterProfilesStandard = settings.FilterProfilesStandard;
            profiles.FilterProfilesBoxsets = settings.FilterProfilesBoxsets;
            profiles.FilterProfilesChildren = settings.FilterProfilesChildren;
            profiles.FilterCollectionNumbers = settings.FilterCollectionNumbers;
            return profiles;
        }

        private static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "DatabaseQueryTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        private static CollectionApi Start(string file)
        {
            Settings.Default.Reset();
            CollectionApi.InstallLocalities();
            var api = new CollectionApi(file);
            DVDProfilerData.ResetData();
            DVDProfilerData.ReadData(api);
            return api;
        }
    }
}
