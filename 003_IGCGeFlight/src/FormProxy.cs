/*
 * Singleton holding values read from Form1 controls in public fields that other code reads and
 * changes; initialize must run before they are meaningful.
 */
using System.Windows.Forms;
using UtilLib;


namespace IGCGeFlight
{
    public class FormProxy
    {

        private static readonly FormProxy instance = new FormProxy();

        private Form1 f1;

        public int tiltValue;
        public int viewValue;
        public bool playArrowRuns;
        public int skipIndex;

        private FormProxy()
        {

        }

        public void initialize(Form1 form1)
        {
            this.f1 = form1;

            // Integer division drops the remainder, so a slider value of 45 gives 4.
            tiltValue = f1.trackBarTilt.Value / 10;
            viewValue = f1.trackBarView.Value / 10;
            playArrowRuns = false;
            skipIndex = f1.comboSkip.SelectedIndex;         
        }

        public static FormProxy Instance
        {
            get
            {
                return instance;
            }
        }
    }
}
