/*
 * Sizes four dialog kinds from a fixed table, shrinks them to fit the screen and places them over
 * their owner.
 */
using System.Collections.Generic;

namespace SongViewer
{
    public static class ChildFormSizing
    {
        public enum ChildFormType
        {
            RegisterForm,
            SettingsForm,
            MaintainPlaylists,
            ReportIssue
        }

        private static readonly Dictionary<ChildFormType, Size> ClientSizes = new Dictionary<ChildFormType, Size>
        {
            { ChildFormType.RegisterForm, new Size(900, 620) },
            { ChildFormType.SettingsForm, new Size(480, 260) },
            { ChildFormType.MaintainPlaylists, new Size(760, 500) },
            { ChildFormType.ReportIssue, new Size(600, 400) }
        };

        // Sizes the dialog for its type, within the screen, and centres it on its owner.
        public static void SizeChildForm(Form form, ChildFormType type)
        {
            Rectangle screen = Screen.FromControl(form.Owner ?? form).WorkingArea;
            // Each side is clamped separately: a RegisterForm on an 800x600 working area gets
            // 800x600, while a SettingsForm keeps 480x260.
            form.ClientSize = new Size(Math.Min(ClientSizes[type].Width, screen.Width), Math.Min(ClientSizes[type].Height, screen.Height));
            Rectangle owner = form.Owner?.Bounds ?? screen;
            form.StartPosition = FormStartPosition.Manual;
            // Centres the outer size, borders included, on the owner or, if there is none, on the
            // working area: an owner at (100, 50) sized 1000x800 and a form 916 wide give a left
            // edge of 142.
            form.Location = new Point(owner.Left + (owner.Width - form.Width) / 2, owner.Top + (owner.Height - form.Height) / 2);
        }
    }
}
