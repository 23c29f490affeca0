namespace Cyretix.LocalityData {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class Localities {
        
        private LocalitiesLocality[] localityField;
        
        private string lastUsedIDField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Locality", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public LocalitiesLocality[] Locality {
            get {
                return this.localityField;
            }
            set {
                this.localityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string LastUsedID {
            get {
                return this.lastUsedIDField;
            }
            set {
                this.lastUsedIDField = value;
            }
        }

        /// <summary>
        /// Helper function for getting the title by the ID of the locality received from DVDProfiler.
        /// </summary>
        /// <param name="locality">ID given by DVDProfiler.</param>
        /// <returns>Name of the locality.</returns>
        public string GetLocality(int locality) {
            for (int i = 0; i < this.Locality.Length; i++) {
                if (this.Locality[i].ID == locality.ToString())
                    return this.Locality[i].Description;
            }
            return "UNKNOWN";
        }

        /// <summary>
        /// All the locality names in locality order.
        /// </summary>
        /// <returns>All localities in order, sequential order.</returns>
        public System.Collections.Generic.List<string> GetAllLocalities() {
            System.Collections.Generic.List<string> allLocalities = new System.Collections.Generic.List<string>();
            for (int i = 0; i < this.Locality.Length; i++) {
                allLocalities.Add(this.GetLocality(i));
            }
            return allLocalities;
        }

        /// <summary>
        /// Helper function for getting the title by the ID of the ratings system received from DVDProfiler.
        /// </summary>
        /// <param name="locality">ID of the locality given by DVDProfiler.</param>
        /// <param name="ratingSystem">ID of the rating given by DVDProfiler.</param>
        /// <returns>Name of the rating system</returns>
        public string GetRatingSystem(int locality, int ratingSystem) {
            for (int i = 0; i < this.Locality.Length; i++) {
                if (this.Locality[i].ID == locality.ToString()) {
                    LocalitiesLocality thisLocality = this.Locality[i];
                    for (int j = 0; j < thisLocality.Ratings.Length; j++) {
                        if (thisLocality.Ratings[j].ID == ratingSystem.ToString())
                            return thisLocality.Ratings[j].Description;
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Returns all the rating systems for a specific locality.
        /// </summary>
        /// <param name="locality">Name of the locality, ie: DVD Region 1</param>
        /// <returns>A full list of rating systems for that particular locality.</returns>
        public System.Collections.Generic.List<string> GetRatingSystems(string locality) {
            System.Collections.Generic.List<string> RatingSystems = new System.Collections.Generic.List<string>();
            for (int i = 0; i < this.Locality.Length; i++) {
                if (this.Locality[i].Description.Equals(locality)) {
                    LocalitiesLocality thisLocality = this.Locality[i];
                    for (int j = 0; j < thisLocality.Ratings.Length; j++) {
                        RatingSystems.Add(thisLocality.Ratings[j].Description);
                    }
                }
            }
            return RatingSystems;
        }

        /// <summary>
        /// Returns the rating based on the age.
        /// This function is for getting the appropriate zero-based index for the rating.
        /// </summary>
        /// <param name="locality">ID of the locality given by DVDProfiler.</param>
        /// <param name="ratingSystem">ID of the rating system given by DVDProfiler.</param>
        /// <param name="ratingAge">The rating age given by DVDProfiler.</param>
        /// <param name="ratingVariant">The rating variant given by DVDProfiler.</param>
        /// <param name="ratingIndex">The rating index zero-based to use.</param>
        /// <returns>The name of the rating.</returns>
        public string GetRating(int locality, int ratingSystem, int ratingAge, int ratingVariant, out int ratingIndex) {
            //Special case checking for the missing, NR and Adult ratings.
            //These special ratings are built in and no DVDProfiler defined.
            if (ratingAge == 0 && ratingVariant == 0) {
                ratingIndex = 0;
                return "";
            }
            if (ratingAge == 0 && ratingVariant == 1) {
                ratingIndex = 1;
                return "NR";
            }
            if (ratingAge == 18 && ratingVariant == 1) {
                ratingIndex = 2;
                return "Adult";
            }

            //for all other ratings, do a lookup based on locality, rating system, and rating age.
            int numIndexes = 0;
            for (int i = 0; i < this.Locality.Length; i++) {
                if (this.Locality[i].ID == locality.ToString()) {
                    LocalitiesLocality thisLocality = this.Locality[i];
                    for (int j = 0; j < thisLocality.Ratings.Length; j++) {
                        if (thisLocality.Ratings[j].ID == ratingSystem.ToString()) {
                            if (thisLocality.Ratings[j].Rating == null) {
                                numIndexes = 3;
                                continue;
                            }
                            numIndexes = thisLocality.Ratings[j].Rating.Length + 3;
                            for (int k = 0; k < thisLocality.Ratings[j].Rating.Length; k++) {
                                if (thisLocality.Ratings[j].Rating[k].Age == ratingAge.ToString()) {
                                    if (thisLocality.Ratings[j].Rating[k].Variant == null ||
                                        thisLocality.Ratings[j].Rating[k].Variant == ratingVariant.ToString()) {
                                        ratingIndex = k + 3;
                                        return thisLocality.Ratings[j].Rating[k].Name;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            ratingIndex = numIndexes;
            return "UNKNOWN";
        }

        /// <summary>
        /// Gets the rating based on the current index of the combo box which was previously saved.
        /// </summary>
        /// <param name="locality">ID of the locality given by DVDProfiler.</param>
        /// <param name="ratingSystem">ID of the rating system given by DVDProfiler.</param>
        /// <param name="ratingIndex">The rating index zero-based to use.</param>
        /// <returns>The name of the rating retrieved using the index.</returns>
        public string GetRatingByIndex(int locality, int ratingSystem, int ratingIndex) {
            //Special case checking for the missing, NR and Adult ratings.
            //These special ratings are built in and no DVDProfiler defined.
            if (ratingIndex == 0) {
                return "";
            }
            if (ratingIndex == 1) {
                return "NR";
            }
            if (ratingIndex == 2) {
                return "Adult";
            }

            //for all other ratings, do a lookup based on locality and rating system.
            for (int i = 0; i < this.Locality.Length; i++) {
                if (this.Locality[i].ID == locality.ToString()) {
                    LocalitiesLocality thisLocality = this.Locality[i];
                    for (int j = 0; j < thisLocality.Ratings.Length; j++) {
                        if (thisLocality.Ratings[j].ID == ratingSystem.ToString()) {
                            //-3, Missing, NR and Adult are builtin and are not stored as a rating.
                            if (thisLocality.Ratings[j].Rating == null || ratingIndex - 3 >= thisLocality.Ratings[j].Rating.Length)
                                return "NR";
                            return thisLocality.Ratings[j].Rating[ratingIndex - 3].Name;
                        }
                    }
                }
            }
            return "UNKNOWN";
        }

        /// <summary>
        /// Returns all the ratings for a specific combination of locality and rating system.
        /// </summary>
        /// <param name="locality">Name of the locality, ie: DVD Region 1</param>
        /// <param name="ratingSystem">Name of the rating system, ie: MPAA</param>
        /// <returns>A full list of ratings.</returns>
        public System.Collections.Generic.List<string> GetRatings(string locality, string ratingSystem) {
            System.Collections.Generic.List<string> Ratings = new System.Collections.Generic.List<string>();
            for (int i = 0; i < this.Locality.Length; i++) {
                if (this.Locality[i].Description.Equals(locality)) {
                    LocalitiesLocality thisLocality = this.Locality[i];
                    for (int j = 0; j < thisLocality.Ratings.Length; j++) {
                        if (thisLocality.Ratings[j].Description.Equals(ratingSystem)) {
                            Ratings.Add("Missing");
                            Ratings.Add("NR");
                            Ratings.Add("Adult");
                            if (thisLocality.Ratings[j].Rating != null)
                            for (int k = 0; k < thisLocality.Ratings[j].Rating.Length; k++) {
                                Ratings.Add(thisLocality.Ratings[j].Rating[k].Name);
                            }
                        }
                    }
                }
            }
            return Ratings;
        }

        /// <summary>
        /// Get the maximum sizes of the various important data collection counts.
        /// </summary>
        /// <param name="localityCount">The number of localities.</param>
        /// <param name="ratingSystemCount">The maximum number of rating systems found in any one locality.</param>
        /// <param name="ratingsCount">The maximum number of ratings found in any one locality.</param>
        public void GetMaxValues(out int localityCount, out int ratingSystemCount, out int ratingsCount) {
            int maxLocalityCount = 0, maxRatingSystemCount = 0, maxRatingsCount = 0;
            int ratingSystemTemp, ratingsTemp;
            localityCount = maxLocalityCount;
            for (int i = 0; i < this.Locality.Length; i++) {
                localityCount++;
                LocalitiesLocality thisLocality = this.Locality[i];
                ratingSystemTemp = ratingsTemp = 0;
                for (int j = 0; j < thisLocality.Ratings.Length; j++) {
                    ratingSystemTemp++;
                    if (thisLocality.Ratings[j].Rating != null) {
                        for (int k = 0; k < thisLocality.Ratings[j].Rating.Length; k++) {
                            ratingsTemp++;
                        }
                    }
                }
                if (ratingSystemTemp > maxRatingSystemCount)
                    maxRatingSystemCount = ratingSystemTemp;
                if (ratingsTemp > maxRatingsCount)
                    maxRatingsCount = ratingsTemp;
            }
            ratingSystemCount = maxRatingSystemCount;
            ratingsCount = maxRatingsCount + 1;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class LocalitiesLocality {
        
        private LocalitiesLocalityRatings[] ratingsField;
        
        private string descriptionField;
        
        private string idField;
        
        private string dVDRegionField;
        
        private string bDRegionField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Ratings", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public LocalitiesLocalityRatings[] Ratings {
            get {
                return this.ratingsField;
            }
            set {
                this.ratingsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DVDRegion {
            get {
                return this.dVDRegionField;
            }
            set {
                this.dVDRegionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BDRegion {
            get {
                return this.bDRegionField;
            }
            set {
                this.bDRegionField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class LocalitiesLocalityRatings {
        
        private LocalitiesLocalityRatingsRating[] ratingField;
        
        private string descriptionField;
        
        private string idField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Rating", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public LocalitiesLocalityRatingsRating[] Rating {
            get {
                return this.ratingField;
            }
            set {
                this.ratingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class LocalitiesLocalityRatingsRating {
        
        private string legacyValueField;
        
        private string nameField;
        
        private string descriptionField;
        
        private string ageField;
        
        private string variantField;
        
        private string adultField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string LegacyValue {
            get {
                return this.legacyValueField;
            }
            set {
                this.legacyValueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Age {
            get {
                return this.ageField;
            }
            set {
                this.ageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Variant {
            get {
                return this.variantField;
            }
            set {
                this.variantField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Adult {
            get {
                return this.adultField;
            }
            set {
                this.adultField = value;
            }
        }
    }
}
