// Stand-in for the host program's plug-in API (the host is not on these machines): only the members
// that the plug-in calls, in the form its call sites use. The stand-in host in stubs/HostStandIn
// implements it over a collection file.
using System;

namespace Valsafen.DVDProfilerPlugin
{
    /// <summary>
    /// The host's services. Colours are 0x00RRGGBB; a data section mask of -1 asks for everything,
    /// bit 0 is the cast and bit 1 the crew.
    /// </summary>
    public interface IDVDProfilerAPI
    {
        int GetInterfaceColor(int colorID);

        /// <summary>
        /// Tables: 0 subtitles, 1 audio content, 2 audio formats, 3 audio channels, 4 genres,
        /// 5 credit types, 6 credit subtypes, 7 case types, 8 currencies. Null past the end.
        /// </summary>
        string GetDescriptionByConstant(int constant, int index, int options);

        /// <summary>Custom collection categories 4 to 13; an empty name for an unused one.</summary>
        void GetCustomCollectionCategoryInfo(int index, out string name, out bool includeInOwned,
            out bool trackCollectionNumbers, out bool trackPurchaseInfo);

        /// <summary>An object[] of the profile IDs (strings) of the collection.</summary>
        object GetAllProfileIDs();

        /// <summary>Null when there is no such profile.</summary>
        void DVDByProfileID(out IDVDInfo dvd, string profileID, int dataSections, int options);

        void SelectDVDByProfileID(string profileID);

        /// <summary>Lets the user edit the profile; true when the edit was accepted.</summary>
        bool DisplayDVDEdit(IDVDInfo dvd, bool allowSave, bool modal);

        void SaveDVDToCollection(IDVDInfo dvd);

        void RequeryDatabase();

        /// <summary>An object[] of the profile IDs that the host's current filter shows.</summary>
        object GetCollectionFilter();
    }

    /// <summary>What the host calls on a plug-in class that it finds in the plug-in category.</summary>
    public interface IDVDProfilerPlugin
    {
        string GetName();

        void Load(IDVDProfilerAPI api);

        void Unload();

        void HandleMenuClick(int menuID);
    }

    /// <summary>A window of the host in which a plug-in's window sits.</summary>
    public interface IDVDProfilerPluginHostWindow
    {
    }

    public static class PluginCategory
    {
        /// <summary>The component category that the host's plug-in classes are registered in.</summary>
        public const string ID = "8B1C6E0A-4A53-4D2E-9E1F-3C2B7D5A9E41";
    }

    public enum InterfaceColor
    {
        CustomSecondaryBackground = 0,
        GradientTop = 1,
        GradientBottom = 2,
        TabBottom = 9,
        TabTop = 10
    }

    public enum DiscEventType
    {
        Borrowed = 0,
        Returned = 1,
        Watched = 2
    }
}
