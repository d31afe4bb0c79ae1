/*
 * Collects a bug report or feature request and hands it to the app's mail helper. On load,
 * read-only labels are filled from the executable's version info and from
 * Cryptography.Get_UserData, and Bug is preselected. Clicking the attachment box stores a chosen
 * file path. Submit requires a non-blank description, builds a plain-text body from the labels and
 * text, and passes it with the optional path to Utilities.Send_Mail. attachmentPath and
 * attachmentIncluded are set by Attach_Work, read by Send_Email and reset by Clear_Form.
 */
using log4net;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;

namespace SongViewer
{
    public partial class ReportIssueForm : Form
    {

        private static readonly ILog LogThis = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType!);

        /// <summary>
        /// Used only to colour the title bar; the value passed is a COLORREF, so red sits in the
        /// low byte and blue in the high byte.
        /// </summary>
        [DllImport("dwmapi.dll", PreserveSig = true)]
        public static extern int DwmSetWindowAttribute(IntPtr hwnd, int attr, ref int attrValue, int attrSize);

        private bool attachmentIncluded;
        private string attachmentPath = "";

        /// <summary>
        /// KeyPreview lets the form see key events before the focused control; sizing is applied
        /// here and again in OnShown.
        /// </summary>
        public ReportIssueForm(Form owner)
        {
            InitializeComponent();
            KeyPreview = true;
            Owner = owner;
            ChildFormSizing.SizeChildForm(this, ChildFormSizing.ChildFormType.ReportIssue);
        }

        /// <summary>
        /// Re-applies sizing once the form is visible and logs the result; Scale is DPI divided by
        /// 96, so 144 DPI logs 1.50.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            ChildFormSizing.SizeChildForm(this, ChildFormSizing.ChildFormType.ReportIssue);
            LogThis.Debug($"FORM AFTER SIZING: {GetType().Name}, " +
                $"ClientSize={ClientSize.Width}x{ClientSize.Height}, " +
                $"DPI={CurrentAutoScaleDimensions.Width}, Scale={CurrentAutoScaleDimensions.Width / 96.0:F2}");
        }


        private void ReportIssueForm_Load(object sender, EventArgs e)
        {
            // The caption colour attribute is set only when running on Windows 11.
            if (Utilities.Check_Windows11())
            {
                int captionColor = 0xB4_82_46; //SteelBlue COLOR
                DwmSetWindowAttribute(Handle, (int)DWMWINDOWATTRIBUTE.DWMWA_CAPTION_COLOR, ref captionColor, Marshal.SizeOf(captionColor));
            }
            Get_ProductVersion();
            Load_userData();
            rbBug.Checked = true;
            tbDescription.Focus();
            LogThis.Debug($"FORM: {GetType().Name}, " +
    $"ClientSize={ClientSize.Width}x{ClientSize.Height}, " +
    $"DPI={CurrentAutoScaleDimensions.Width}, Scale={CurrentAutoScaleDimensions.Width / 96.0:F2}");
        }

        /// <summary>
        /// The Build label shows FileVersion, while ProductVersion is only written to the log.
        /// </summary>
        private void Get_ProductVersion()
        {
            //Get the releaseNumber from the assembly info for the Execute file.
            FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(Application.ExecutablePath);
            string productName = fvi.ProductName;
            string releaseVersion = fvi.ProductVersion;
            LogThis.Info("Product Name: " + productName);
            LogThis.Info("Product Version: " + releaseVersion);
            lblProductName.Text = productName;
            lblBuildNo.Text = fvi.FileVersion;
        }

        private void Load_userData()
        {
            // Index 2 is the displayed name and index 0 the email, so the list must hold at least
            // three entries or indexing throws.
            List<string> LoginDetails = Cryptography.Get_UserData();
            lblFullName.Text = LoginDetails[2];
            // The email is hidden as N/A for the two non-account names.
            if (lblFullName.Text != "Anonymous" && lblFullName.Text != "Trial User")
            {
                lblEmailAddress.Text = LoginDetails[0];
            }
            else
            {
                lblEmailAddress.Text = "N/A";
            }
        }

        private void button_MouseHover(object sender, EventArgs e)
        {
            ((PictureBox)sender).BorderStyle = BorderStyle.Fixed3D;
        }

        private void button_MouseLeave(object sender, EventArgs e)
        {
            ((PictureBox)sender).BorderStyle = BorderStyle.None;
        }

        /// <summary>
        /// The previous selection is cleared first, so cancelling the dialog leaves no attachment;
        /// the local dialog hides the designer's openAttachment field and is disposed on return.
        /// </summary>
        private void Attach_Work()
        {
            attachmentPath = "";
            tbAttachment.Text = string.Empty;
            using OpenFileDialog openAttachment = new();
            openAttachment.Title = "Select an attachment";
            if (openAttachment.ShowDialog(this) == DialogResult.OK)
            {
                attachmentPath = openAttachment.FileName;
                tbAttachment.Text = Path.GetFileName(openAttachment.FileName);
                toolTips.SetToolTip(tbAttachment, tbAttachment.Text);
                attachmentIncluded = true;
                tbAttachment.Update();
            }
            // Empty path here means the dialog was cancelled.
            if (attachmentPath == "")
            {
                attachmentIncluded = false;
            }
        }

        private void Cancel_Work()
        {
            Clear_Form();
            tbDescription.Focus();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Cancel_Work();
        }

        private void Submit_Work()
        {
            // Both buttons stay disabled while the mail is sent, blocking a second submit.
            btnSubmit.Enabled = false;
            btnCancel.Enabled = false;
            // Whitespace-only text counts as blank and the report is not sent.
            if (string.IsNullOrWhiteSpace(tbDescription.Text))
            {
                Display_Msg("Fill in Description before submitting.", "Red");
                tbDescription.Focus();
                //Restore the buttons
                btnSubmit.Enabled = true;
                btnCancel.Enabled = true;
                return;
            }
            Display_Msg("");
            Send_Email();
            // Clearing before the success message keeps the status text, since Clear_Form does not
            // touch it.
            Clear_Form();
            tbDescription.Focus();
            Display_Msg("Report was submitted to Support successfully.");
            //Restore the buttons
            btnSubmit.Enabled = true;
            btnCancel.Enabled = true;
        }

        private void Send_Email()
        {
            string mailType;
            // The radio choice decides the mail type passed to Send_Mail.
            if (rbBug.Checked)
            { mailType = "Bug Report"; }
            else
            { mailType = "Feature Request"; }

            string bodyMsg = "Customer Email: " + lblEmailAddress.Text + "\n";
            bodyMsg += "Customer Name: " + lblFullName.Text + "\n\n";
            bodyMsg += "Product: " + lblProductName.Text + "\n";
            bodyMsg += "Build: " + lblBuildNo.Text + "\n\n";
            bodyMsg += tbDescription.Text;
            if (attachmentIncluded)
            {
                // The full path is sent, not the file name shown in the box.
                Utilities.Send_Mail(mailType, false, bodyMsg, attachmentPath);
            }
            else
            {
                Utilities.Send_Mail(mailType, false, bodyMsg, null);
            }
        }

        private void btnSubmit_Click(object sender, EventArgs e)
        {
            Submit_Work();
        }

        private void tbAttachment_Click(object sender, EventArgs e)
        {
            Attach_Work();
            // Focus moves to Submit so the attachment box is not clicked again by accident.
            btnSubmit.Focus();
        }

        private void Display_Msg(string msg, string? colour = null)
        {
            // Only the exact string "Red" gives a red background; null or any other value leaves
            // it transparent.
            if (colour == "Red")
            { lblStatus.BackColor = Color.Red; }
            else
            { lblStatus.BackColor = Color.Transparent; }
            lblStatus.ForeColor = Color.White;
            lblStatus.Text = msg;
        }

        /// <summary>
        /// Resets text and attachment state but leaves the Bug/Feature choice and the status bar as
        /// they are.
        /// </summary>
        private void Clear_Form()
        {
            tbDescription.Text = string.Empty;
            tbAttachment.Text = string.Empty;
            attachmentPath = "";
            attachmentIncluded = false;
        }
    }
}
