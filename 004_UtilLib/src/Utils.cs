/*
 * Groups unrelated helpers: finding a process by its main window handle, a busy-wait, fixed-width
 * string padding, opening a link through the shell, and pulling the KML document out of a KMZ zip
 * archive. Failures in the last two are shown in a message box instead of being thrown.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;


namespace UtilLib
{
	public class Utils
	{
		/// <summary>
		/// Scans every running process and returns the first whose main window handle equals
		/// mainHwnd, or null when none matches.
		/// </summary>
		public static Process GetProcess(int mainHwnd) {
            Process[] pp = Process.GetProcesses();
            foreach (Process p in pp) {
                if ((int)p.MainWindowHandle == mainHwnd) {
                    return p;
                }
            }
            return null;
        }

		/// <summary>
		/// waits
		/// </summary>
		/// <param name="millisec"></param>
		public static void wait(int millisec){
			
			DateTime waitStart = DateTime.Now;
			DateTime waitUntil = DateTime.Now;
			waitUntil = waitUntil.AddMilliseconds(millisec);

			// Spins on the clock instead of sleeping, so the calling thread stays busy for the
			// whole span. A zero or negative millisec returns at once.
			while(waitStart < waitUntil){
				waitStart = DateTime.Now;							
			}

		}
		/// <summary>
		/// cut or add blanks
		/// </summary>
		/// <param name="instr"></param>
		/// <param name="len"></param>
		/// <returns></returns>
		public static string fixLengthString(string instr, int len){
			// Example: ("abcdef", 3) gives "abc", and ("ab", 4) gives "ab" followed by two blanks.
			if(instr.Length > len){
				return instr.Substring(0,len);
			}
			return instr.PadRight(len,' ');
		}
		
		public static void openBrowser(string href) {
            try {
                Process.Start(href);                
            }
            catch (Exception exc) {
                MessageBox.Show("The internet browser could not be opened: \n" + exc.Message);
                return;
            }
        }
		
		public static void decompressKmz(string inf, string outf) {
        	try {
        			Console.Out.WriteLine("Lese Archiv: "+inf);
 	                FileInfo fi = new FileInfo(inf);
	                using (ZipInputStream s = new ZipInputStream(File.OpenRead(fi.FullName))) {
		                ZipEntry theEntry;
		                // Entries are read in archive order. Reading from s after GetNextEntry
		                // yields only the bytes of the current entry.
		                while ((theEntry = s.GetNextEntry()) != null) {
		                    string directoryName = Path.GetDirectoryName(theEntry.Name);
		                    string fileName = Path.GetFileName(theEntry.Name);
		                    string ext = Path.GetExtension(theEntry.Name);
		                    
		                    Console.Out.WriteLine("Pfad: "+directoryName+ " Dateiname: "+fileName);
		                    
		                    // The extension test ignores case, and only the first .kml entry is
		                    // written to outf. The break after the copy leaves the entry loop, so
		                    // later entries are never read.
		                    if(ext.ToLower().Equals(".kml")){
		                    	                     								//extract file to disk
			                         using (FileStream streamWriter = File.Create(outf)) {
			                         
				                         int size = 2048;
				                         byte[] data = new byte[2048];
				                         while (true) {
				                                 size = s.Read(data, 0, data.Length);
				                                 if (size > 0) {
				                                         streamWriter.Write(data, 0, size);
				                                 } else {
				                                         break;
				                                 }
				                         }
				                         Console.Out.WriteLine("Geschrieben: "+outf);
			                                      							break;
			                         }//using
			                         		
		                    	}//if ext
		                    }//while	                    			 
		            }//using
		     }catch(System.Exception e){
		    	MessageBox.Show("File "+inf+"\ncould not be unzipped: \n" + e.Message);
		     }        		
		
		}		
		
		
	}
}
