// Stand-in for the Telerik UI for WinForms controls the program uses: a page view is a TabControl,
// its pages are TabPages and the date picker is the standard DateTimePicker.
using System;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public class RadPageView : TabControl
    {
        public event EventHandler SelectedPageChanged;

        public RadPageViewPage SelectedPage
        {
            get { return (RadPageViewPage)SelectedTab; }
            set { SelectedTab = value; }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            SelectedPageChanged?.Invoke(this, e);
        }
    }

    /// <summary>
    /// Raises Paint once each time the page is shown. Its controls cover it, so on Windows it is
    /// not painted again while shown; Mono repaints every control whenever a modal dialog disables
    /// or enables the form, and those repaints raise no Paint here.
    /// </summary>
    public class RadPageViewPage : TabPage
    {
        private bool pintada;

        protected override void OnVisibleChanged(EventArgs e)
        {
            pintada = false;
            base.OnVisibleChanged(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (!pintada)
            {
                pintada = true;
                base.OnPaint(e);
            }
        }
    }

    public class RadDateTimePicker : DateTimePicker
    {
    }
}
