// Stand-in for the host program's profile editor: a plain OK/Cancel dialog in which only the title
// can be changed.
using System.Drawing;
using System.Windows.Forms;

namespace HostStandIn
{
    public class EditForm : Form
    {
        private readonly TextBox _title = new TextBox();

        public EditForm(string title)
        {
            Text = "Edit Profile";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new Size(360, 90);

            Label label = new Label { Text = "Title:", Location = new Point(10, 14), AutoSize = true };
            _title.Text = title;
            _title.SetBounds(60, 10, 290, 22);
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            ok.SetBounds(194, 52, 75, 25);
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            cancel.SetBounds(275, 52, 75, 25);
            Controls.AddRange(new Control[] { label, _title, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public string EditedTitle
        {
            get { return _title.Text; }
        }

        /// <summary>Shows the dialog; on OK the profile's title is changed and true returned.</summary>
        public static bool Edit(DvdInfo dvd)
        {
            using (EditForm form = new EditForm(dvd.GetTitle()))
            {
                if (form.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }
                dvd.SetTitle(form.EditedTitle);
                return true;
            }
        }
    }
}
