using System.Threading;

namespace ActivationSoftware.Utils
{
    /// <summary>
    /// Runs a page's work off the UI thread. The thread is STA, since the work shows dialogs
    /// (ReturnScreen, whose clipboard button needs STA), and background, so it never keeps the
    /// program open.
    /// </summary>
    public class BackgroundThread
    {
        private readonly Thread thread;

        public BackgroundThread(ThreadStart start)
        {
            thread = new Thread(start);
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
        }

        public void Start()
        {
            thread.Start();
        }
    }
}
