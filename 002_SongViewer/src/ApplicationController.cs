/*
 * Keeps the Windows Forms message loop running until the main form passed in closes.
 */
namespace SongViewer
{
    public class ApplicationController : ApplicationContext
    {
        public ApplicationController(MainForm mainForm) : base(mainForm)
        {
        }

        public void Run(string[] args)
        {
            Application.Run(this);
        }
    }
}
