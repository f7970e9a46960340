using System;
using System.Windows.Forms;

namespace AFBuilder {
    static class Program {
        /// <summary>
        /// Start of the Annotated Flight Builder: -IGC file.igc or -ANF file.ipl
        /// </summary>
        [STAThread]
        static void Main(String[] args) {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new AFBForm(args));
        }
    }
}
