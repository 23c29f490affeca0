// Stand-in for the host program's profile object (IDVDInfo): one <Profile> element
// of the collection file (see stubs/SampleCollection/Collection.xml for its shape), read on each
// call. It holds its own copy of the element, so an edit (SetTitle) reaches the collection only
// through IDVDProfilerAPI.SaveDVDToCollection.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Valsafen.DVDProfilerPlugin;

namespace HostStandIn
{
    public class DvdInfo : IDVDInfo
    {
        /// <summary>The host's "not set" date.</summary>
        public static readonly DateTime NotSet = new DateTime(1899, 12, 30);

        private readonly CollectionApi _host;
        private readonly bool _withCast;
        private readonly bool _withCrew;

        public DvdInfo(CollectionApi host, XElement profile, bool withCast, bool withCrew)
        {
            _host = host;
            Element = profile;
            _withCast = withCast;
            _withCrew = withCrew;
        }

        /// <summary>This profile's copy of its collection file element.</summary>
        public XElement Element { get; private set; }

        public void SetTitle(string title)
        {
            Element.SetAttributeValue("Title", title);
        }

        #region Reading the element

        private string S(string name)
        {
            return (string)Element.Attribute(name) ?? "";
        }

        private int I(string name)
        {
            int value;
            return int.TryParse(S(name), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        private List<string> Tokens(string name)
        {
            return S(name).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList();
        }

        private List<int> Ids(string name)
        {
            return Tokens(name).Select(t => int.Parse(t, CultureInfo.InvariantCulture)).ToList();
        }

        private List<string> Texts(string childName)
        {
            return Element.Elements(childName).Select(e => e.Value).ToList();
        }

        private DateTime Date(string name)
        {
            string text = S(name);
            return text.Length == 0 ? NotSet : DateTime.Parse(text, CultureInfo.InvariantCulture);
        }

        private int Money(string name)
        {
            string text = S(name);
            return text.Length == 0 ? 0 : (int)Math.Round(decimal.Parse(text, CultureInfo.InvariantCulture) * 10000m);
        }

        private static string A(XElement element, string name)
        {
            return (string)element.Attribute(name) ?? "";
        }

        private static int AInt(XElement element, string name)
        {
            int value;
            return int.TryParse(A(element, name), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        private List<XElement> Rows(string listName, bool wanted)
        {
            XElement list = Element.Element(listName);
            return wanted && list != null ? list.Elements().ToList() : new List<XElement>();
        }

        private static string Slot(List<string> values, int slot)
        {
            return slot >= 1 && slot <= values.Count ? values[slot - 1] : "";
        }

        #endregion

        #region General

        public string GetTitle() { return S("Title"); }
        public string GetOriginalTitle() { return S("OriginalTitle"); }
        public string GetSortTitle() { return Element.Attribute("SortTitle") != null ? S("SortTitle") : S("Title"); }
        public string GetEdition() { return S("Edition"); }
        public string GetProfileID() { return S("ID"); }

        /// <summary>A 12-digit UPC as "0 12345 67890 5", a 13-digit EAN as "5 012345 678900"; a locality suffix stays.</summary>
        public string GetFormattedProfileID()
        {
            string id = GetProfileID();
            int dot = id.IndexOf('.');
            string code = dot < 0 ? id : id.Substring(0, dot);
            string suffix = dot < 0 ? "" : id.Substring(dot);
            if (code.All(char.IsDigit) && code.Length == 12)
            {
                code = code.Substring(0, 1) + " " + code.Substring(1, 5) + " " + code.Substring(6, 5) + " " + code.Substring(11);
            }
            else if (code.All(char.IsDigit) && code.Length == 13)
            {
                code = code.Substring(0, 1) + " " + code.Substring(1, 6) + " " + code.Substring(7);
            }
            return code + suffix;
        }

        /// <summary>1 Owned, 2 Ordered, 3 Wishlist, 4 to 13 the collection's custom categories by name.</summary>
        public int GetCollectionType() { return _host.CollectionTypeIndex(S("CollectionType")); }

        public string GetCollectionNumber() { return S("CollectionNumber"); }
        public int GetProductionYear() { return I("ProductionYear"); }
        public int GetRuntime() { return I("Runtime"); }
        public int GetCaseID() { return HostTables.IndexOf(HostTables.CaseTypes, S("CaseType")); }
        public string GetAspectRatio() { return S("AspectRatio"); }
        public int GetCountryOfOrigin() { return I("CountryOfOrigin"); }
        public int GetVideoStandard() { return S("VideoStandard") == "PAL" ? 1 : 0; }

        #endregion

        #region Media, regions, locks, formats

        public void GetMediaTypes(out bool dvd, out bool hdDvd, out bool bluRay)
        {
            List<string> media = S("Media").Split(',').Select(m => m.Trim()).ToList();
            dvd = media.Contains("DVD");
            hdDvd = media.Contains("HD DVD");
            bluRay = media.Contains("Blu-ray");
        }

        /// <summary>The Media attribute when it names none of DVD, HD DVD and Blu-ray; empty otherwise.</summary>
        public void GetCustomMediaType(out string name)
        {
            bool dvd, hdDvd, bluRay;
            GetMediaTypes(out dvd, out hdDvd, out bluRay);
            name = dvd || hdDvd || bluRay ? "" : S("Media");
        }

        /// <summary>DVD regions 0 (region free) to 6.</summary>
        public bool GetRegionByID(int region) { return Ids("Regions").Contains(region); }

        public void GetBDRegions(out bool regionA, out bool regionB, out bool regionC)
        {
            List<string> regions = Tokens("BDRegions");
            regionA = regions.Contains("A");
            regionB = regions.Contains("B");
            regionC = regions.Contains("C");
        }

        public bool GetLockByID(int lockID) { return Ids("Locks").Contains(lockID); }

        public bool GetFormatWidescreen() { return Tokens("Formats").Contains("Widescreen"); }
        public bool GetFormatPanScan() { return Tokens("Formats").Contains("PanScan"); }
        public bool GetFormatFullFrame() { return Tokens("Formats").Contains("FullFrame"); }
        public bool GetFormatAnamorphic() { return Tokens("Formats").Contains("Anamorphic"); }

        #endregion

        #region Purchase, dates, tags

        public string GetPurchasePlace() { return S("PurchasePlace"); }
        public int GetSRPValue() { return Money("SRP"); }
        public int GetSRPCurrency() { return I("SRPCurrency"); }
        public int GetPurchasePriceValue() { return Money("PurchasePrice"); }
        public int GetPurchasePriceCurrency() { return I("PurchaseCurrency"); }
        public int GetWishPriority() { return I("WishPriority"); }
        public DateTime GetDVDReleaseDate() { return Date("ReleaseDate"); }
        public DateTime GetPurchaseDate() { return Date("PurchaseDate"); }
        public DateTime GetLoanDue() { return Date("LoanDue"); }
        public DateTime GetLastEdited() { return Date("LastEdited"); }

        /// <summary>Each tag path with every parent path before it: "A/B" gives "A" and "A/B".</summary>
        private List<string> AllTags()
        {
            List<string> tags = new List<string>();
            foreach (string tag in Texts("Tag"))
            {
                for (int slash = tag.IndexOf('/'); slash >= 0; slash = tag.IndexOf('/', slash + 1))
                {
                    tags.Add(tag.Substring(0, slash));
                }
                tags.Add(tag);
            }
            return tags.Distinct().ToList();
        }

        public int GetTagCount() { return AllTags().Count; }
        public string GetTagByIndex(int index) { return AllTags()[index]; }

        #endregion

        #region Reviews, rating, studios, genres

        /// <summary>Review="film video audio extras", each 0 to 10.</summary>
        public void GetReview(out int film, out int video, out int audio, out int extras)
        {
            List<int> review = Ids("Review");
            while (review.Count < 4)
            {
                review.Add(0);
            }
            film = review[0];
            video = review[1];
            audio = review[2];
            extras = review[3];
        }

        /// <summary>The Rating (name) in the RatingSystem (name) of the profile's locality, looked up in Localities.xod.</summary>
        public void GetRating(out int ratingSystem, out int rating, out int ratingOrder)
        {
            _host.LookUpRating(Locality, S("RatingSystem"), S("Rating"), out ratingSystem, out rating, out ratingOrder);
        }

        public string GetRatingDescription() { return S("RatingDetails"); }

        /// <summary>The number after the dot of the profile ID, 0 without one.</summary>
        public int Locality
        {
            get
            {
                string id = GetProfileID();
                return id.Contains(".") ? int.Parse(id.Substring(id.IndexOf('.') + 1), CultureInfo.InvariantCulture) : 0;
            }
        }

        public string GetStudio(int slot) { return Slot(Texts("Studio"), slot); }
        public string GetMediaCompany(int slot) { return Slot(Texts("MediaCompany"), slot); }

        private List<string> GenreNames() { return Texts("Genre").Take(5).ToList(); }

        public int GetGenre(int slot)
        {
            string name = Slot(GenreNames(), slot);
            return name.Length == 0 ? 0 : HostTables.GenreCode(name);
        }

        public string GetFormattedGenres() { return string.Join(", ", GenreNames()); }

        #endregion

        #region Discs

        public int GetDiscCount() { return Element.Elements("Disc").Count(); }

        public void GetDiscByIndex(int index, out string descriptionSideA, out string descriptionSideB,
            out string labelSideA, out string labelSideB, out string discIDSideA, out string discIDSideB,
            out bool dualLayeredSideA, out bool dualLayeredSideB, out string location, out string slot)
        {
            XElement disc = Element.Elements("Disc").ElementAt(index);
            descriptionSideA = A(disc, "DescriptionA");
            descriptionSideB = A(disc, "DescriptionB");
            labelSideA = A(disc, "LabelA");
            labelSideB = A(disc, "LabelB");
            discIDSideA = A(disc, "IDA");
            discIDSideB = A(disc, "IDB");
            dualLayeredSideA = A(disc, "DualA") == "true";
            dualLayeredSideB = A(disc, "DualB") == "true";
            location = A(disc, "Location");
            slot = A(disc, "Slot");
        }

        #endregion

        #region Cast and crew

        /// <summary>Empty when the profile was asked for without the cast (data section bit 0).</summary>
        public int GetCastCount() { return Rows("Cast", _withCast).Count; }

        public void GetCastByIndex(int index, out string firstName, out string middleName, out string lastName,
            out int birthYear, out string role, out string creditedAs, out bool voice, out bool uncredited)
        {
            XElement row = Rows("Cast", _withCast)[index];
            bool divider = row.Name == "Divider";
            firstName = A(row, "First");
            middleName = A(row, "Middle");
            lastName = A(row, "Last");
            birthYear = AInt(row, "BirthYear");
            role = A(row, "Role");
            creditedAs = divider ? A(row, "Caption") : A(row, "CreditedAs");
            voice = A(row, "Voice") == "true";
            uncredited = A(row, "Uncredited") == "true";
        }

        /// <summary>Caption and type of a divider row; empty and 0 for a person.</summary>
        public void GetCastDividerByIndex(int index, out string caption, out int dividerType)
        {
            XElement row = Rows("Cast", _withCast)[index];
            bool divider = row.Name == "Divider";
            caption = divider ? A(row, "Caption") : "";
            dividerType = divider ? AInt(row, "Type") : 0;
        }

        /// <summary>Empty when the profile was asked for without the crew (data section bit 1).</summary>
        public int GetCrewCount() { return Rows("Crew", _withCrew).Count; }

        public void GetCrewByIndex(int index, out string firstName, out string middleName, out string lastName,
            out int birthYear, out int creditType, out int creditSubtype, out string creditedAs)
        {
            XElement row = Rows("Crew", _withCrew)[index];
            bool divider = row.Name == "Divider";
            firstName = A(row, "First");
            middleName = A(row, "Middle");
            lastName = A(row, "Last");
            birthYear = AInt(row, "BirthYear");
            creditType = AInt(row, "CreditType");
            creditSubtype = AInt(row, "CreditSubtype");
            creditedAs = divider ? A(row, "Caption") : A(row, "CreditedAs");
        }

        public void GetCrewDividerByIndex(int index, out string caption, out int dividerType, out int creditType)
        {
            XElement row = Rows("Crew", _withCrew)[index];
            bool divider = row.Name == "Divider";
            caption = divider ? A(row, "Caption") : "";
            dividerType = divider ? AInt(row, "Type") : 0;
            creditType = divider ? AInt(row, "CreditType") : 0;
        }

        #endregion

        #region Subtitles, audio, features, exclusions

        public int GetSubtitleCount() { return Texts("Subtitle").Count; }

        public int GetSubtitleByIndex(int index)
        {
            return HostTables.IndexOf(HostTables.Subtitles, Texts("Subtitle")[index]);
        }

        /// <summary>The slot-th Audio element, its names looked up in tables 1 to 3.</summary>
        public void GetAudioTrack(int slot, out int content, out int format, out int channels)
        {
            XElement track = Element.Elements("Audio").ElementAtOrDefault(slot - 1);
            content = track == null ? 0 : HostTables.IndexOf(HostTables.AudioContents, A(track, "Content"));
            format = track == null ? 0 : HostTables.IndexOf(HostTables.AudioFormats, A(track, "Format"));
            channels = track == null ? 0 : HostTables.IndexOf(HostTables.AudioChannels, A(track, "Channels"));
        }

        public bool GetFeatureByID(int featureID) { return Ids("Features").Contains(featureID); }
        public string GetOtherFeatures() { return S("OtherFeatures"); }
        public bool GetExclusion(int exclusionID) { return Ids("Exclusions").Contains(exclusionID); }

        #endregion

        #region Box set, events, covers, texts

        public int GetBoxSetContentCount() { return Texts("BoxSetChild").Count; }
        public string GetBoxSetContentByIndex(int index) { return Texts("BoxSetChild")[index]; }
        public int GetCountAs() { return Element.Attribute("CountAs") != null ? I("CountAs") : 1; }

        public int GetEventCount() { return Element.Elements("Event").Count(); }

        public void GetEventByIndex(int index, out string firstName, out string lastName, out int eventType,
            out DateTime timestamp, out string note)
        {
            XElement e = Element.Elements("Event").ElementAt(index);
            firstName = A(e, "First");
            lastName = A(e, "Last");
            eventType = (int)(DiscEventType)Enum.Parse(typeof(DiscEventType), A(e, "Type"));
            timestamp = DateTime.Parse(A(e, "Time"), CultureInfo.InvariantCulture);
            note = A(e, "Note");
        }

        /// <summary>
        /// images/{ID}f.jpg (front) or {ID}b.jpg (back) beside the collection file, thumbnails in
        /// images/thumbnails; the full path when the file is there, empty otherwise.
        /// </summary>
        public string GetCoverImageFilename(bool front, bool thumbnail)
        {
            string folder = Path.Combine(_host.ImageFolder, thumbnail ? "thumbnails" : "");
            string file = Path.GetFullPath(Path.Combine(folder, GetProfileID() + (front ? "f" : "b") + ".jpg"));
            return File.Exists(file) ? file : "";
        }

        public string GetOverview() { return (string)Element.Element("Overview") ?? ""; }
        public string GetNotes() { return (string)Element.Element("Notes") ?? ""; }
        public string GetEasterEggs() { return (string)Element.Element("EasterEggs") ?? ""; }

        #endregion
    }
}
