/*
 * Turns an IGC track into a KML document: the flight path is written in six parts plus one
 * combined extrusion path, a LookAt is centred on the track's average position, and an optional
 * closed FAI triangle with leg lengths goes into a task folder. process must run before
 * getFAIDescription, which returns the triangle text that writeFAI leaves behind. Altitudes come
 * from the ellipsoid values when the track has them and otherwise from pressure altitude, plus an
 * offset.
 */
using System;
using System.Xml;
using System.Collections;
using System.Text;
using System.Globalization;
using UtilLib;


namespace IGCGeFlight
{ 
    /***
     * Generate a kml document of a igc track log
     */ 
    internal class KMLFlight
    {
        /// <summary>
        /// Five decimal places, and invariant culture at every use, so coordinates always use a dot
        /// separator whatever the locale.
        /// </summary>
        private static readonly String decimalFormat = "0.00000";
        
        private KMLDocument kmldoc;
        private double offset;
        private String uniqueName = "";
        private bool computeFaiTriangle = true;
        private String faiDescription = "";
        /// <summary>
        /// Cleared by process when the track has no ellipsoid altitude; it is never set back to
        /// true, so the fallback also applies to later calls on this instance.
        /// </summary>
        private bool useElipsAlt = true;


        public KMLFlight(String name)
        {
            uniqueName = name;
        }
        
        /// <summary>
        /// The offset is added to every path altitude.
        /// </summary>
        public XmlDocument process(IGCReader igc,bool computeFaiTriangle,int offset)
        {    
            this.computeFaiTriangle = computeFaiTriangle;
            this.offset = offset;
            
            if (igc.elipsAltAvailable == false)
            {
                useElipsAlt = false;
                Console.Out.WriteLine("KMLFlight process: we must use pressure Alt for KML !!");
            }
            
            return generateKMLDoc(igc);
        }

        private XmlDocument generateKMLDoc(IGCReader igc)
        {
            kmldoc = new KMLDocument(uniqueName);
            kmldoc.genkmlBaseDocument(null);
            writeFlightPath(igc.coordinates);
            
            
            PathOptimizer optimizer = new PathOptimizer(igc.coordinates, computeFaiTriangle);
            ArrayList arr = optimizer.processFAI();                    
            // The LookAt reads the optimizer's maxDistance after processFAI has run.
            kmldoc.writeLookAt(igc.averageLatitude.ToString(decimalFormat, CultureInfo.InvariantCulture), igc.averageLongitude.ToString(decimalFormat, CultureInfo.InvariantCulture), optimizer.maxDistance);
                         
            
            // The FAI folder is written only when requested and when the optimizer produced a
            // result.
            if ((computeFaiTriangle == true) && (arr != null))
            {
                writeFAI("FAI-OLC", arr);
            }
            

            return kmldoc.getDoc();
        }

        private void writeFAI(String folderName,ArrayList cood)
        {
            // The first three entries are the triangle corners; their varPath values are leg
            // lengths in metres, shown divided by 1000 as km.
            int dist1 = ((FixInfo)cood[0]).varPath;
            int dist2 = ((FixInfo)cood[1]).varPath;
            int dist3 = ((FixInfo)cood[2]).varPath;
            int varPath = dist1 + dist2 + dist3;
            
            
            // Example: legs of 12000, 15000 and 13000 give 40000, shown as "FAI-OLC triangle 40
            // km"; a zero total writes nothing and leaves the description empty.
            if (varPath > 0)
            {
                faiDescription = "FAI-OLC triangle " + varPath / 1000.0 + " km";
                faiDescription += "<br> 1.leg : " + dist1 / 1000.0 + " km";
                faiDescription += "<br> 2.leg : " + dist2 / 1000.0 + " km";
                faiDescription += "<br> 3.leg : " + dist3 / 1000.0 + " km";

                StringBuilder cood_buf = new StringBuilder();
                for (int i = 0; i < cood.Count; i++)
                {
                    FixInfo ni = (FixInfo)cood[i];
                    cood_buf.Append("   " + ni.lon.ToString(decimalFormat, CultureInfo.InvariantCulture) + "," + ni.lat.ToString(decimalFormat, CultureInfo.InvariantCulture) + ",0    ");
                }
                FixInfo firstFi = (FixInfo)cood[0];
                // The first corner is appended again to close the ring, at altitude 0 like the
                // others.
                cood_buf.Append("   " + firstFi.lon.ToString(decimalFormat, CultureInfo.InvariantCulture) + "," + firstFi.lat.ToString(decimalFormat, CultureInfo.InvariantCulture) + ",0    ");
                kmldoc.appTaskFolder(folderName, faiDescription, cood_buf);
            }
        }
        
        /// <summary>
        /// Splits the path into 6 parts of cood_size/6 fixes. The limit j &lt;= (i+1)*schrittweite
        /// makes adjacent parts share their boundary fix, so no gap appears. The last part runs to
        /// the last fix: with 100 fixes the step is 16 and it holds fixes 80..99.
        /// </summary>
        private void writeFlightPath(ArrayList coordinates){
            int max_parts = 6;
            int cood_size = coordinates.Count;
            // With fewer than six fixes the step is 0: parts 0 to 4 each hold only fix 0 and the
            // last part holds every fix.
            int schrittweite = cood_size / max_parts; 
            
            StringBuilder point_buf = new StringBuilder();
            
            //stupid google earth only draw 200 Placemark ranges
            //so we split the flight path !!
            for(int i=0;i<max_parts;i++){
                String flightPartName = "Flight Part " + i;
                StringBuilder part_buf = new StringBuilder();
                
                part_buf.Append("\r\n");
                for (int j = i * schrittweite; (j <= (i + 1) * schrittweite || i == max_parts - 1) && j < cood_size; j++) {
                    FixInfo fi = (FixInfo)coordinates[j];
                    part_buf.Append("   " + fi.lon.ToString(decimalFormat,CultureInfo.InvariantCulture) + "," + fi.lat.ToString(decimalFormat,CultureInfo.InvariantCulture));
                    double alt = fi.elipsAlt;
                    if (!useElipsAlt)
                    {
                        alt = fi.pressAlt;
                    }
                    alt = alt+ offset;
                    
                    part_buf.Append("," + alt.ToString(decimalFormat,CultureInfo.InvariantCulture));
                    part_buf.Append("   ");
                }
                // The extrusion buffer collects every part, so boundary fixes shared by two parts
                // appear in it twice.
                point_buf.Append(part_buf);

                kmldoc.appFlightPath(flightPartName, "this", part_buf);
            }
            
            //add Extrusion
            kmldoc.addCoordinates("Extrusion",point_buf);
        }

        /**
         * Get FAI Description Long Text
         */
        public String getFAIDescription() {
            // Turns the HTML-style description into plain text: "<br>" becomes a line break and
            // the "&auml;" entity becomes "ä".
            return faiDescription.Replace("<br>","\r\n").Replace("&auml;","ä");
        }
    }
}
