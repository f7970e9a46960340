/*
 * Starts the replay window. If a window titled "IGC Flight Replay" already exists and exactly one
 * argument was given, it forwards that argument with Win32Helper.SendArgs and exits instead.
 * Otherwise it installs a KeyboardMsgFilter, shared with Form1, and runs the form. Any exception
 * is written to the console and reported in a message box.
 */
using System;
using System.Windows.Forms;
using UtilLib;

namespace IGCGeFlight {
    static class Program {
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main(String[] args) {
        	int handle = -1;
        	try {
				handle = Win32Helper.FindWindow(null, "IGC Flight Replay");
				if ((handle != 0) && (args.Length == 1)) {
					Win32Helper.SendArgs((IntPtr) handle, args[0]);
					return;
				}
				Application.EnableVisualStyles();
				Application.SetCompatibleTextRenderingDefault(false);
				KeyboardMsgFilter filter = new KeyboardMsgFilter();
				Application.AddMessageFilter(filter);
				Application.Run(new Form1(filter, args));
        	} catch (Exception e) {
        		Console.Out.WriteLine("Eine nicht behandelte Exception ist aufgetreten:");
        		Console.Out.WriteLine(e.Message);
        		Console.Out.Write(e.StackTrace);
        		Console.Out.Flush();
        		MessageBox.Show("IGC Flight Replay has encountered a problem. \n Contact info@flightreplay.example");
        	}
        }	  	
    }
}
