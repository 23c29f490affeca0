// Stand-in for the host program's profile interface (the host is not on these machines): only the
// members that the plug-in reads. Prices are x10000; a date of 1899-12-30 means not set.
using System;

namespace Valsafen.DVDProfilerPlugin
{
    public interface IDVDInfo
    {
        string GetTitle();
        string GetOriginalTitle();
        string GetSortTitle();
        string GetEdition();
        string GetProfileID();
        string GetFormattedProfileID();
        int GetCollectionType();
        string GetCollectionNumber();
        int GetProductionYear();
        int GetRuntime();
        int GetCaseID();
        string GetAspectRatio();
        int GetCountryOfOrigin();
        int GetVideoStandard();

        void GetMediaTypes(out bool dvd, out bool hdDvd, out bool bluRay);
        void GetCustomMediaType(out string name);
        bool GetRegionByID(int region);
        void GetBDRegions(out bool regionA, out bool regionB, out bool regionC);
        bool GetLockByID(int lockID);

        bool GetFormatWidescreen();
        bool GetFormatPanScan();
        bool GetFormatFullFrame();
        bool GetFormatAnamorphic();

        string GetPurchasePlace();
        int GetSRPValue();
        int GetSRPCurrency();
        int GetPurchasePriceValue();
        int GetPurchasePriceCurrency();
        int GetWishPriority();
        DateTime GetDVDReleaseDate();
        DateTime GetPurchaseDate();
        DateTime GetLoanDue();
        DateTime GetLastEdited();

        int GetTagCount();
        string GetTagByIndex(int index);

        void GetReview(out int film, out int video, out int audio, out int extras);
        void GetRating(out int ratingSystem, out int rating, out int ratingOrder);
        string GetRatingDescription();

        /// <summary>Slots 1 to 3; empty when not set.</summary>
        string GetStudio(int slot);
        string GetMediaCompany(int slot);
        /// <summary>The genre code in slot 1 to 5, 1-based; codes from 100 are unofficial.</summary>
        int GetGenre(int slot);
        string GetFormattedGenres();

        int GetDiscCount();
        void GetDiscByIndex(int index, out string descriptionSideA, out string descriptionSideB,
            out string labelSideA, out string labelSideB, out string discIDSideA, out string discIDSideB,
            out bool dualLayeredSideA, out bool dualLayeredSideB, out string location, out string slot);

        /// <summary>A divider row has no name; its caption is in creditedAs.</summary>
        int GetCastCount();
        void GetCastByIndex(int index, out string firstName, out string middleName, out string lastName,
            out int birthYear, out string role, out string creditedAs, out bool voice, out bool uncredited);
        void GetCastDividerByIndex(int index, out string caption, out int dividerType);
        int GetCrewCount();
        void GetCrewByIndex(int index, out string firstName, out string middleName, out string lastName,
            out int birthYear, out int creditType, out int creditSubtype, out string creditedAs);
        void GetCrewDividerByIndex(int index, out string caption, out int dividerType, out int creditType);

        int GetSubtitleCount();
        int GetSubtitleByIndex(int index);
        /// <summary>Slots 1 to 8; all three are 0 for an empty slot.</summary>
        void GetAudioTrack(int slot, out int content, out int format, out int channels);
        bool GetFeatureByID(int featureID);
        string GetOtherFeatures();
        /// <summary>Exclusion IDs are 1-based.</summary>
        bool GetExclusion(int exclusionID);

        int GetBoxSetContentCount();
        string GetBoxSetContentByIndex(int index);
        int GetCountAs();

        int GetEventCount();
        void GetEventByIndex(int index, out string firstName, out string lastName, out int eventType,
            out DateTime timestamp, out string note);

        string GetCoverImageFilename(bool front, bool thumbnail);
        string GetOverview();
        string GetNotes();
        string GetEasterEggs();
    }
}
