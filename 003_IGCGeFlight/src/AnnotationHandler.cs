/*
 * Turns a flight's IPL annotations into absolute times, and reacts to clicked annotation links by
 * moving the main form's time and showing photo overlays. Each constructor takes the annotations
 * from the IPLDocument and the flight start, then picks a mode. Web mode downloads photos from
 * next to the page URL into the user app data folder; local mode reads them under a given path.
 * init must run before any time lookup, because it writes each annotation's date from its "HH:MM"
 * start. handleEvent parses the link, finds the annotation by anchor and calls form1 and
 * handlePhoto, which uses photoBlocked to drop calls made while one is still running.
 */
namespace IGCGeFlight
{
    using System;
    using System.Collections;
    using System.IO;
    using System.Windows.Forms;
    using UtilLib;

    public class AnnotationHandler
    {
        /// <summary>
        /// Flight start date at midnight; init adds each annotation's hours and minutes to it.
        /// </summary>
        private DateTime startDate;
        /// <summary>
        /// Hour of the flight start, used to decide whether an annotation time falls on the next
        /// day.
        /// </summary>
        private int startHour;
        private IPLDocument ipl;
        private ArrayList iplInfos;
        /// <summary>
        /// Folder where photos are read from or downloaded to.
        /// </summary>
        private string basepath;
        public string iplFile;
        /// <summary>
        /// Base that photo names are appended to: the page URL's directory in web mode, basepath in
        /// local mode.
        /// </summary>
        public string pathUrl;
        public string htmlUrl;
        public bool isWeb = true;

        /// <summary>
        /// Set while handlePhoto runs; a call arriving meanwhile returns at once without doing
        /// anything.
        /// </summary>
        private bool photoBlocked;

        /// <summary>
        /// Web mode. htmlUrl must contain '/', since Substring with a LastIndexOf result of -1
        /// throws; "a/b/page.html" gives pathUrl "a/b". Downloads go to
        /// Application.UserAppDataPath.
        /// </summary>
        public AnnotationHandler(IPLDocument ipl, DateTime date, string htmlUrl)
        {
            this.startHour = date.Hour;
            // Subtracting TimeOfDay keeps only the date, so 14:35 on a given day becomes 00:00 of
            // that day.
            this.startDate = date.Subtract(date.TimeOfDay);
            this.ipl = ipl;
            pathUrl = htmlUrl.Substring(0, htmlUrl.LastIndexOf('/'));
            basepath = Application.UserAppDataPath;
            this.htmlUrl = htmlUrl;
            this.isWeb = true;
            this.iplInfos = ipl.getIPLAnnotations();
        }

        /// <summary>
        /// Local mode: photos are read from path, which also serves as pathUrl, and nothing is
        /// downloaded.
        /// </summary>
        public AnnotationHandler(IPLDocument ipl, DateTime date, string htmlUrl, string path)
        {
            this.startHour = date.Hour;
            this.startDate = date.Subtract(date.TimeOfDay);
            this.ipl = ipl;
            this.basepath = path;
            this.pathUrl = basepath;
            this.htmlUrl = htmlUrl;
            this.isWeb = false;
            this.iplInfos = ipl.getIPLAnnotations();
        }

        /// <summary>
        /// Each timeStart is expected as "hours:minutes"; without a colon tel[1] throws.
        /// </summary>
        public void init()
        {
            foreach (IPLInfo ipl in iplInfos)
            {
                string[] tel = ipl.timeStart.Split(new char[] { ':' });
                double t;
                double m;
                t = Double.Parse(tel[0]);
                m = Double.Parse(tel[1]);
                DateTime ipldate = startDate;
                // Times earlier than the start hour are taken as after midnight, so a flight
                // starting at 22:10 with annotation "01:15" gets the next day at 01:15.
                if (t < startHour)
                {
                    ipldate = ipldate.AddDays(1);
                }
                ipldate = ipldate.AddHours(t);
                ipldate = ipldate.AddMinutes(m);
                ipl.date = ipldate;
            }
        }

        public void handleEvent(string urlstring, Form1 form1)
        {
            // The text after the first '?' is the annotation anchor, and an optional second '?'
            // part selects the action. "x?a12?Photo" gives anchor "a12" and type "Photo"; without
            // that part the type is "Text".
            string[] parts = urlstring.Split(new char[] { '?' });
            if (parts.Length < 2)
            {
                Console.Out.WriteLine("AnnotationHandler::handleEvent:  ungültiger urlstring: " + urlstring);
                return;
            }
            string typ;
            if (parts.Length > 2)
                typ = parts[2];
            else
                typ = "Text";

            string eventstr = parts[1];
            IPLInfo info = this.getInfo(eventstr);
            if (info == null)
            {
                Console.Out.WriteLine("AnnotationHandler::handleEvent:  event not found: " + urlstring);
                return;
            }

            // A "Text" click moves the main form to the annotation time and, for photo
            // annotations, also toggles the photo with mode 1. A "Photo" click only toggles with
            // mode 2, and other types only update lastScrollTime.
            if (typ.Equals("Text"))
            {
                form1.setThreadNoPic();
                form1.changeTime(info.date, "ANNOTATIONS");

                if (info.type.Equals("Photo"))
                {
                    handlePhoto(info.anchor, info.uri, form1, 1);
                }

            }
            else if (typ.Equals("Photo"))
            {
                handlePhoto(info.anchor, info.uri, form1, 2);
            }

            // Reached only when the annotation was found; the early returns above leave
            // lastScrollTime unchanged.
            form1.lastScrollTime = DateTime.Now;
        }

        /// <summary>
        /// Every return path below clears photoBlocked again. When togglePhotoOverlay returns
        /// false, the photo location is chosen by the GE interface name and showPhotoOverlay is
        /// called; at the end setThreadNoPicEnabled gets true only for mode 1.
        /// </summary>
        public void handlePhoto(string anchor, string photoname, Form1 form1, int toggle)
        {
            if (photoBlocked)
            {
                return;
            }

            photoBlocked = true;
            if (form1.overlayMgr == null)
            {
                MessageBox.Show("Overlay Manager is not loaded !");
                System.Console.Out.WriteLine("AnnotationHandler::handlePhoto: Overlaymanager ist null");
                photoBlocked = false;
                return;
            }
            if (!form1.overlayMgr.togglePhotoOverlay(anchor, photoname, toggle))
            {
                // Interfaces whose name starts with "COM" read the photo from basepath,
                // downloading it there first in web mode; any other interface uses pathUrl
                // directly.
                if (form1.geInst.getInterfaceName().StartsWith("COM"))
                {
                    //lokal verfügbare Fotos
                    form1.overlayMgr.PATH_PHOTO = this.basepath;
                    if (isWeb)
                    {
                        // webload
                        string error;
                        string filepath = basepath + "\\" + photoname;
                        string fileurl = pathUrl + "/" + photoname;
                        // The photo name comes from the annotation, so the target path is checked
                        // to stay under basepath before the download writes anything.
                        if (!isInsideFolder(basepath, filepath))
                        {
                            MessageBox.Show("Could not download " + fileurl + "\n" + "Invalid photo name: " + photoname);
                            System.Console.Out.WriteLine("AnnotationHandler::handlePhoto: Ungültiger Fotoname: " + photoname);
                            photoBlocked = false;
                            return;
                        }
                        System.Console.Out.WriteLine("AnnotationHandler::handlePhoto: Try Download : " + fileurl);
                        if (!WEBHelper.download(fileurl, filepath, out error))
                        {
                            MessageBox.Show("Could not download " + fileurl + "\n" + error);
                            System.Console.Out.WriteLine("AnnotationHandler::handlePhoto: Downloadfehler bei:" + fileurl + " " + error);
                            photoBlocked = false;
                            return;
                        }
                    }

                }
                else
                {
                    //webseitenpfad wird verwendet 
                    form1.overlayMgr.PATH_PHOTO = this.pathUrl;
                }
                form1.overlayMgr.showPhotoOverlay(anchor, photoname);
            }
            form1.setThreadNoPicEnabled(toggle == 1);
            photoBlocked = false;
        }

        /// <summary>
        /// Both paths are resolved with Path.GetFullPath, and the folder gets exactly one trailing
        /// separator, so root "C:\p\" rejects "C:\photos\x.jpg" and a name like "..\x.jpg" that
        /// resolves outside is rejected too. The comparison ignores case, an empty folder means the
        /// current directory, and any exception during resolution gives false.
        /// </summary>
        private static bool isInsideFolder(string folder, string filepath)
        {
            try
            {
                string root = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder)
                    .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                string full = Path.GetFullPath(filepath);
                return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the first annotation whose anchor equals eventstr exactly, or null if none does.
        /// </summary>
        private IPLInfo getInfo(string eventstr)
        {
            foreach (IPLInfo info in iplInfos)
            {
                if (info.anchor.Equals(eventstr))
                {
                    return info;
                }
            }
            return null;

        }

        /// <summary>
        /// Returns the last annotation dated at or before searchDate, stopping at the first later
        /// one, so iplInfos must be in ascending date order after init. With dates 10:00, 10:30 and
        /// 11:00, a search for 10:45 gives the 10:30 entry, and anything before 10:00 gives null.
        /// </summary>
        public IPLInfo getInfo(DateTime searchDate)
        {
            IPLInfo lastInfo = null;
            foreach (IPLInfo info in iplInfos)
            {
                if (info.date <= searchDate)
                {
                    lastInfo = info;
                }
                else
                {
                    return lastInfo;
                }
            }
            return lastInfo;
        }

    }
}
