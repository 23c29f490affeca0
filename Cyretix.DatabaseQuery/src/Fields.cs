/*
 * Builds one list holding every queryable field, and lets callers look a field up by its tab and
 * its display name. The constructor creates one instance of each field class, grouped by kind.
 * Each field's own constructor runs at that point and registers its predefined queries, so a new
 * Fields object holds every field with its queries ready. FindFieldByName needs both the tab and
 * the name because display names repeat across tabs.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Cyretix.DatabaseQuery {
	/// <summary>
	/// Hidden from COM. The list keeps the order of the Add calls below, and FindFieldByName
	/// returns the first match in that order.
	/// </summary>
	[ComVisible(false)]
	internal class Fields : List<Field> {
		/// <summary>
		/// Each Add builds a new field object, so constructing a Fields builds every field and its
		/// predefined queries. A field class not added here is never returned by FindFieldByName.
		/// </summary>
		public Fields() {
			// Integer fields
			this.Add(new IntField_ProductionYear());
			this.Add(new IntField_Runtime());
			this.Add(new IntField_DiscCount());
			this.Add(new IntField_CollectionNumber());
			this.Add(new IntField_CountAs());
			// String fields
			this.Add(new StringField_Title());
			this.Add(new StringField_Overview());
			this.Add(new StringField_EasterEggs());
			this.Add(new StringField_DiscsDescriptions());
			this.Add(new StringField_DiscsIDs());
			this.Add(new StringField_DiscsLabels());
			this.Add(new StringField_ProfileID());
			this.Add(new StringField_Edition());
            this.Add(new StringField_FeaturesOther());
			this.Add(new StringField_CoverScans());
			this.Add(new StringField_OriginalTitle());
			this.Add(new StringField_SortTitle_GeneralInformation());
			this.Add(new StringField_SortTitle_PersonalInformation());
			this.Add(new StringField_PurchasePlace());
			this.Add(new StringField_Notes());
			this.Add(new StringField_LocationSlot());
			this.Add(new StringField_Rating());
			this.Add(new StringField_RatingSystem());
			this.Add(new StringField_RatingDetails());
            this.Add(new StringField_SuperSearch());
			// Person fields
            this.Add(new PersonField_Cast());
			this.Add(new PersonField_Crew());
			this.Add(new PersonFieldInt_CastBirthyear());
			this.Add(new PersonFieldInt_CrewBirthyear());
			this.Add(new PersonFieldString_Role());
			this.Add(new PersonFieldString_Divider_Cast());
			this.Add(new PersonFieldString_Divider_Crew());
			this.Add(new PersonFieldString_CreditedAs_Cast());
			this.Add(new PersonFieldString_CreditedAs_Crew());
			// Other fields
			this.Add(new OtherField_Watched());
			this.Add(new OtherField_Loaned());
			// Enumerable fields
			this.Add(new EnumerableField_CoO());
			this.Add(new EnumerableField_CaseType());
			this.Add(new EnumerableField_MediaType());
			this.Add(new EnumerableField_AspectRatios());
			this.Add(new EnumerableField_SRPCurrency());
			this.Add(new EnumerableField_PurchasePriceCurrency());
			this.Add(new EnumerableField_ReviewAudio());
			this.Add(new EnumerableField_ReviewExtras());
			this.Add(new EnumerableField_ReviewMovie());
			this.Add(new EnumerableField_ReviewVideo());
			this.Add(new EnumerableField_Locality());
			this.Add(new EnumerableField_CollectionType());
			// List fields
			this.Add(new ListField_AudioTrackContents());
			this.Add(new ListField_AudioTrackFormats());
			this.Add(new ListField_AudioTrackChannels());
			this.Add(new ListField_Subtitles());
			this.Add(new ListField_Features());
			this.Add(new ListField_Genres());
			this.Add(new ListField_Studios());
			this.Add(new ListField_Tags());
			this.Add(new ListField_Regions());
			this.Add(new ListField_VideoFormats());
			this.Add(new ListField_VideoStandard());
			this.Add(new ListField_MediaCompanies());
			this.Add(new ListField_Locks());
            this.Add(new ListField_Exclusions());
			// Boolean fields
			this.Add(new BooleanField_DiscLayers());
			this.Add(new BooleanField_BoxSetContents());
			// Date fields
			this.Add(new DateField_DVDReleaseDate());
			this.Add(new DateField_PurchaseDate());
			this.Add(new DateField_LastEditedDate());
			// Money fields
			this.Add(new MoneyField_SRP());
			this.Add(new MoneyField_PurchasePrice());
		}

		/// <summary>
		/// Matches on both TabType and FieldName because the cast and crew name fields both report
		/// "Name" and differ only by tab. The name comparison is exact and case-sensitive, and
		/// List.Find returns null when no field matches.
		/// </summary>
		public Field FindFieldByName(Tabs tabType, string name) {
			return Find(delegate(Field f) { return ((f.TabType == tabType) &&
				f.FieldName == name); });
		}
	}
}
