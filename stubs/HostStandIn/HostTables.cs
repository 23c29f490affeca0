// Stand-in for the host program's built-in lookup tables (its constants and interface
// colours), as GetDescriptionByConstant and GetInterfaceColor hand them out. Their numbering
// agrees with the plug-in's own lists (e.g. subtitle 35 and audio content 6 are Commentary,
// currency indexes match Profile.GetCultureName, genre codes are 1-based).
using System;
using System.Collections.Generic;

namespace HostStandIn
{
    public static class HostTables
    {
        /// <summary>Table 0.</summary>
        public static readonly string[] Subtitles =
        {
            "English", "French", "Spanish", "German", "Italian", "Japanese", "Portuguese", "Chinese",
            "Korean", "Dutch", "Swedish", "Danish", "Norwegian", "Finnish", "Polish", "Czech",
            "Hungarian", "Greek", "Turkish", "Hebrew", "Arabic", "Thai", "Russian", "Icelandic",
            "Hindi", "Indonesian", "Malay", "Croatian", "Romanian", "Bulgarian", "Slovenian",
            "Estonian", "Latvian", "Lithuanian", "Ukrainian", "Commentary", "Tagalog", "Vietnamese"
        };

        /// <summary>Table 1; entry 0 is "not set".</summary>
        public static readonly string[] AudioContents =
        {
            "", "English", "French", "Spanish", "German", "Italian", "Commentary", "Japanese",
            "Music Only", "Other"
        };

        /// <summary>Table 2.</summary>
        public static readonly string[] AudioFormats =
        {
            "", "Dolby Digital", "DTS", "PCM", "Dolby TrueHD", "DTS-HD Master Audio",
            "Dolby Digital Plus", "MPEG-2"
        };

        /// <summary>Table 3.</summary>
        public static readonly string[] AudioChannels =
        {
            "", "Mono", "2-Channel Stereo", "Dolby Surround", "4.0", "5.0", "5.1", "6.1", "7.1"
        };

        /// <summary>Table 4: entry 0 is empty, so a genre's code is its index here.</summary>
        public static readonly string[] Genres =
        {
            "", "Accessories", "Action", "Adventure", "Animation", "Anime", "Classic", "Comedy",
            "Documentary", "Drama", "Family", "Fantasy", "Foreign", "Horror", "Music", "Musical",
            "Romance", "Science-Fiction", "Special Interest", "Sports", "Suspense/Thriller",
            "Television", "War", "Western"
        };

        /// <summary>Table 4 from index 100: unofficial genres, code 100 + position.</summary>
        public static readonly string[] UnofficialGenres = { "Film Noir", "Steampunk" };

        /// <summary>Table 5: credit types 0 to 7.</summary>
        public static readonly string[] CreditTypes =
        {
            "Direction", "Writing", "Production", "Cinematography", "Film Editing", "Music", "Sound", "Art"
        };

        /// <summary>Table 6: every credit subtype, in credit type order.</summary>
        public static readonly string[] CreditSubtypes =
        {
            "Director", "Original Material By", "Screenwriter", "Writer", "Original Characters By",
            "Producer", "Executive Producer", "Cinematographer", "Director of Photography",
            "Film Editor", "Composer", "Song Writer", "Sound Editor", "Sound Re-Recording Mixer",
            "Sound Designer", "Sound", "Supervising Sound Editor", "Production Sound Mixer",
            "Production Designer", "Art Director"
        };

        /// <summary>Table 7; entry 0 is "not set".</summary>
        public static readonly string[] CaseTypes =
        {
            "", "Keep Case", "Snapper", "Jewel", "Digipak", "Slim Keep Case", "Box Set", "Steelbook",
            "Slipcase", "Other"
        };

        /// <summary>Table 8, indexed as Profile.GetCultureName; the host's index wraps round.</summary>
        public static readonly string[] Currencies =
        {
            "United States (Dollar)", "Argentina (Peso)", "Australia (Dollar)", "Brazil (Real)",
            "Canada (Dollar)", "Chile (Peso)", "China (Yuan)", "Denmark (Krone)", "Euro",
            "United Kingdom (Pound)", "Hong Kong (Dollar)", "Iceland (Krona)", "India (Rupee)",
            "Indonesia (Rupiah)", "Israel (Shekel)", "Japan (Yen)", "Mexico (Peso)",
            "New Zealand (Dollar)", "Norway (Krone)", "Philippines (Peso)", "Russia (Ruble)",
            "Singapore (Dollar)", "South Africa (Rand)", "South Korea (Won)", "Sweden (Krona)",
            "Switzerland (Franc)", "Taiwan (Dollar)", "Thailand (Baht)", "Turkey (Lira)",
            "Malaysia (Ringgit)"
        };

        private static readonly string[][] Tables =
        {
            Subtitles, AudioContents, AudioFormats, AudioChannels, Genres, CreditTypes,
            CreditSubtypes, CaseTypes, Currencies
        };

        /// <summary>Null past the end of a table; table 8 wraps round instead.</summary>
        public static string Describe(int constant, int index)
        {
            if (constant < 0 || constant >= Tables.Length || index < 0)
            {
                return null;
            }
            if (constant == 8)
            {
                return Currencies[index % Currencies.Length];
            }
            if (constant == 4 && index >= 100)
            {
                return index - 100 < UnofficialGenres.Length ? UnofficialGenres[index - 100] : null;
            }
            string[] table = Tables[constant];
            return index < table.Length ? table[index] : null;
        }

        /// <summary>The index of a name in a table (case-insensitive), or 0 when it is not there.</summary>
        public static int IndexOf(string[] table, string name)
        {
            int index = Array.FindIndex(table, s => string.Equals(s, name, StringComparison.OrdinalIgnoreCase));
            return index < 0 ? 0 : index;
        }

        /// <summary>A genre name's code: 1-based official codes, 100 and up for unofficial ones, 0 when unknown.</summary>
        public static int GenreCode(string name)
        {
            int official = IndexOf(Genres, name);
            if (official > 0)
            {
                return official;
            }
            int unofficial = Array.FindIndex(UnofficialGenres, s => string.Equals(s, name, StringComparison.OrdinalIgnoreCase));
            return unofficial < 0 ? 0 : 100 + unofficial;
        }

        /// <summary>0x00RRGGBB by colour ID (see Valsafen.DVDProfilerPlugin.InterfaceColor).</summary>
        public static readonly Dictionary<int, int> InterfaceColors = new Dictionary<int, int>
        {
            { 0, 0xF4F1E8 },  // custom secondary background
            { 1, 0x3C5A82 },  // gradient top
            { 2, 0xB4C8E6 },  // gradient bottom
            { 9, 0xDCE6F5 },  // tab bottom
            { 10, 0xFFFFFF }  // tab top
        };
    }
}
