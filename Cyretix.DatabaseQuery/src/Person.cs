/*
 * Represents a credited person: a name, a birth year and a list of PersonProfiles entries, the
 * first of which the constructor adds. The name properties build display strings whose order
 * follows the LastNameFirst setting, and the colored variants insert [first], [middle] and [last]
 * markers when ColorCodeNames is on, otherwise returning the plain strings. Static helpers turn
 * numeric credit type and subtype codes into labels. The year statistics pass the profile list
 * through Profiles.SkipProfile and compare the ProductionYear values of the remaining entries in
 * list order.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Cyretix.DatabaseQuery {
  [ComVisible(false)]
  public class Person {
    public PersonType PersonType { get; set; }
    public string FirstName { get; set; }
    public string MiddleName { get; set; }
    public string LastName { get; set; }
    public string NameBirthyear {
      get {
        string firstName = string.IsNullOrEmpty(this.FirstName) ? string.Empty : this.FirstName + " ";
        string middleName = string.IsNullOrEmpty(this.MiddleName) ? string.Empty : this.MiddleName + " ";
        // With LastNameFirst on, the last name carries a comma and comes first, so First "A", no
        // middle name, Last "B" and BirthYear 1970 give "B, A (1970)"; with it off they give "A B
        // (1970)".
        string lastName = string.IsNullOrEmpty(this.LastName) ? string.Empty : this.LastName + (DatabaseQuery.Properties.Settings.Default.LastNameFirst ? ", " : " ");
        // A year of zero or below is treated as unknown and leaves out the parenthesised year
        // entirely.
        string birthYear = this.BirthYear > 0 ? "(" + this.BirthYear + ")" : string.Empty;

        // Trim removes the trailing space left by the last filled part when no birth year follows.
        if (DatabaseQuery.Properties.Settings.Default.LastNameFirst) return (lastName + firstName + middleName + birthYear).Trim();
        return (firstName + middleName + lastName + birthYear).Trim();
      }
    }
    /// <summary>
    /// Same as NameBirthyear but always in first, middle, last order, ignoring the LastNameFirst
    /// setting.
    /// </summary>
    public string NameFirstMiddleLastBirthyear {
      get {
        string firstName = string.IsNullOrEmpty(this.FirstName) ? string.Empty : this.FirstName + " ";
        string middleName = string.IsNullOrEmpty(this.MiddleName) ? string.Empty : this.MiddleName + " ";
        string lastName = string.IsNullOrEmpty(this.LastName) ? string.Empty : this.LastName + " ";
        string birthYear = this.BirthYear > 0 ? "(" + this.BirthYear + ")" : string.Empty;

        return (firstName + middleName + lastName + birthYear).Trim();
      }
    }
    /// <summary>
    /// Same assembly as NameBirthyear without the year, so with LastNameFirst on, First "A" and
    /// Last "B" give "B, A".
    /// </summary>
    public string Name {
      get {
        string firstName = string.IsNullOrEmpty(this.FirstName) ? string.Empty : this.FirstName + " ";
        string middleName = string.IsNullOrEmpty(this.MiddleName) ? string.Empty : this.MiddleName + " ";
        string lastName = string.IsNullOrEmpty(this.LastName) ? string.Empty : this.LastName + (DatabaseQuery.Properties.Settings.Default.LastNameFirst ? ", " : " ");
        if (DatabaseQuery.Properties.Settings.Default.LastNameFirst) return (lastName + firstName + middleName).Trim();
        return (firstName + middleName + lastName).Trim();
      }
    }
    public string NameBirthyearColored {
      get {
        // All markers are emitted even for empty parts, and no spaces are added between parts;
        // here only a year of exactly zero is suppressed, whereas NameBirthyear requires a
        // positive year.
        if (DatabaseQuery.Properties.Settings.Default.ColorCodeNames)
          return "[first]" + this.FirstName + "[middle]" + this.MiddleName + "[last]" + this.LastName +
              "[birthyear]" + (this.BirthYear == 0 ? string.Empty : "(" + this.BirthYear + ")");
        else
          return this.NameBirthyear;
      }
    }
    public string NameColored {
      get {
        if (DatabaseQuery.Properties.Settings.Default.ColorCodeNames)
          return "[first]" + this.FirstName + "[middle]" + this.MiddleName + "[last]" + this.LastName;
        else
          return this.Name;
      }
    }
    public int BirthYear { get; set; }
    public List<PersonProfiles> PersonProfiles { get; set; }
    #region Constructors
    /// <summary>
    /// First, middle and last names must be non-null because Trim is called on each; the given
    /// profile and credit details become the first PersonProfiles entry, and later credits are
    /// appended to that list.
    /// </summary>
    public Person(PersonType personType, int personIndex, string firstName, string middleName, string lastName, int birthYear,
        string part, string creditedAs, bool voice, bool uncredited, int creditType, int creditSubtype, Profile profile, string divider) {
      this.PersonProfiles = new List<PersonProfiles>();
      this.PersonType = personType;
      this.FirstName = firstName.Trim();
      this.MiddleName = middleName.Trim();
      this.LastName = lastName.Trim();
      this.BirthYear = birthYear;
      this.PersonProfiles.Add(new PersonProfiles(profile, personIndex, part, creditedAs, voice, uncredited, creditType, creditSubtype, divider));
    }
    #endregion
    public override string ToString() {
      return this.NameBirthyear;
    }
    /// <summary>
    /// Codes without a case, for example 8 or -1, fall to "UNKNOWN"; 2 maps to "Production".
    /// </summary>
    public static string GetCreditType(int type) {
      switch (type) {
        case 7:
          return "Art";
        case 3:
          return "Cinematography";
        case 0:
          return "Direction";
        case 4:
          return "Film Editing";
        case 5:
          return "Music";
        case 2:
          return "Production";
        case 6:
          return "Sound";
        case 1:
          return "Writing";
        default:
          return "UNKNOWN";
      }
    }
    /// <summary>
    /// The subtype is read relative to the type, so subtype 1 means "Art Director" under type 7 but
    /// "Screenwriter" under type 1; an unknown type or subtype yields "UNKNOWN".
    /// </summary>
    public static string GetCreditSubtype(int type, int subtype) {
      switch (type) {
        case 7:
          if (subtype == 1)
            return "Art Director";
          else if (subtype == 0)
            return "Production Designer";
          else
            return "UNKNOWN";
        case 3:
          if (subtype == 0)
            return "Cinematographer";
          else if (subtype == 1)
            return "Director of Photography";
          else
            return "UNKNOWN";
        case 0:
          if (subtype == 0)
            return "Director";
          else
            return "UNKNOWN";
        case 4:
          if (subtype == 0)
            return "Film Editor";
          else
            return "UNKNOWN";
        case 5:
          if (subtype == 0)
            return "Composer";
          else if (subtype == 1)
            return "Song Writer";
          else
            return "UNKNOWN";
        case 2:
          if (subtype == 1)
            return "Executive Producer";
          else if (subtype == 0)
            return "Producer";
          else
            return "UNKNOWN";
        case 6:
          if (subtype == 5)
            return "Production Sound Mixer";
          else if (subtype == 3)
            return "Sound";
          else if (subtype == 2)
            return "Sound Designer";
          else if (subtype == 0)
            return "Sound Editor";
          else if (subtype == 1)
            return "Sound Re-Recording Mixer";
          else if (subtype == 4)
            return "Supervising Sound Editor";
          else
            return "UNKNOWN";
        case 1:
          if (subtype == 3)
            return "Original Characters By";
          else if (subtype == 0)
            return "Original Material By";
          else if (subtype == 1)
            return "Screenwriter";
          else if (subtype == 2)
            return "Writer";
          else
            return "UNKNOWN";
        default:
          return "UNKNOWN";
      }
    }
    /// <summary>
    /// For example, type 2 with subtype 1 gives "Production - Executive Producer", and an unknown
    /// type gives "UNKNOWN - UNKNOWN".
    /// </summary>
    public static string GetCompleteCredits(int type, int subtype) {
      return GetCreditType(type) + " - " + GetCreditSubtype(type, subtype);
    }
    /// <summary>
    /// Keeps the order of PersonProfiles and collects the Profile of each entry that SkipProfile
    /// does not reject.
    /// </summary>
    private List<Profile> GetFilteredProfiles(ref Profiles profiles) {
      List<Profile> filteredProfiles = new List<Profile>();
      foreach (PersonProfiles personProfiles in this.PersonProfiles) {
        if (!profiles.SkipProfile(personProfiles.Profile)) filteredProfiles.Add(personProfiles.Profile);
      }
      return filteredProfiles;
    }
    public int GetYearsWorked(ref Profiles profiles) {
      // A person with at most one credit has no span, so filtering is skipped.
      if (this.PersonProfiles.Count <= 1) return 0;
      List<Profile> filteredProfiles = this.GetFilteredProfiles(ref profiles);
      // The span counts years inclusively from the first to the last filtered entry, so entries
      // from 1990 and 1995 give 6.
      if (filteredProfiles.Count > 1)
        return filteredProfiles[filteredProfiles.Count - 1].ProductionYear - filteredProfiles[0].ProductionYear + 1;
      else
        return 0;
    }
    public int GetLargestGap(ref Profiles profiles) {
      int largestGap = 0;

      if (this.PersonProfiles.Count <= 1) return 0;
      List<Profile> filteredProfiles = this.GetFilteredProfiles(ref profiles);
      // The loop compares neighbouring entries and does not run when fewer than two remain,
      // leaving 0. Years 1990, 1992 and 1999 give gaps of 2 and 7, so the result is 7.
      for (int p = 0; p < filteredProfiles.Count - 1; p++) {
        int gap = filteredProfiles[p + 1].ProductionYear - filteredProfiles[p].ProductionYear;
        if (gap > largestGap) largestGap = gap;
      }
      return largestGap;
    }
  }
}
