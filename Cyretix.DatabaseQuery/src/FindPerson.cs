/*
 * A search dialog that matches a case-insensitive regular expression typed by the user against the
 * names in the shared cast and crew dictionaries and lists each match as a tagged string. Enter or
 * the Find button fills the list. The owner-draw handler parses the [first], [middle], [last] and
 * [birthyear] tags back out of each row to paint the name parts in colour. After the dialog
 * closes, the caller reads SelectedPerson, which parses the same tags from the selected row into a
 * plain name, so all three depend on one tag layout.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Drawing;
using Cyretix.DVDProfilerControls;

namespace Cyretix.DatabaseQuery
{
    /// <summary>
    /// Keeps this form hidden from COM.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public class FindPerson : DVDProfilerForm
    {
        /// <summary>
        /// Shared with the caller; the search reads its Cast and Crew dictionaries.
        /// </summary>
        Profiles profiles;
        #region Fields
        /// <summary>
        /// Rebuilds a plain display name from the tagged list entry, ordered by the LastNameFirst
        /// setting. A non-matching selection, such as the no-matches line, gives an empty string.
        /// </summary>
        public string SelectedPerson
        {
            get
            {
                // Check the string against the formatted pattern: [first]%s[middle]%s[last]%s[birthyear]%s - [type]%s
                //   where: [type] = Cast or Crew

                Match match = Regex.Match(lstResults.Text, @"(?:\[first\])(.*)(?:\[middle\])(.*)(?:\[last\])(.*)(?:\[birthyear\])(.*)(?: - .*)");
                if (match.Success)
                {
                    string firstName = String.IsNullOrEmpty(match.Groups[1].ToString()) ? String.Empty : match.Groups[1] + " ";
                    string middleName = String.IsNullOrEmpty(match.Groups[2].ToString()) ? String.Empty : match.Groups[2] + " ";
                    // With last-name-first the surname is followed by ", " so the result reads
                    // "Last, First Middle Year".
                    string lastName = String.IsNullOrEmpty(match.Groups[3].ToString()) ? String.Empty : match.Groups[3] + (Properties.Settings.Default.LastNameFirst ? ", " : " ");
                    string birthyear = String.IsNullOrEmpty(match.Groups[4].ToString()) ? String.Empty : match.Groups[4].ToString();
                    if (Cyretix.DatabaseQuery.Properties.Settings.Default.LastNameFirst)
                        return (lastName + firstName + middleName + birthyear).Trim();
                    else
                        return (firstName + middleName + lastName + birthyear).Trim();
                }
                // With nothing selected, lstResults.Text is empty and the pattern fails, so
                // callers get "" rather than null.
                return "";
            }
        }
        /// <summary>
        /// Owns toolTip1, so Dispose releases it through this container.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Cyretix.DVDProfilerControls.GradientPanel gradientPanel1;
        private Button btnCancel;
        private Button btnOK;
        private TextBox txtSearch;
        private Button btnFind;
        private ListBox lstResults;
        private ToolTip toolTip1;
        #endregion

        #region Constructors
        /// <summary>
        /// The profiles reference is only stored, and the search reads it later. It is never
        /// replaced here.
        /// </summary>
        public FindPerson(Valsafen.DVDProfilerPlugin.IDVDProfilerAPI dvdProfilerAPI, ref Profiles _profiles, System.Drawing.Font font) : base(dvdProfilerAPI)
        {
            // Must run before the gradient panel is touched below, because the panel is created
            // inside it.
            InitializeComponent();

            profiles = _profiles;

            // Interface colour indices 1 and 2 feed the top and bottom of the gradient.
            int colorTop = DVDProfilerAPI.GetInterfaceColor(1);
            // The API gives colours as integers, and the base form's helper turns them into Color
            // values.
            int colorBottom = DVDProfilerAPI.GetInterfaceColor(2);
            gradientPanel1.ColorTop = ConvertToColor(colorTop);
            gradientPanel1.ColorBottom = ConvertToColor(colorBottom);

            // The font is set after the controls exist, so the Font auto-scale mode can rescale
            // their layout.
            this.Font = font;
        }
        #endregion
       
        /// <summary>
        /// Results are keyed by the tagged name and year, so a person in both cast and crew becomes
        /// one row ending " - Cast/Crew", and the list comes out sorted by that key.
        /// </summary>
        private void btnFind_Click(object sender, EventArgs e)
        {
            // Clearing first means an empty search also empties the previous results.
            lstResults.Items.Clear();
            Cursor = Cursors.WaitCursor;
            // Rows are sorted by the whole tagged key, so the tag order inside the key decides the
            // order, not the LastNameFirst setting.
            System.Collections.Generic.SortedList<string, string> sl = new System.Collections.Generic.SortedList<string, string>();
            // Empty search text leaves the list empty.
            if (txtSearch.Text != string.Empty)
            {
                // Building the pattern once here catches an invalid one before the loops' IsMatch
                // calls would throw on it.
                try
                {
                    new Regex(txtSearch.Text);
                }
                catch (ArgumentException)
                {
                    lstResults.Items.Add("No matches found.");
                    // The wait cursor is restored on both exits, here and at the end.
                    Cursor = Cursors.Default;
                    return;
                }
                foreach (System.Collections.Generic.KeyValuePair<string, Person> kvp in profiles.Cast)
                {
                    Person person = kvp.Value;
                    // The search text is used as a regular expression, so characters such as "("
                    // act as pattern syntax; an invalid pattern is reported as no matches.
                    if (Regex.IsMatch(person.Name, txtSearch.Text, RegexOptions.IgnoreCase))
                    {
                        // Two cast entries with the same tagged key would make Add throw.
                        sl.Add(person.NameBirthyearColored, person.NameBirthyearColored + " - Cast");
                    }
                }

                // Cast is scanned first, so a person found in both lists reads "Cast/Crew", never
                // "Crew/Cast".
                foreach (System.Collections.Generic.KeyValuePair<string, Person> kvp in profiles.Crew)
                {
                    Person person = kvp.Value;
                    if (Regex.IsMatch(person.Name, txtSearch.Text, RegexOptions.IgnoreCase))
                    {
                        if (sl.ContainsKey(person.NameBirthyearColored))
                            sl[person.NameBirthyearColored] = sl[person.NameBirthyearColored] + "/Crew";
                        else
                            sl.Add(person.NameBirthyearColored, person.NameBirthyearColored + " - Crew");
                    }
                }

                // This row carries no tags, so the drawing code paints it plain and SelectedPerson
                // returns "" for it.
                if (sl.Count == 0)
                    lstResults.Items.Add("No matches found.");
                else
                    foreach (System.Collections.Generic.KeyValuePair<string, string> kvp in sl)
                        lstResults.Items.Add(kvp.Value);
            }
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Fires on every activation, so returning to the dialog puts the caret back in the search
        /// box.
        /// </summary>
        private void FindPerson_Activated(object sender, EventArgs e)
        {
            txtSearch.Focus();
        }

        /// <summary>
        /// Enter runs the search; Handled stops the default beep on a single-line box.
        /// </summary>
        private void txtSearch_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter arrives as the carriage-return character.
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
                // btnFind_Click ignores its event arguments, so passing null is harmless.
                btnFind_Click(sender, null);
            }
        }

        /// <summary>
        /// Draws each name part in its own colour, placing each part at the summed widths of the
        /// parts before it.
        /// </summary>
        private void lstResults_DrawItem(object sender, DrawItemEventArgs e)
        {
            // The list can ask to draw with index -1, for example when it is empty, and there is
            // no item to read then.
            if (e.Index < 0)
                return;

            e.DrawBackground();

            string item = ((ListBox)sender).Items[e.Index].ToString();
            // The last group runs to the end of the string, so the type suffix is drawn with the
            // year. "[birthyear]1950 - Cast" becomes the black part "1950 - Cast".
            Match m = Regex.Match(item, @"\[first\]\s*(.*)\s*\[middle\]\s*(.*)\s*\[last\]\s*(.*)\s*\[birthyear\]\s*(.*)");
            if (m.Success)
            {
                // Check the string against the formatted pattern: [first]%s[middle]%s[last]%s[birthyear]%s - [type]%s
                //   where: [type] = Cast or Crew

                System.Drawing.Color firstNameColor = Color.FromArgb(0, 0, 144);
                System.Drawing.Color middleNameColor = Color.FromArgb(144, 0, 0);
                System.Drawing.Color lastNameColor = Color.FromArgb(0, 144, 0);
                string firstName;
                string middleName;
                string lastName;
                string birthyear;
                // Example with groups John, (empty), Smith and "1950 - Cast": this branch yields
                // "Smith," then " John" then "", then " 1950 - Cast", which reads "Smith, John
                // 1950 - Cast".
                if (Cyretix.DatabaseQuery.Properties.Settings.Default.LastNameFirst)
                {
                    lastName = m.Groups[3].Length > 0 ? m.Groups[3] + "," : string.Empty;
                    // The separator space is added only if something precedes it, so an entry with
                    // no last name has no leading space.
                    firstName = m.Groups[1].Length > 0 ? (String.IsNullOrEmpty(lastName) ? "" : " ") + m.Groups[1] : string.Empty;
                    middleName = m.Groups[2].Length > 0 ? (String.IsNullOrEmpty(lastName) && String.IsNullOrEmpty(firstName) ? "" : " ") + m.Groups[2] : string.Empty;
                    birthyear = m.Groups[4].Length > 0 ? " " + m.Groups[4] : string.Empty;
                }
                else
                {
                    // The same groups here yield "John", "", " Smith" and " 1950 - Cast". Only a
                    // part with something before it gets a leading space.
                    firstName = m.Groups[1].Length > 0 ? m.Groups[1].ToString() : string.Empty;
                    middleName = m.Groups[2].Length > 0 ? (String.IsNullOrEmpty(firstName) ? "" : " ") + m.Groups[2] : string.Empty;
                    lastName = m.Groups[3].Length > 0 ? (String.IsNullOrEmpty(firstName) && String.IsNullOrEmpty(middleName) ? "" : " ") + m.Groups[3] : string.Empty;
                    birthyear = m.Groups[4].Length > 0 ? " " + m.Groups[4] : string.Empty;
                }
                
                // The widths are summed to place each following part. The birthyear is always
                // drawn last, so it is never measured.
                Size fn = DVDProfilerForm.StringSize(e.Graphics, firstName, e.Font);
                Size mn = DVDProfilerForm.StringSize(e.Graphics, middleName, e.Font);
                Size ln = DVDProfilerForm.StringSize(e.Graphics, lastName, e.Font);
                // Row height follows the first non-empty part measured, which matters with a font
                // set in the constructor.
                lstResults.ItemHeight = fn.Height != 0 ? fn.Height : mn.Height != 0 ? mn.Height : ln.Height;
                if (Cyretix.DatabaseQuery.Properties.Settings.Default.LastNameFirst)
                {
                    // Only the first part is drawn into the item rectangle. The rest are drawn at
                    // points, with no clipping rectangle.
                    TextRenderer.DrawText(e.Graphics, lastName, e.Font, e.Bounds, lastNameColor, TextFormatFlags.NoPrefix | TextFormatFlags.NoPadding);
                    // The x offsets are measured from zero rather than from e.Bounds.X.
                    TextRenderer.DrawText(e.Graphics, firstName, e.Font, new Point(ln.Width, e.Bounds.Y), firstNameColor, TextFormatFlags.NoPrefix | TextFormatFlags.NoPadding);
                    TextRenderer.DrawText(e.Graphics, middleName, e.Font, new Point(ln.Width + fn.Width, e.Bounds.Y), middleNameColor, TextFormatFlags.NoPrefix | TextFormatFlags.NoPadding);
                    TextRenderer.DrawText(e.Graphics, birthyear, e.Font, new Point(ln.Width + fn.Width + mn.Width, e.Bounds.Y), System.Drawing.Color.Black, TextFormatFlags.NoPrefix | TextFormatFlags.NoPadding);
                }
                else
                {
                    TextRenderer.DrawText(e.Graphics, firstName, e.Font, e.Bounds, firstNameColor, TextFormatFlags.NoPrefix | TextFormatFlags.NoPadding);
                    TextRenderer.DrawText(e.Graphics, middleName, e.Font, new Point(fn.Width, e.Bounds.Y), middleNameColor, TextFormatFlags.NoPrefix | TextFormatFlags.NoPadding);
                    TextRenderer.DrawText(e.Graphics, lastName, e.Font, new Point(fn.Width + mn.Width, e.Bounds.Y), lastNameColor, TextFormatFlags.NoPrefix | TextFormatFlags.NoPadding);
                    TextRenderer.DrawText(e.Graphics, birthyear, e.Font, new Point(fn.Width + mn.Width + ln.Width, e.Bounds.Y), System.Drawing.Color.Black, TextFormatFlags.NoPrefix | TextFormatFlags.NoPadding);
                }
            }
            else
                TextRenderer.DrawText(e.Graphics, item, e.Font, e.Bounds, System.Drawing.Color.Black, TextFormatFlags.NoPrefix | TextFormatFlags.NoPadding);

            // Drawn after the text, so the focus outline sits on top of it.
            e.DrawFocusRectangle();
        }

        #region Clean up any resources being used.
        /// <summary>
        /// Disposing the container also disposes the tooltip it owns.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// OK and Cancel close the dialog through their DialogResult values, without click
        /// handlers. The list's OwnerDrawFixed mode makes lstResults_DrawItem paint every row.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gradientPanel1 = new Cyretix.DVDProfilerControls.GradientPanel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.btnFind = new System.Windows.Forms.Button();
            this.lstResults = new System.Windows.Forms.ListBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.gradientPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.gradientPanel1.ColorBottom = System.Drawing.Color.Wheat;
            this.gradientPanel1.ColorTop = System.Drawing.Color.Black;
            this.gradientPanel1.Controls.Add(this.btnCancel);
            this.gradientPanel1.Controls.Add(this.btnOK);
            this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gradientPanel1.Location = new System.Drawing.Point(0, 214);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.Size = new System.Drawing.Size(284, 50);
            this.gradientPanel1.TabIndex = 7;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(197, 15);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(116, 15);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // txtSearch
            // 
            this.txtSearch.Location = new System.Drawing.Point(13, 13);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(178, 20);
            this.txtSearch.TabIndex = 8;
            this.toolTip1.SetToolTip(this.txtSearch, "Person to search for.");
            this.txtSearch.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSearch_KeyPress);
            // 
            // btnFind
            // 
            this.btnFind.Location = new System.Drawing.Point(197, 11);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(75, 23);
            this.btnFind.TabIndex = 9;
            this.btnFind.Text = "Find";
            this.toolTip1.SetToolTip(this.btnFind, "Find");
            this.btnFind.UseVisualStyleBackColor = true;
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // lstResults
            // 
            this.lstResults.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.lstResults.FormattingEnabled = true;
            this.lstResults.Location = new System.Drawing.Point(13, 40);
            this.lstResults.Name = "lstResults";
            this.lstResults.Size = new System.Drawing.Size(259, 160);
            this.lstResults.TabIndex = 10;
            this.toolTip1.SetToolTip(this.lstResults, "Highlight the person you\'re interested in and click OK.");
            this.lstResults.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lstResults_DrawItem);
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 30000;
            this.toolTip1.InitialDelay = 500;
            this.toolTip1.ReshowDelay = 100;
            // 
            // FindPerson
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 264);
            this.Controls.Add(this.lstResults);
            this.Controls.Add(this.btnFind);
            this.Controls.Add(this.txtSearch);
            this.Controls.Add(this.gradientPanel1);
            this.Name = "FindPerson";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Find Person";
            this.Activated += new System.EventHandler(this.FindPerson_Activated);
            this.gradientPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
