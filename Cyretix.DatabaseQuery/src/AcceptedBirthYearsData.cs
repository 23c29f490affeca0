/*
 * Builds, saves and downloads a two-column table of names paired with accepted birth years, keyed
 * on the combination of both columns. GetData is the entry point and picks one of three sources:
 * the hard-coded list from GetDefaultValues, a page fetched and scraped by GetValuesFromSite, or
 * the "Name~Year" strings kept in the application settings. SaveAcceptableBirthyears writes a
 * table back into that same setting in the format GetData parses, so the two must change together.
 * Every table built here uses the same column names, column types and composite primary key, which
 * lets one be merged into another.
 */
using System;
using System.Collections.Specialized;
using System.Data;

using Cyretix.DatabaseQuery.Properties;
using System.Windows.Forms;
using System.Net;

namespace Cyretix.DatabaseQuery
{
    /// <summary>
    /// Holds no state of its own; everything persistent lives in Settings.Default, so separate
    /// instances read and write the same stored list.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    class AcceptedBirthYearsData
    {
        /// <summary>
        /// Returns a fresh table whose DefaultView is sorted by name. The flags are tested in
        /// order: getDefaultData wins over getValsafenData, and existingEntries is read only when
        /// site data is requested. For example, (false, false, null) with nothing saved returns the
        /// defaults, while (false, true, t) returns the scraped rows merged with t.
        /// </summary>
        public DataTable GetData(bool getDefaultData, bool getValsafenData, DataTable existingEntries)
        {
            // This empty table is replaced in the first two branches; only the settings branch
            // adds columns to it.
            DataTable table = new DataTable();

            // The setting holds entries as "Name~Year" strings, as written by
            // SaveAcceptableBirthyears; a null collection means nothing has been saved yet, so the
            // built-in defaults are used instead, unless site data is asked for.
            StringCollection rows = Settings.Default.AcceptedBirthyears;
            // Nothing saved and no site request falls back to the built-in list, so a first run
            // still gets a populated table rather than an empty one.
            if (getDefaultData || (rows == null && !getValsafenData))
            {
                table = GetDefaultValues();
            }
            else if (getValsafenData)
            {
                // A failed download still returns an empty table with the full schema, so the
                // merge below can still run.
                table = GetValuesFromSite();

                // When the caller passes its current table, its rows are combined with the
                // downloaded ones. Both tables key on Name plus Birth Year, so Merge matches a
                // pair present in both by key instead of adding it twice.
                if (existingEntries != null)
                {
                    table.Merge(existingEntries);
                }
            }
            else
            {
                // The schema here must match GetDefaultValues and GetValuesFromSite exactly,
                // including the int type on Birth Year, or later merges and saves would see
                // different columns.
                table.Columns.Add("Name");
                table.Columns.Add("Birth Year", typeof(int));

                // The key spans both columns, so one name may appear with several years, but the
                // same name and year pair may appear only once. Adding a repeat throws
                // ConstraintException.
                table.PrimaryKey = new DataColumn[]
                {
                    table.Columns["Name"],
                    table.Columns["Birth Year"]
                };

                // Each saved entry must hold a tilde with the year after it.
                // SaveAcceptableBirthyears drops repeated strings, so stored entries do not trip
                // the primary key.
                foreach (string entry in rows)
                {
                    // A name that itself contained a tilde would split into more than two parts,
                    // and only the first two are read.
                    string[] str = entry.Split(new char[] { '~' });

                    // The year is passed as a string; the int-typed Birth Year column converts it,
                    // so "Sample~1950" becomes the row ("Sample", 1950).
                    table.Rows.Add(new object[] { str[0], str[1] });
                }
            }

            // Sorting is applied to the DefaultView only; the rows in the table itself stay in
            // insertion order, so callers that bind to the view see names ascending.
            table.DefaultView.Sort = "Name asc";

            return table;
        }

        /// <summary>
        /// Static, so the defaults can be read without an instance; GetData calls it for both the
        /// explicit default request and the nothing-saved fallback. Each call builds a new table,
        /// so callers may edit the result freely.
        /// </summary>
        public static DataTable GetDefaultValues()
        {
            DataTable table = new DataTable();

            table.Columns.Add("Name");
            table.Columns.Add("Birth Year", typeof(int));

            // The same composite key as the other builders, which is what lets one name carry
            // several years in the rows below.
            table.PrimaryKey = new DataColumn[]
            {
                table.Columns["Name"],
                table.Columns["Birth Year"]
            };

            // Many names repeat with different years, which the composite key allows. Adding a
            // pair that already exists, same name and same year, would throw ConstraintException
            // at load time, so new entries must not duplicate one already in the list.
            table.Rows.Add(new object[] { "Alan Hale", 1892});
            table.Rows.Add(new object[] { "Alan Hale", 1918});
            table.Rows.Add(new object[] { "Albert Lee", 1943});
            table.Rows.Add(new object[] { "Alex Carter", 1982});
            table.Rows.Add(new object[] { "Alex Carter", 1964});
            table.Rows.Add(new object[] { "Allan Scott", 1906});
            table.Rows.Add(new object[] { "Allan Scott", 1940});
            table.Rows.Add(new object[] { "Allen Payne", 1968});
            table.Rows.Add(new object[] { "Allen Payne", 1938});
            table.Rows.Add(new object[] { "Amber Smith", 1971});
            table.Rows.Add(new object[] { "Anne Bancroft", 1931});
            table.Rows.Add(new object[] { "Anthony Wong", 1961});
            table.Rows.Add(new object[] { "Anthony Wong", 1965});
            table.Rows.Add(new object[] { "Bart the Bear", 1977});
            table.Rows.Add(new object[] { "Bart the Bear", 2000});
            table.Rows.Add(new object[] { "Ben Johnson", 1918});
            table.Rows.Add(new object[] { "Bill Bailey", 1964});
            table.Rows.Add(new object[] { "Bill Bailey", 1938});
            table.Rows.Add(new object[] { "Bill Butler", 1931});
            table.Rows.Add(new object[] { "Billy West", 1892});
            table.Rows.Add(new object[] { "Billy West", 1952});
            table.Rows.Add(new object[] { "Bob Marley", 1945});
            table.Rows.Add(new object[] { "Brian Cox", 1946});
            table.Rows.Add(new object[] { "Brian Johnson", 1947});
            table.Rows.Add(new object[] { "Brian Johnson", 1940});
            table.Rows.Add(new object[] { "Brian May", 1947});
            table.Rows.Add(new object[] { "Brian May", 1934});
            table.Rows.Add(new object[] { "Bruce Campbell", 1958});
            table.Rows.Add(new object[] { "Carolyn Jones", 1930});
            table.Rows.Add(new object[] { "Charles Lane", 1905});
            table.Rows.Add(new object[] { "Charles Lane", 1953});
            table.Rows.Add(new object[] { "Charlie Haas", 1952});
            table.Rows.Add(new object[] { "Charlie Haas", 1972});
            table.Rows.Add(new object[] { "Chris Barnes", 1967});
            table.Rows.Add(new object[] { "Chris Barnes", 1965});
            table.Rows.Add(new object[] { "Chris Elliott", 1960});
            table.Rows.Add(new object[] { "Chris Evans", 1981});
            table.Rows.Add(new object[] { "Chris Evans", 1966});
            table.Rows.Add(new object[] { "Chris Gray", 1958});
            table.Rows.Add(new object[] { "Chris Williams", 1967});
            table.Rows.Add(new object[] { "Christopher Lee", 1922});
            table.Rows.Add(new object[] { "Christopher Morris", 1965});
            table.Rows.Add(new object[] { "Christopher Shea", 1958});
            table.Rows.Add(new object[] { "Christopher Shea", 1969});
            table.Rows.Add(new object[] { "Cindy Williams", 1947});
            table.Rows.Add(new object[] { "Clive Anderson", 1952});
            table.Rows.Add(new object[] { "Colin Farrell", 1938});
            table.Rows.Add(new object[] { "Colin Farrell", 1976});
            table.Rows.Add(new object[] { "Dan Brown", 1964});
            table.Rows.Add(new object[] { "Dan Butler", 1954});
            table.Rows.Add(new object[] { "Danny Murphy", 1977});
            table.Rows.Add(new object[] { "Danny Murphy", 1955});
            table.Rows.Add(new object[] { "Danny Webb", 1958});
            table.Rows.Add(new object[] { "David Bradley", 1942});
            table.Rows.Add(new object[] { "David Bradley", 1953});
            table.Rows.Add(new object[] { "David Brown", 1916});
            table.Rows.Add(new object[] { "David Doyle", 1929});
            table.Rows.Add(new object[] { "David Foster", 1949});
            table.Rows.Add(new object[] { "David Foster", 1930});
            table.Rows.Add(new object[] { "David Foster", 1931});
            table.Rows.Add(new object[] { "David Healy", 1929});
            table.Rows.Add(new object[] { "David Jensen", 1947});
            table.Rows.Add(new object[] { "David Jensen", 1952});
            table.Rows.Add(new object[] { "David Kelly", 1929});
            table.Rows.Add(new object[] { "David Lee", 1938});
            table.Rows.Add(new object[] { "David Lee", 1958});
            table.Rows.Add(new object[] { "David Newman", 1954});
            table.Rows.Add(new object[] { "David Newman", 1937});
            table.Rows.Add(new object[] { "David Reynolds", 1981});
            table.Rows.Add(new object[] { "David Robinson", 1930});
            table.Rows.Add(new object[] { "David Whitaker", 1928});
            table.Rows.Add(new object[] { "David Whitaker", 1931});
            table.Rows.Add(new object[] { "Dennis Miller", 1953});
            table.Rows.Add(new object[] { "Dexter Fletcher", 1966});
            table.Rows.Add(new object[] { "Don Johnson", 1949});
            table.Rows.Add(new object[] { "Don Johnson", 1896});
            table.Rows.Add(new object[] { "Don Taylor", 1920});
            table.Rows.Add(new object[] { "Don Taylor", 1947});
            table.Rows.Add(new object[] { "Frances O'Connor", 1967});
            table.Rows.Add(new object[] { "Frances O'Connor", 1914});
            table.Rows.Add(new object[] { "Frank Miller", 1957});
            table.Rows.Add(new object[] { "Frank Mills", 1891});
            table.Rows.Add(new object[] { "Frank Mills", 1929});
            table.Rows.Add(new object[] { "Frank Stallone", 1919});
            table.Rows.Add(new object[] { "Frank Stallone", 1950});
            table.Rows.Add(new object[] { "Fred Holmes", 1904});
            table.Rows.Add(new object[] { "George Cole", 1925});
            table.Rows.Add(new object[] { "George Gray", 1960});
            table.Rows.Add(new object[] { "George Gray", 1967});
            table.Rows.Add(new object[] { "George Lopez", 1961});
            table.Rows.Add(new object[] { "George Michael", 1963});
            table.Rows.Add(new object[] { "George Michael", 1939});
            table.Rows.Add(new object[] { "George Miller", 1945});
            table.Rows.Add(new object[] { "George Miller", 1943});
            table.Rows.Add(new object[] { "George Wallace", 1952});
            table.Rows.Add(new object[] { "George Wallace", 1919});
            table.Rows.Add(new object[] { "Glenn Beck", 1935});
            table.Rows.Add(new object[] { "Glenn Beck", 1964});
            table.Rows.Add(new object[] { "Graham Greene", 1952});
            table.Rows.Add(new object[] { "Graham Greene", 1904});
            table.Rows.Add(new object[] { "Gregory White", 1937});
            table.Rows.Add(new object[] { "Harrison Ford", 1942});
            table.Rows.Add(new object[] { "Harrison Ford", 1884});
            table.Rows.Add(new object[] { "Harry Anderson", 1952});
            table.Rows.Add(new object[] { "Heather Young", 1945});
            table.Rows.Add(new object[] { "Heather Young", 1975});
            table.Rows.Add(new object[] { "Hideo Yamamoto", 1968});
            table.Rows.Add(new object[] { "Hideo Yamamoto", 1960});
            table.Rows.Add(new object[] { "Ian Fleming", 1908});
            table.Rows.Add(new object[] { "Ian Fleming", 1888});
            table.Rows.Add(new object[] { "Ian Richardson", 1934});
            table.Rows.Add(new object[] { "Ian Roberts", 1952});
            table.Rows.Add(new object[] { "Ian Roberts", 1965});
            table.Rows.Add(new object[] { "Ian Wallace", 1944});
            table.Rows.Add(new object[] { "Ian Wallace", 1919});
            table.Rows.Add(new object[] { "Ian Watson", 1943});
            table.Rows.Add(new object[] { "Itou Miki", 1962});
            table.Rows.Add(new object[] { "Itou Miki", 1971});
            table.Rows.Add(new object[] { "Jack Daly", 1995});
            table.Rows.Add(new object[] { "Jack Daly", 1914});
            table.Rows.Add(new object[] { "James Acheson", 1946});
            table.Rows.Add(new object[] { "James Brown", 1920});
            table.Rows.Add(new object[] { "James Brown", 1933});
            table.Rows.Add(new object[] { "James Burke", 1936});
            table.Rows.Add(new object[] { "James Burke", 1886});
            table.Rows.Add(new object[] { "James Cromwell", 1940});
            table.Rows.Add(new object[] { "James Fox", 1939});
            table.Rows.Add(new object[] { "James Fox", 1976});
            table.Rows.Add(new object[] { "James Greene", 1931});
            table.Rows.Add(new object[] { "James Greene", 1926});
            table.Rows.Add(new object[] { "James King", 1925});
            table.Rows.Add(new object[] { "James King", 1979});
            table.Rows.Add(new object[] { "James Stewart", 1908});
            table.Rows.Add(new object[] { "James Wong", 1959});
            table.Rows.Add(new object[] { "James Wong", 1940});
            table.Rows.Add(new object[] { "Jamie Bell", 1986});
            table.Rows.Add(new object[] { "Jane Adams", 1921});
            table.Rows.Add(new object[] { "Jane Adams", 1965});
            table.Rows.Add(new object[] { "Jane Carr", 1909});
            table.Rows.Add(new object[] { "Jane Carr", 1950});
            table.Rows.Add(new object[] { "Jason Lee", 1970});
            table.Rows.Add(new object[] { "Jason Lee", 1968});
            table.Rows.Add(new object[] { "Jason White", 1973});
            table.Rows.Add(new object[] { "Jerry Douglas", 1932});
            table.Rows.Add(new object[] { "Jerry Douglas", 1956});
            table.Rows.Add(new object[] { "Jesse James", 1969});
            table.Rows.Add(new object[] { "Jesse James", 1989});
            table.Rows.Add(new object[] { "Jessica Collins", 1983});
            table.Rows.Add(new object[] { "Jessica Collins", 1971});
            table.Rows.Add(new object[] { "Jessica James", 1929});
            table.Rows.Add(new object[] { "Jim Davis", 1945});
            table.Rows.Add(new object[] { "Jim Davis", 1909});
            table.Rows.Add(new object[] { "Jim Norton", 1938});
            table.Rows.Add(new object[] { "Jim Norton", 1968});
            table.Rows.Add(new object[] { "Jim Ward", 1959});
            table.Rows.Add(new object[] { "Joe Foster", 1976});
            table.Rows.Add(new object[] { "Joe Montana", 1956});
            table.Rows.Add(new object[] { "Joe Roberts", 1871});
            table.Rows.Add(new object[] { "Joe Roberts", 1984});
            table.Rows.Add(new object[] { "John Abbott", 1905});
            table.Rows.Add(new object[] { "John Abbott", 1945});
            table.Rows.Add(new object[] { "John Alexander", 1897});
            table.Rows.Add(new object[] { "John Alexander", 1864});
            table.Rows.Add(new object[] { "John Anderson", 1922});
            table.Rows.Add(new object[] { "John Barry", 1933});
            table.Rows.Add(new object[] { "John Barry", 1935});
            table.Rows.Add(new object[] { "John Bright", 1908});
            table.Rows.Add(new object[] { "John Carpenter", 1948});
            table.Rows.Add(new object[] { "John Davidson", 1886});
            table.Rows.Add(new object[] { "John Davidson", 1941});
            table.Rows.Add(new object[] { "John Goodman", 1952});
            table.Rows.Add(new object[] { "John Harmon", 1905});
            table.Rows.Add(new object[] { "John Hughes", 1950});
            table.Rows.Add(new object[] { "John Hughes", 1976});
            table.Rows.Add(new object[] { "John Hughes", 1882});
            table.Rows.Add(new object[] { "John Hughes", 1934});
            table.Rows.Add(new object[] { "John King", 1965});
            table.Rows.Add(new object[] { "John Lloyd", 1951});
            table.Rows.Add(new object[] { "John McCarthy", 1975});
            table.Rows.Add(new object[] { "John Mitchell", 1946});
            table.Rows.Add(new object[] { "John Mitchell", 1917});
            table.Rows.Add(new object[] { "John Moore", 1966});
            table.Rows.Add(new object[] { "John Moore", 1970});
            table.Rows.Add(new object[] { "John Morris", 1926});
            table.Rows.Add(new object[] { "John Morris", 1984});
            table.Rows.Add(new object[] { "John Robinson", 1908});
            table.Rows.Add(new object[] { "John Robinson", 1985});
            table.Rows.Add(new object[] { "John Scott", 1930});
            table.Rows.Add(new object[] { "John Scott", 1944});
            table.Rows.Add(new object[] { "John Scott", 1927});
            table.Rows.Add(new object[] { "John Strong", 1924});
            table.Rows.Add(new object[] { "John Strong", 1969});
            table.Rows.Add(new object[] { "John Thomas", 1947});
            table.Rows.Add(new object[] { "John Walker", 1952});
            table.Rows.Add(new object[] { "John Walker", 1956});
            table.Rows.Add(new object[] { "John Waters", 1946});
            table.Rows.Add(new object[] { "John Waters", 1948});
            table.Rows.Add(new object[] { "John Williams", 1903});
            table.Rows.Add(new object[] { "John Williams", 1932});
            table.Rows.Add(new object[] { "Jonathan Adams", 1967});
            table.Rows.Add(new object[] { "Jonathan Adams", 1931});
            table.Rows.Add(new object[] { "Joshua Miller", 1974});
            table.Rows.Add(new object[] { "Joshua Miller", 1992});
            table.Rows.Add(new object[] { "Karl Johnson", 1924});
            table.Rows.Add(new object[] { "Karl Johnson", 1948});
            table.Rows.Add(new object[] { "Kathryn Adams", 1920});
            table.Rows.Add(new object[] { "Katie Stuart", 1985});
            table.Rows.Add(new object[] { "Katie Stuart", 1984});
            table.Rows.Add(new object[] { "Keith Duffy", 1974});
            table.Rows.Add(new object[] { "Keith Duffy", 1966});
            table.Rows.Add(new object[] { "Keith Richards", 1915});
            table.Rows.Add(new object[] { "Keith Richards", 1943});
            table.Rows.Add(new object[] { "Ken Anderson", 1909});
            table.Rows.Add(new object[] { "Ken Anderson", 1917});
            table.Rows.Add(new object[] { "Ken Clark", 1927});
            table.Rows.Add(new object[] { "Ken Clark", 1964});
            table.Rows.Add(new object[] { "Ken Parker", 1909});
            table.Rows.Add(new object[] { "Ken Ralston", 1954});
            table.Rows.Add(new object[] { "Ken Ralston", 1979});
            table.Rows.Add(new object[] { "Kenneth MacDonald", 1901});
            table.Rows.Add(new object[] { "Kenneth MacDonald", 1950});
            table.Rows.Add(new object[] { "Kenny Baker", 1912});
            table.Rows.Add(new object[] { "Kenny Baker", 1934});
            table.Rows.Add(new object[] { "Kent Smith", 1907});
            table.Rows.Add(new object[] { "Kevin Burns", 1955});
            table.Rows.Add(new object[] { "Kevin Corrigan", 1969});
            table.Rows.Add(new object[] { "Kevin James", 1965});
            table.Rows.Add(new object[] { "Kevin Smith", 1953});
            table.Rows.Add(new object[] { "Kevin Smith", 1963});
            table.Rows.Add(new object[] { "Kevin Smith", 1970});
            table.Rows.Add(new object[] { "Kevin Williams", 1965});
            table.Rows.Add(new object[] { "Lamont Johnson", 1922});
            table.Rows.Add(new object[] { "Lamont Johnson", 1955});
            table.Rows.Add(new object[] { "Larry David", 1947});
            table.Rows.Add(new object[] { "Liz Smith", 1921});
            table.Rows.Add(new object[] { "Liz Smith", 1923});
            table.Rows.Add(new object[] { "Luke Perry", 1997});
            table.Rows.Add(new object[] { "Luke Perry", 1965});
            table.Rows.Add(new object[] { "Mark Gordon", 1956});
            table.Rows.Add(new object[] { "Mark Gordon", 1926});
            table.Rows.Add(new object[] { "Mark Jones", 1939});
            table.Rows.Add(new object[] { "Mark Smith", 1969});
            table.Rows.Add(new object[] { "Mark Smith", 1963});
            table.Rows.Add(new object[] { "Mary Shelley", 1797});
            table.Rows.Add(new object[] { "Michael Blake", 1945});
            table.Rows.Add(new object[] { "Michael Blake", 1972});
            table.Rows.Add(new object[] { "Michael Brandon", 1945});
            table.Rows.Add(new object[] { "Michael Chapman", 1935});
            table.Rows.Add(new object[] { "Michael Chapman", 1937});
            table.Rows.Add(new object[] { "Michael Dolan", 1965});
            table.Rows.Add(new object[] { "Michael Dolan", 1884});
            table.Rows.Add(new object[] { "Michael Jackson", 1958});
            table.Rows.Add(new object[] { "Michael Jackson", 1934});
            table.Rows.Add(new object[] { "Michael Kranz", 1983});
            table.Rows.Add(new object[] { "Michael Kranz", 1956});
            table.Rows.Add(new object[] { "Michael McDonald", 1952});
            table.Rows.Add(new object[] { "Michael McDonald", 1964});
            table.Rows.Add(new object[] { "Michael McManus", 1962});
            table.Rows.Add(new object[] { "Michael Moore", 1954});
            table.Rows.Add(new object[] { "Michael Moore", 1925});
            table.Rows.Add(new object[] { "Michael Simpson", 1964});
            table.Rows.Add(new object[] { "Michael White", 1936});
            table.Rows.Add(new object[] { "Michael White", 1962});
            table.Rows.Add(new object[] { "Michael Williams", 1935});
            table.Rows.Add(new object[] { "Michael Williams", 1962});
            table.Rows.Add(new object[] { "Michael Williams", 1957});
            table.Rows.Add(new object[] { "Mike Henry", 1936});
            table.Rows.Add(new object[] { "Mike Henry", 1965});
            table.Rows.Add(new object[] { "Mike Mills", 1958});
            table.Rows.Add(new object[] { "Mike Mills", 1966});
            table.Rows.Add(new object[] { "Mike White", 1970});
            table.Rows.Add(new object[] { "Mike White", 1961});
            table.Rows.Add(new object[] { "Morgan Freeman", 1937});
            table.Rows.Add(new object[] { "Musician Mark Owen", 1972});
            table.Rows.Add(new object[] { "Nancy Wilson", 1937});
            table.Rows.Add(new object[] { "Nancy Wilson", 1954});
            table.Rows.Add(new object[] { "Pamela Anderson", 1967});
            table.Rows.Add(new object[] { "Paul Bradley", 1955});
            table.Rows.Add(new object[] { "Paul Guilfoyle", 1902});
            table.Rows.Add(new object[] { "Paul Guilfoyle", 1949});
            table.Rows.Add(new object[] { "Paul Rudd", 1969});
            table.Rows.Add(new object[] { "Paul Rudd", 1940});
            table.Rows.Add(new object[] { "Paul Simon", 1941});
            table.Rows.Add(new object[] { "Paul Smith", 1929});
            table.Rows.Add(new object[] { "Paul Smith", 1906});
            table.Rows.Add(new object[] { "Paul Stewart", 1908});
            table.Rows.Add(new object[] { "Paul Stewart", 1954});
            table.Rows.Add(new object[] { "Paul Stewart", 1963});
            table.Rows.Add(new object[] { "Paul Thomas", 1980});
            table.Rows.Add(new object[] { "Paul Thomas", 1947});
            table.Rows.Add(new object[] { "Peter Boyle", 1946});
            table.Rows.Add(new object[] { "Peter Boyle", 1935});
            table.Rows.Add(new object[] { "Peter Davies", 1923});
            table.Rows.Add(new object[] { "Peter Graves", 1926});
            table.Rows.Add(new object[] { "Peter Graves", 1911});
            table.Rows.Add(new object[] { "Peter Jackson", 1961});
            table.Rows.Add(new object[] { "Peter King", 1955});
            table.Rows.Add(new object[] { "Peter Lindgren", 1915});
            table.Rows.Add(new object[] { "Peter Lindgren", 1973});
            table.Rows.Add(new object[] { "Peter Lord", 1953});
            table.Rows.Add(new object[] { "Peter Shaw", 1918});
            table.Rows.Add(new object[] { "Peter Shaw", 1966});
            table.Rows.Add(new object[] { "Peter Williams", 1957});
            table.Rows.Add(new object[] { "Peter Williams", 1915});
            table.Rows.Add(new object[] { "Rachel Roberts", 1927});
            table.Rows.Add(new object[] { "Rachel Roberts", 1978});
            table.Rows.Add(new object[] { "Ralph Brown", 1957});
            table.Rows.Add(new object[] { "Randolph Scott", 1898});
            table.Rows.Add(new object[] { "Rhys Williams", 1897});
            table.Rows.Add(new object[] { "Rhys Williams", 1983});
            table.Rows.Add(new object[] { "Rhys Williams", 1962});
            table.Rows.Add(new object[] { "Richard Burton", 1925});
            table.Rows.Add(new object[] { "Richard Burton", 1958});
            table.Rows.Add(new object[] { "Richard Davies", 1915});
            table.Rows.Add(new object[] { "Richard Davies", 1926});
            table.Rows.Add(new object[] { "Richard Frank", 1953});
            table.Rows.Add(new object[] { "Richard Harris", 1930});
            table.Rows.Add(new object[] { "Richard Harris", 1934});
            table.Rows.Add(new object[] { "Richard Keith", 1982});
            table.Rows.Add(new object[] { "Richard Keith", 1950});
            table.Rows.Add(new object[] { "Richard O'Brien", 1942});
            table.Rows.Add(new object[] { "Richard O'Brien", 1917});
            table.Rows.Add(new object[] { "Richard Taylor", 1965});
            table.Rows.Add(new object[] { "Richard Williams", 1933});
            table.Rows.Add(new object[] { "Richard Williams", 1946});
            table.Rows.Add(new object[] { "Richard Wilson", 1936});
            table.Rows.Add(new object[] { "Richard Wilson", 1984});
            table.Rows.Add(new object[] { "Richard Wilson", 1915});
            table.Rows.Add(new object[] { "Robert Harris", 1900});
            table.Rows.Add(new object[] { "Robert Harris", 1930});
            table.Rows.Add(new object[] { "Robert Harris", 1957});
            table.Rows.Add(new object[] { "Robert Harvey", 1971});
            table.Rows.Add(new object[] { "Robert Harvey", 1948});
            table.Rows.Add(new object[] { "Robert Keith", 1898});
            table.Rows.Add(new object[] { "Robert Lewis", 1909});
            table.Rows.Add(new object[] { "Robert May", 1905});
            table.Rows.Add(new object[] { "Robert Powell", 1944});
            table.Rows.Add(new object[] { "Robert Taylor", 1911});
            table.Rows.Add(new object[] { "Robert Walker", 1940});
            table.Rows.Add(new object[] { "Robert Walker", 1918});
            table.Rows.Add(new object[] { "Robin Williams", 1951});
            table.Rows.Add(new object[] { "Robin Williams", 1947});
            table.Rows.Add(new object[] { "Ron Frazier", 1939});
            table.Rows.Add(new object[] { "Ron Taylor", 1952});
            table.Rows.Add(new object[] { "Ron Taylor", 1947});
            table.Rows.Add(new object[] { "Ron Wood", 1947});
            table.Rows.Add(new object[] { "Sarah Wright", 1983});
            table.Rows.Add(new object[] { "Scott Reeves", 1966});
            table.Rows.Add(new object[] { "Scott Reeves", 1986});
            table.Rows.Add(new object[] { "Shauna MacDonald", 1970});
            table.Rows.Add(new object[] { "Shauna Macdonald", 1981});
            table.Rows.Add(new object[] { "Simon Baker", 1969});
            table.Rows.Add(new object[] { "Simon Baker", 1986});
            table.Rows.Add(new object[] { "Simon Day", 1962});
            table.Rows.Add(new object[] { "Simon Day", 1967});
            table.Rows.Add(new object[] { "Stan Jones", 1914});
            table.Rows.Add(new object[] { "Stan Jones", 1926});
            table.Rows.Add(new object[] { "Steve Harris", 1965});
            table.Rows.Add(new object[] { "Steve Harris", 1956});
            table.Rows.Add(new object[] { "Steven Williams", 1949});
            table.Rows.Add(new object[] { "Stuart Walker", 1888});
            table.Rows.Add(new object[] { "Stuart Walker", 1932});
            table.Rows.Add(new object[] { "Stuart Wilson", 1946});
            table.Rows.Add(new object[] { "Stuart Wilson", 1966});
            table.Rows.Add(new object[] { "Thomas Chong", 1938});
            table.Rows.Add(new object[] { "Tom Baker", 1934});
            table.Rows.Add(new object[] { "Tom Baker", 1940});
            table.Rows.Add(new object[] { "Tom Green", 1971});
            table.Rows.Add(new object[] { "Tom Priestley", 1932});
            table.Rows.Add(new object[] { "Tommy Flanagan", 1965});
            table.Rows.Add(new object[] { "Tommy Flanagan", 1930});
            table.Rows.Add(new object[] { "Tony Gardner", 1964});
            table.Rows.Add(new object[] { "Tony Gardner", 1965});
            table.Rows.Add(new object[] { "Tony Martin", 1964});
            table.Rows.Add(new object[] { "Tony Martin", 1912});
            table.Rows.Add(new object[] { "Tracy Reed", 1942});
            table.Rows.Add(new object[] { "Tracy Reed", 1949});
            table.Rows.Add(new object[] { "Victor Wong", 1927});
            table.Rows.Add(new object[] { "Victor Wong", 1906});
            table.Rows.Add(new object[] { "Walter Flanagan", 1967});
            table.Rows.Add(new object[] { "Walter Flanagan", 1928});
            table.Rows.Add(new object[] { "Walter Newman", 1916});
            table.Rows.Add(new object[] { "Will Smith", 1968});
            table.Rows.Add(new object[] { "Will Smith", 1971});

            // The rows are returned in the order added; GetData applies the name sort on its view.
            return table;
        }

        // Save the default/changed dataset to the config file.
        public void SaveAcceptableBirthyears(DataTable table)
        {
            // The settings value is fully replaced by this collection, so rows deleted from the
            // table vanish from the saved list as well.
            StringCollection rows = new StringCollection();

            // Each row becomes "Name~Year", the exact shape GetData splits on; the year's ToString
            // form is what gets stored, so 1950 saves as "1950".
            for (int index = 0; index < table.Rows.Count; index++)
            {
                // Contains scans the whole collection for each row, so the work grows with the
                // square of the row count. It keeps one string per name and year pair, so a reload
                // does not hit the primary key twice.
                if (!rows.Contains(table.Rows[index]["Name"] + "~" + table.Rows[index]["Birth Year"]))
                {
                    rows.Add(table.Rows[index]["Name"] + "~" + table.Rows[index]["Birth Year"]);
                }
            }

            // Assigning a new collection rather than editing the old one makes sure the settings
            // object records the change.
            Settings.Default.AcceptedBirthyears = rows;
            // Writes the settings to the user configuration store; without this call the new list
            // would be lost when the program exits.
            Settings.Default.Save();
        }

        /// <summary>
        /// Downloads the text at the URL held in settings and turns each matched "&lt;br&gt;Name
        /// (Year...)" fragment into a row. On any error it shows a message box and returns whatever
        /// rows were gathered, which is an empty keyed table if the download itself failed. The
        /// returned schema matches GetDefaultValues, so GetData can merge the result with the
        /// caller's table.
        /// </summary>
        public DataTable GetValuesFromSite()
        {
            // The URI from which to read the accepted birth year data
            Uri uri = new Uri(Settings.Default.AcceptedBirthyearsUrl);

            // Built before the try so that the caller always gets a usable table with columns and
            // key, even after a failure.
            DataTable table = new DataTable();

            table.Columns.Add("Name");
            table.Columns.Add("Birth Year", typeof(int));

            // Same two-column key as the other builders; duplicate pairs found on the page are
            // rejected by it and skipped below.
            table.PrimaryKey = new DataColumn[]
            {
                table.Columns["Name"],
                table.Columns["Birth Year"]
            };

            // Any failure from the download, regex or row handling lands in the catch below, so
            // this method reports errors to the user instead of throwing them. The Uri above is
            // built outside this block, so a malformed URL setting throws straight to the caller.
            try
            {
                // The using block disposes the client once the page is read, whether or not the
                // download succeeds.
                using (WebClient client = new WebClient())
                {
                    // Sends the request through the system default proxy with the current user's
                    // credentials, so a proxy that demands login can be passed without asking the
                    // user.
                    IWebProxy proxy = WebRequest.DefaultWebProxy;
                    // Setting credentials on the default proxy object changes it for other
                    // requests in the process that use the default proxy too.
                    proxy.Credentials = CredentialCache.DefaultCredentials;
                    client.Proxy = proxy;

                    // Download all web text
                    string response = client.DownloadString(uri);

                    // create a regular expression to search for the data
                    System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex(@"\<br\>([\w\s']*) \((\d{4})(?:\s*-\s*[^)]*)*\)", System.Text.RegularExpressions.RegexOptions.Multiline);

                    // 1 = name, 2 = birthyear
                    System.Text.RegularExpressions.MatchCollection matches = re.Matches(response);

                    // Rows are added in page order; a page with no matches leaves the table empty
                    // without raising an error.
                    foreach (System.Text.RegularExpressions.Match m in matches)
                    {
                        // Catching per match lets one repeated pair be dropped while the rest of
                        // the page still loads.
                        try
                        {
                            // Group 2 is always exactly four digits, so the conversion to int
                            // cannot overflow. Group 1 is not trimmed, so any whitespace the
                            // pattern took after the tag stays in the stored name.
                            table.Rows.Add(new object[] { m.Groups[1].ToString(), Convert.ToInt32(m.Groups[2].ToString()) });
                        }
                        catch (ConstraintException) { }
                    }
                }
            }
            catch (Exception ex)
            {
                // The message names the URI and the exception text; after it is dismissed,
                // execution continues and returns the partial or empty table.
                MessageBox.Show("Error reading Accepted Birth Years from " + uri + "\n\n" + ex.Message, "Error reading data", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Callers cannot tell a failed download from a page with no matches except by the
            // message box having been shown.
            return table;
        }
    }
}
