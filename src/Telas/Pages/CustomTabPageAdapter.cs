using System.Windows.Forms;

namespace ActivationSoftware.Telas.Pages
{
    /// <summary>
    /// TabPage of the main window that shows one CustomTabPage, captioned with its Text.
    /// </summary>
    public class CustomTabPageAdapter : TabPage
    {
        public CustomTabPage CustomTabPage { get; private set; }

        public CustomTabPageAdapter(CustomTabPage customTabPage)
        {
            CustomTabPage = customTabPage;
            Text = customTabPage.Text;
            BackColor = customTabPage.BackColor;
            Controls.Add(customTabPage);
        }
    }

    /// <summary>
    /// A page that acts on the Enter key.
    /// </summary>
    public interface Enterested
    {
        void EnterKeyPressed();
    }
}
