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

    public class RadPageViewPage : TabPage
    {
    }

    public class RadDateTimePicker : DateTimePicker
    {
    }
}
