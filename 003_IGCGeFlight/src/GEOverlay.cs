/*
 * Shows, hides and toggles overlays in the earth view through a GoogleEarthApi: skip, info and
 * goto screen overlays plus photo overlays. Behaviour depends on the interface name. With names
 * starting "COM", info and skip images are rendered to PNG and a KML template is loaded. Otherwise
 * info and plugin skip overlays use balloons or recursive toggling. OverlayParms derives each
 * feature name and path from the type and the static counters. showOverlay hides the current
 * feature, bumps the counter and loads a new one. Photo feature names are kept in photos so they
 * can be hidden together.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UtilLib;
using System.Windows.Forms;
using System.Xml;

namespace IGCGeFlight
{
    public partial class GEOverlay {

        /// <summary>
        /// Type codes passed as sotype; OverlayParms leaves every field null for any other value.
        /// </summary>
        public static readonly int SO_TYPE_SKIP = 1;
        public static readonly int SO_TYPE_INFO = 2;
        public static readonly int SO_TYPE_PHOTO = 3;
        public static readonly int SO_TYPE_GOTO = 4;

        /// <summary>
        /// Feature name prefixes joined with a counter, so SO_INFO with infocount 3 gives
        /// "SO_INFO3".
        /// </summary>
        private static readonly string SO_SKIP = "SO_SKIP";
        private static readonly string SO_INFO = "SO_INFO";
        private static readonly string SO_GOTO = "GO TO ";
        private static readonly string SO_PHOTO = "ANFOTO_";

        
        private static readonly string SO_SKIP_PNG = "SO_Skip.png";
        private static readonly string SO_INFO_PNG = "SO_Info.png";
        private static readonly string SO_GOTO_PNG = "SO_Goto.png";

        private static readonly string SO_GOTO_KML = "SO_Goto.kml";
        private static readonly string SO_SKIP_KML = "SO_Skip.kml";
        private static readonly string SO_INFO_KML = "SO_Info.kml";
        private static readonly string SO_PHOTO_KML = "SO_Photo.kml";

        /// <summary>
        /// KML and PNG templates are read from the startup folder; rendered PNGs are written under
        /// the user data path.
        /// </summary>
        private static readonly string PATH_START = Application.StartupPath;
        private static readonly string PATH_USER = Application.UserAppDataPath;
        /// <summary>
        /// Base path for images loaded remotely when the interface is the plugin or for goto
        /// overlays.
        /// </summary>
        private static readonly string PATH_MIVAVIK = "http://www.mivavik.de/plugin/";
        /// <summary>
        /// Must be set before showPhotoOverlay, because it prefixes every photo image path.
        /// </summary>
        public string PATH_PHOTO;

        private GoogleEarthApi gE;
        /// <summary>
        /// Kept between calls, so a plugin info call with null text shows the previous balloon
        /// content again.
        /// </summary>
        private StringBuilder infotext = new StringBuilder();
        /// <summary>
        /// Feature names of loaded photo overlays, without duplicates.
        /// </summary>
        private System.Collections.ArrayList photos = new System.Collections.ArrayList();


        public GEOverlay(GoogleEarthApi gE) {
            this.gE = gE;
            // The counters are static, so constructing another instance restarts numbering for all
            // of them.
            skipcount = 0;
            infocount = 0;
            gotocount = 0;
        }

        public void showOverlay(string titel, string text,int sotype) {
            // The old feature is hidden under the old counter before newOverlay increments it.
            // With infocount 2, SO_INFO2 is hidden and SO_INFO3 is created.
            hideOverlay(sotype);
            newOverlay(sotype);
            OverlayParms overlayParms = new OverlayParms(sotype,gE);

            // Info Balloon for Plugin API
            if (sotype == SO_TYPE_INFO && !gE.getInterfaceName().StartsWith("COM"))
            {
                if (text != null)
                {
                    infotext = new StringBuilder();
                    infotext.Append("<font face=\"Arial,Wide Latin\" size=\"2\"><h3>");
                    infotext.Append(titel);
                    infotext.Append("</h2></br>");
                    // Line breaks become </br> and carriage returns are dropped, so "a\r\nb"
                    // becomes "a</br>b".
                    infotext.Append(text.Replace("\n", "</br>").Replace("\r", ""));
                    infotext.Append("</font>");
                }

                gE.showBalloon(infotext.ToString(),"INFO "+infocount.ToString(),3);
                return;
            }

            // Render image of Info or Skip for COM API
            if ((sotype == SO_TYPE_INFO || sotype == SO_TYPE_SKIP) )
            {

                // Draws the title and text into a copy of the PNG pattern and saves it to pngFile,
                // the image the KML href points to.
                if (gE.getInterfaceName().StartsWith("COM"))
                {
                    ImgTextRender img = new ImgTextRender(overlayParms.pngPattern);
                    img.renderTitel(titel);
                    img.renderPositioned(text, 10, 30);
                    img.close(overlayParms.pngFile);
                }
            }

            if (sotype == SO_TYPE_SKIP && !gE.getInterfaceName().StartsWith("COM"))
            {
                // In plugin mode the skip feature name is fixed, so if toggling the existing
                // feature on succeeds no new KML is loaded.
                if (gE.toggleVisRecursive(overlayParms.featureName, 1))
                {
                    return;
                }
            }

            // The template's first name element receives the feature name and its first href
            // receives the image path.
            XmlDocument xmlDocUser = XMLHelper.fromXmlFile(overlayParms.kmlPattern);
            XmlNode node = XMLHelper.getFirstNodeByName(xmlDocUser.DocumentElement, "name");
             node.InnerText = overlayParms.featureName;
            XmlNode imagehref = XMLHelper.getFirstNodeByName(xmlDocUser.DocumentElement, "href");
             imagehref.InnerText = overlayParms.pngFile;

            if (sotype == SO_TYPE_GOTO) {
                XmlNode coords = XMLHelper.getFirstNodeByName(xmlDocUser.DocumentElement, "coordinates");
                // For goto overlays text carries the coordinate string rather than display text.
                coords.InnerText = text;
            }

            String kmlString = XMLHelper.toXmlString(xmlDocUser);
            gE.loadKml(kmlString);
        }

        /// <summary>
        /// Photo overlays have no counter, so any other type is ignored here.
        /// </summary>
        private void newOverlay(int sotype)
        {
            if (sotype == SO_TYPE_SKIP)
            {
                skipcount++;
                return;
            }
            if (sotype == SO_TYPE_INFO)
            {
                infocount++;
                return;
            }
            if (sotype == SO_TYPE_GOTO)
            {
                gotocount++;
                return;
            }
        }

        public void hideOverlay(int sotype)
        {
            OverlayParms overlayParms = new OverlayParms(sotype, gE);

            if (sotype == SO_TYPE_INFO && !gE.getInterfaceName().StartsWith("COM"))
            {
                gE.showBalloon(null, "ALL", 0);
                return;
            }
            
            // Before the first goto no "GO TO 0" feature exists, so there is nothing to hide.
            if (sotype == SO_TYPE_GOTO && gotocount == 0)
                return;

            gE.toggleVisibility(overlayParms.featureName, (int)GEOverlay.VisFlags.VIS_off);

        }

        public bool toggleOverlay(int sotype) {


            // toggle balloon infos disappear
            if (sotype == SO_TYPE_INFO && !gE.getInterfaceName().StartsWith("COM"))
            {
                // Toggles only the balloon of the current info number.
                gE.showBalloon(null, "INFO " + infocount.ToString(), (int)GEOverlay.VisFlags.VIS_toggle);
                return true;
            }

            if (sotype == SO_TYPE_SKIP && !gE.getInterfaceName().StartsWith("COM"))
            {
                gE.showBalloon(null, "SKIP", (int)GEOverlay.VisFlags.VIS_toggle);
                return true;
            }


            OverlayParms overlayParms = new OverlayParms(sotype, gE);

                   
            // Returns whatever toggleVisRecursive reports for the numbered feature of this type.
            return (gE.toggleVisRecursive(overlayParms.featureName, (int)GEOverlay.VisFlags.VIS_toggle));     
        }

        public bool photoOverlayOpen()
        {

            if (photos.Count > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Hides every tracked photo feature and then forgets all of them.
        /// </summary>
        public void removePhotoOverlays() {
            for (int i = 0; i < photos.Count; i++) {
                gE.toggleVisibility((string)photos[i],(int)GEOverlay.VisFlags.VIS_off);
            }
            photos.Clear();        
        }

        public void showPhotoOverlay(string eventnr,string photoname)
        {
            // Uses the same naming as togglePhotoOverlay, so eventnr "5" and "a.jpg" both address
            // "ANFOTO_5_a.jpg".
            string featureName = SO_PHOTO + eventnr + "_" + photoname;
            string kmlPattern = PATH_START + "\\" + SO_PHOTO_KML;

            string pngFile;

            // COM interfaces get a backslash path, while other interfaces get a forward-slash
            // path.
            if (gE.getInterfaceName().StartsWith("COM"))
            {
                pngFile = PATH_PHOTO + "\\" + photoname;
            }
            else
            {
                pngFile = PATH_PHOTO + "/" + photoname;
            }

            XmlDocument xmlDocUser = XMLHelper.fromXmlFile(kmlPattern);
            XmlNode node = XMLHelper.getFirstNodeByName(xmlDocUser.DocumentElement, "name");
            node.InnerText = featureName;
            XmlNode imagehref = XMLHelper.getFirstNodeByName(xmlDocUser.DocumentElement, "href");
            imagehref.InnerText = pngFile;

            String kmlString = XMLHelper.toXmlString(xmlDocUser);
            gE.loadKml(kmlString);
            // Showing the same photo again loads the KML again but does not add a second list
            // entry.
            if (!photos.Contains(featureName))
            {
                photos.Add(featureName);
            }
        }

        public bool togglePhotoOverlay(string eventnr, string photoname, int toggle)
        {

            string featureName = SO_PHOTO + eventnr + "_" + photoname;

            // toggle is passed by ref, and the checks below use its value after the call.
            bool b = gE.toggleVisibility(featureName, ref toggle);
            if (toggle == (int)GEOverlay.VisFlags.VIS_off)
            {
                photos.Remove(featureName);
            }
            else if (toggle == (int)GEOverlay.VisFlags.VIS_on)
            {
                if (!photos.Contains(featureName))
                {
                    photos.Add(featureName);
                }
                // Turning one photo on hides every other tracked photo, but they stay in the list.
                foreach(String s in photos)
                {
                    if(!s.Equals(featureName))
                    {
                        gE.toggleVisibility(s, (int)GEOverlay.VisFlags.VIS_off);
                    }
                }
               
            }

            return b;
        }

        /// <summary>
        /// Static counters shared by all instances and read by OverlayParms to build numbered
        /// feature names.
        /// </summary>
        public static int skipcount;
        public static int infocount;
        public static int gotocount;

        /// <summary>
        /// Derives the feature name, KML template, PNG template and image file for one overlay type
        /// from the current counters.
        /// </summary>
        private class OverlayParms
        {
            public string featureName;
            public string kmlPattern;
            public string pngPattern;
            public string pngFile;

            public OverlayParms(int sotype, GoogleEarthApi gE)
            {
                if (sotype == GEOverlay.SO_TYPE_SKIP)
                {
                    featureName = SO_SKIP + skipcount;
                    kmlPattern = PATH_START + "\\" + SO_SKIP_KML;
                    pngPattern = PATH_START + "\\" + SO_SKIP_PNG;

                    // Plugin interfaces share one unnumbered skip feature with a remote image;
                    // others get a numbered name and a PNG in the user folder.
                    if (gE.getInterfaceName().StartsWith("PLUGIN"))
                    {
                        featureName = SO_SKIP;
                        pngFile = PATH_MIVAVIK + SO_SKIP_PNG;
                    }
                    else
                    {
                        featureName = SO_SKIP + skipcount;
                        pngFile = PATH_USER + "\\" + SO_SKIP_PNG;
                    }
                }
                else if (sotype == GEOverlay.SO_TYPE_INFO)
                {
                    {
                        featureName = SO_INFO + infocount;
                        kmlPattern = PATH_START + "\\" + SO_INFO_KML;
                        pngPattern = PATH_START + "\\" + SO_INFO_PNG;
                        pngFile = PATH_USER + "\\" + SO_INFO_PNG;
                    }
                }
                else if (sotype == GEOverlay.SO_TYPE_GOTO)
                {
                    {
                        featureName = SO_GOTO + gotocount;
                        kmlPattern = PATH_START + "\\" + SO_GOTO_KML;
                        // Goto overlays are never rendered, so they have no PNG template and use a
                        // remote image.
                        pngPattern = null;
                        pngFile = PATH_MIVAVIK + SO_GOTO_PNG;
                    }
                }
            }

        }
    }
}
