/*
 * A dialog that brings the caller's Profiles collection in line with the profile IDs the
 * DVDProfiler API currently reports. Clicking Refresh runs FindNewDVDs once. It builds and adds a
 * Profile for each ID not yet held and removes held profiles whose ID is no longer reported. Each
 * change is logged in the list box, and a summary box appears if anything changed. The foundNew
 * and foundDeleted counters are kept in fields so that Close can return OK when the collection
 * changed and Cancel otherwise.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

using Cyretix.DVDProfilerControls;
using Valsafen.DVDProfilerPlugin;

namespace Cyretix.DatabaseQuery
{
    [ComVisible(false)]
    public class RefreshData : DVDProfilerForm
    {
        #region Controls

        private IContainer components;
        private GradientPanel gradientPanel1;
        private Button btnRefresh;
        private ListBox listBox1;
        private Label label1;
        private Button btnClose;
        private ToolTip toolTip1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RefreshData));
            this.gradientPanel1 = new Cyretix.DVDProfilerControls.GradientPanel();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.gradientPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.gradientPanel1.ColorBottom = System.Drawing.Color.Wheat;
            this.gradientPanel1.ColorTop = System.Drawing.Color.Black;
            this.gradientPanel1.Controls.Add(this.btnClose);
            this.gradientPanel1.Controls.Add(this.btnRefresh);
            this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gradientPanel1.Location = new System.Drawing.Point(0, 225);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.Size = new System.Drawing.Size(292, 50);
            this.gradientPanel1.TabIndex = 3;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(205, 15);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Location = new System.Drawing.Point(124, 15);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(75, 23);
            this.btnRefresh.TabIndex = 1;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // listBox1
            // 
            this.listBox1.FormattingEnabled = true;
            this.listBox1.Location = new System.Drawing.Point(12, 38);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(268, 173);
            this.listBox1.TabIndex = 0;
            this.listBox1.TabStop = false;
            this.toolTip1.SetToolTip(this.listBox1, resources.GetString("listBox1.ToolTip"));
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(123, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Refresh the plug-in data:";
            // 
            // RefreshData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 275);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.listBox1);
            this.Controls.Add(this.gradientPanel1);
            this.Name = "RefreshData";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Refresh Data";
            this.gradientPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region Members

        private Profiles profiles;
        private int foundNew;
        private int foundDeleted;

        #endregion

        #region Constructor / Destructor

        /// <summary>
        /// The form keeps the caller's collection and changes it in place. It then replaces the
        /// designer's gradient colours with interface colours 1 and 2 from the API.
        /// </summary>
        public RefreshData(IDVDProfilerAPI dvdProfilerAPI, ref Profiles _profiles, Font font)
            : base(dvdProfilerAPI)
        {
            this.InitializeComponent();

            this.profiles = _profiles;

            this.Font = font;

            int top = DVDProfilerAPI.GetInterfaceColor(1);
            int bottom = DVDProfilerAPI.GetInterfaceColor(2);
            gradientPanel1.ColorTop = this.ConvertToColor(top);
            gradientPanel1.ColorBottom = this.ConvertToColor(bottom);
        }

        #endregion

        #region Helper Methods

        private void FindNewDVDs()
        {
            DVDProfilerAPI.GetCollectionFilter();
            // These lists and dictionaries start empty for each refresh. The same instances are
            // passed to both the Profile constructor and AddProfile for every added profile.
            List<string> tags = new List<string>();
            List<string> purchasePlaces = new List<string>();
            SortedDictionary<string, Person> cast = new SortedDictionary<string, Person>();
            SortedDictionary<string, Person> crew = new SortedDictionary<string, Person>();
            SortedDictionary<string, Person> users = new SortedDictionary<string, Person>();
            List<string> studios = new List<string>();
            List<string> aspectRatios = new List<string>();
            List<string> mediaTypes = new List<string>();

            this.Cursor = Cursors.WaitCursor;

            // compare what DVDProfiler API says exists to what exists on our current list
            object[] profileIDs = (object[])DVDProfilerAPI.GetAllProfileIDs();
            List<string> ProfileIDsCheck = new List<string>();
            // Each element of the API's array is cast to string; a non-string element throws
            // InvalidCastException.
            foreach (string profileID in profileIDs)
            {
                if (profiles.FindProfile(profileID) == null)
                {
                    // add it
                    IDVDInfo dvdInfo;
                    DVDProfilerAPI.DVDByProfileID(out dvdInfo, profileID, -1, -1);
                    Profile profile = new Profile(DVDProfilerAPI, dvdInfo, 
                        tags, purchasePlaces, 
                        cast, crew, users, studios, aspectRatios, mediaTypes);
                    profile.Parent = this.profiles;
                    this.profiles.AddProfile(profile, 
                        tags, purchasePlaces, 
                        cast, crew, users, studios, aspectRatios, mediaTypes);

                    this.listBox1.Items.Add("Added: " + profile.Title);
                    this.foundNew++;
                }
                // Every reported ID is recorded, whether it was new or already held, so the
                // deletion pass below keeps all of them.
                ProfileIDsCheck.Add(profileID);
            }

            // Walking backwards means removing entry x does not shift the entries still to be
            // visited; the title is logged before removal.
            for (int x = profiles.Count - 1; x >= 0; x--)
            {
                // List.Contains is a linear search, so this pass takes time proportional to held
                // profiles times reported IDs.
                if (!ProfileIDsCheck.Contains(profiles[x].ProfileID))
                {
                    // delete it
                    this.listBox1.Items.Add("Deleted: " + profiles[x].Title);
                    this.profiles.RemoveProfile(profiles[x]);
                    this.foundDeleted++;
                }
            }

            if (foundNew == 0 && foundDeleted == 0)
            {
                this.listBox1.Items.Add("Didn't find any changes.");
            }
            else
            {
                string msg = String.Empty;
                if (foundNew > 0)
                {
                    msg = "Added " + foundNew.ToString() + (foundNew == 1 ? " profile." : " profiles.");
                }
                if (foundDeleted > 0)
                {
                    // Worked case: 2 added and 1 deleted gives "Added 2 profiles." then a new line
                    // and "Deleted 1 profile."
                    if (msg == String.Empty)
                    {
                        msg += "Deleted " + foundDeleted.ToString() + (foundDeleted == 1 ? " profile." : " profiles.");
                    }
                    else
                    {
                        msg += Environment.NewLine + "Deleted " + foundDeleted.ToString() + (foundDeleted == 1 ? " profile." : " profiles.");
                    }
                }
                MessageBox.Show(msg, "New data", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            this.Cursor = Cursors.Default;
        }

        #endregion

        #region Event Handlers

        private void btnSearch_Click(object sender, EventArgs e)
        {
            // Disabling the button limits each dialog to one refresh, so the counters are never
            // added to twice.
            this.btnRefresh.Enabled = false;
            this.FindNewDVDs();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the dialog when it is shown modally; OK tells the caller
            // the collection changed.
            if (this.foundNew == 0 && this.foundDeleted == 0)
            {
                this.DialogResult = DialogResult.Cancel;
            }
            else
            {
                this.DialogResult = DialogResult.OK;
            }
        }
        #endregion
    }
}
