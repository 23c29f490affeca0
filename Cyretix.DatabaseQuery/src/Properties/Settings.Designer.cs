namespace Cyretix.DatabaseQuery.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public System.Collections.Specialized.StringCollection AcceptedBirthyears {
            get {
                return ((System.Collections.Specialized.StringCollection)(this["AcceptedBirthyears"]));
            }
            set {
                this["AcceptedBirthyears"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AppendTitleArticles {
            get {
                return ((bool)(this["AppendTitleArticles"]));
            }
            set {
                this["AppendTitleArticles"] = value;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://www.valsafen.com/Forums.aspx?task=viewtopic&topicID=250804")]
        public string AcceptedBirthyearsUrl {
            get {
                return ((string)(this["AcceptedBirthyearsUrl"]));
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public System.Collections.Specialized.StringCollection Articles {
            get {
                return ((System.Collections.Specialized.StringCollection)(this["Articles"]));
            }
            set {
                this["Articles"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ColorCodeNames {
            get {
                return ((bool)(this["ColorCodeNames"]));
            }
            set {
                this["ColorCodeNames"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ColorCodeTitles {
            get {
                return ((bool)(this["ColorCodeTitles"]));
            }
            set {
                this["ColorCodeTitles"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DisplayEdition {
            get {
                return ((bool)(this["DisplayEdition"]));
            }
            set {
                this["DisplayEdition"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Checked")]
        public System.Windows.Forms.CheckState FilterBluRay {
            get {
                return ((System.Windows.Forms.CheckState)(this["FilterBluRay"]));
            }
            set {
                this["FilterBluRay"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Checked")]
        public System.Windows.Forms.CheckState FilterBluRayCombo {
            get {
                return ((System.Windows.Forms.CheckState)(this["FilterBluRayCombo"]));
            }
            set {
                this["FilterBluRayCombo"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public System.Collections.Specialized.StringCollection FilterCheckedTags {
            get {
                return ((System.Collections.Specialized.StringCollection)(this["FilterCheckedTags"]));
            }
            set {
                this["FilterCheckedTags"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public System.Collections.Specialized.StringCollection FilterCheckedTagsGenres {
            get {
                return ((System.Collections.Specialized.StringCollection)(this["FilterCheckedTagsGenres"]));
            }
            set {
                this["FilterCheckedTagsGenres"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Indeterminate")]
        public System.Windows.Forms.CheckState FilterCollectionNumbers {
            get {
                return ((System.Windows.Forms.CheckState)(this["FilterCollectionNumbers"]));
            }
            set {
                this["FilterCollectionNumbers"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Checked")]
        public System.Windows.Forms.CheckState FilterCustom {
            get {
                return ((System.Windows.Forms.CheckState)(this["FilterCustom"]));
            }
            set {
                this["FilterCustom"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Checked")]
        public System.Windows.Forms.CheckState FilterDVD {
            get {
                return ((System.Windows.Forms.CheckState)(this["FilterDVD"]));
            }
            set {
                this["FilterDVD"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Checked")]
        public System.Windows.Forms.CheckState FilterHDDVD {
            get {
                return ((System.Windows.Forms.CheckState)(this["FilterHDDVD"]));
            }
            set {
                this["FilterHDDVD"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Checked")]
        public System.Windows.Forms.CheckState FilterHDDVDCombo {
            get {
                return ((System.Windows.Forms.CheckState)(this["FilterHDDVDCombo"]));
            }
            set {
                this["FilterHDDVDCombo"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Checked")]
        public System.Windows.Forms.CheckState FilterMediaTypeCustom {
            get {
                return ((System.Windows.Forms.CheckState)(this["FilterMediaTypeCustom"]));
            }
            set {
                this["FilterMediaTypeCustom"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool FilterOrChecked {
            get {
                return ((bool)(this["FilterOrChecked"]));
            }
            set {
                this["FilterOrChecked"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool FilterOrCheckedBoxsets {
            get {
                return ((bool)(this["FilterOrCheckedBoxsets"]));
            }
            set {
                this["FilterOrCheckedBoxsets"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool FilterOrCheckedGenres {
            get {
                return ((bool)(this["FilterOrCheckedGenres"]));
            }
            set {
                this["FilterOrCheckedGenres"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Checked")]
        public System.Windows.Forms.CheckState FilterOrdered {
            get {
                return ((System.Windows.Forms.CheckState)(this["FilterOrdered"]));
            }
            set {
                this["FilterOrdered"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Checked")]
        public System.Windows.Forms.CheckState FilterOwned {
            get {
                return ((System.Windows.Forms.CheckState)(this["FilterOwned"]));
            }
            set {
                this["FilterOwned"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Indeterminate")]
        public System.Windows.Forms.CheckState FilterProfilesBoxsets {
            get {
                return ((System.Windows.Forms.CheckState)(this["FilterProfilesBoxsets"]));
            }
            set {
                this["FilterProfilesBoxsets"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Indeterminate")]
        public System.Windows.Forms.CheckState FilterProfilesChildren {
            get {
                return ((System.Windows.Forms.CheckState)(this["FilterProfilesChildren"]));
            }
            set {
                this["FilterProfilesChildren"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Indeterminate")]
        public System.Windows.Forms.CheckState FilterProfilesStandard {
            get {
                return ((System.Windows.Forms.CheckState)(this["FilterProfilesStandard"]));
            }
            set {
                this["FilterProfilesStandard"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public System.Collections.Specialized.StringCollection FilterUncheckedTags {
            get {
                return ((System.Collections.Specialized.StringCollection)(this["FilterUncheckedTags"]));
            }
            set {
                this["FilterUncheckedTags"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public System.Collections.Specialized.StringCollection FilterUncheckedTagsGenres {
            get {
                return ((System.Collections.Specialized.StringCollection)(this["FilterUncheckedTagsGenres"]));
            }
            set {
                this["FilterUncheckedTagsGenres"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Checked")]
        public System.Windows.Forms.CheckState FilterWishlist {
            get {
                return ((System.Windows.Forms.CheckState)(this["FilterWishlist"]));
            }
            set {
                this["FilterWishlist"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public System.Drawing.Font Font {
            get {
                return ((System.Drawing.Font)(this["Font"]));
            }
            set {
                this["Font"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool HideMoney {
            get {
                return ((bool)(this["HideMoney"]));
            }
            set {
                this["HideMoney"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool LastNameFirst {
            get {
                return ((bool)(this["LastNameFirst"]));
            }
            set {
                this["LastNameFirst"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool LoadCastCrew {
            get {
                return ((bool)(this["LoadCastCrew"]));
            }
            set {
                this["LoadCastCrew"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LocalitiesFileLocation {
            get {
                return ((string)(this["LocalitiesFileLocation"]));
            }
            set {
                this["LocalitiesFileLocation"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public System.Collections.Specialized.StringCollection NamePrefixes {
            get {
                return ((System.Collections.Specialized.StringCollection)(this["NamePrefixes"]));
            }
            set {
                this["NamePrefixes"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public System.Collections.Specialized.StringCollection NameSuffixes {
            get {
                return ((System.Collections.Specialized.StringCollection)(this["NameSuffixes"]));
            }
            set {
                this["NameSuffixes"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public System.Collections.Specialized.StringCollection NameTitles {
            get {
                return ((System.Collections.Specialized.StringCollection)(this["NameTitles"]));
            }
            set {
                this["NameTitles"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1000")]
        public int PopupDelay {
            get {
                return ((int)(this["PopupDelay"]));
            }
            set {
                this["PopupDelay"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowPopups {
            get {
                return ((bool)(this["ShowPopups"]));
            }
            set {
                this["ShowPopups"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool SortNumerically {
            get {
                return ((bool)(this["SortNumerically"]));
            }
            set {
                this["SortNumerically"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TreatWishlistAsOwned {
            get {
                return ((bool)(this["TreatWishlistAsOwned"]));
            }
            set {
                this["TreatWishlistAsOwned"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool UseOriginalTitleOnSummary {
            get {
                return ((bool)(this["UseOriginalTitleOnSummary"]));
            }
            set {
                this["UseOriginalTitleOnSummary"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool UseTitleForOriginalTitle {
            get {
                return ((bool)(this["UseTitleForOriginalTitle"]));
            }
            set {
                this["UseTitleForOriginalTitle"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public System.Collections.Specialized.StringCollection ViewColumns {
            get {
                return ((System.Collections.Specialized.StringCollection)(this["ViewColumns"]));
            }
            set {
                this["ViewColumns"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public System.Drawing.Point WindowPosition {
            get {
                return ((System.Drawing.Point)(this["WindowPosition"]));
            }
            set {
                this["WindowPosition"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("529, 536")]
        public System.Drawing.Size WindowSize {
            get {
                return ((System.Drawing.Size)(this["WindowSize"]));
            }
            set {
                this["WindowSize"] = value;
            }
        }
    }
}
