/*
 * Builds a KML 2.2 document for a flight: a kml root with one Document element that holds the
 * name, view, line styles, an extrusion placemark and folders of path and task placemarks. The
 * constructor creates only the root, Document, name and visibility. genkmlBaseDocument must run
 * next, because it creates the styles, the extrusion placemark and the section folder that
 * addCoordinates and appFlightPath write into. appTaskFolder creates its Tasks folder on first
 * use. Elements are appended in call order, so the order of calls sets the order of Document's
 * children.
 */
using System;
using System.Xml;
using System.Text;
using System.Collections;
namespace UtilLib{
    /// <summary>
    /// Abstraktion des KML Formats
    /// </summary>
    public class KMLDocument
    {
        private XmlDocument doc;
        private XmlElement documentXmlNode;
        /// <summary>
        /// Created by genkmlBaseDocument; appFlightPath adds its placemarks here.
        /// </summary>
        private XmlNode folderAbschnitt = null;
        /// <summary>
        /// Created lazily by the first appTaskFolder call.
        /// </summary>
        private XmlNode folderTasks = null;
        /// <summary>
        /// The extrusion placemark from genkmlBaseDocument, whose coordinates element
        /// addCoordinates fills.
        /// </summary>
        private XmlNode extrusionXmlNode;
        private Hashtable tsFolders = new Hashtable();
        /// <summary>
        /// Default roadStyle line colour, in KML's aabbggrr hex order; genkmlBaseDocument replaces
        /// it when given a non-null colour.
        /// </summary>
        private String linecolor = "7fcf0064";
        private String extrcolor = "5fffffff";
        
        private String uri = "http://earth.google.com/kml/2.2";
        private String docname = "";

        /// <summary>
        /// Erzeuge ein neues KMLDocument
        /// </summary>
        public KMLDocument(String name)
        {
            this.docname = name;
            doc = new XmlDocument();
            XmlElement kml = doc.CreateElement("kml",this.uri);
            doc.AppendChild(kml);
            documentXmlNode = doc.CreateElement("Document", this.uri);
            kml.AppendChild(documentXmlNode);
            XMLHelper.appendNode(doc, this.documentXmlNode, "name", name);
            // visibility 0 on the Document makes its content start hidden in the viewer.
            XMLHelper.appendNode(doc, this.documentXmlNode, "visibility", "0");
            
        }

        /// <summary>
        /// Innitialvisalisation der Sicht
        /// </summary>
        public void writeLookAt(String lat, String lon, int distance)
        {
            if (this.doc == null || this.documentXmlNode == null) return;
            // The range is 1.2 times the given distance, truncated. Example: 10000 gives 12000,
            // and 999 gives 1198.
            distance = (int)(distance * 1.2);
            XmlNode look = XMLHelper.appendNode(this.doc, this.documentXmlNode, "LookAt", null);
            XMLHelper.appendNode(this.doc, look, "longitude", lon);
            XMLHelper.appendNode(this.doc, look, "latitude", lat);
            XMLHelper.appendNode(this.doc, look, "altitude", "0");
            XMLHelper.appendNode(this.doc, look, "range", distance+"");
            // With a fixed tilt of 60 and a heading of 0, the initial view looks north at an
            // angle.
            XMLHelper.appendNode(this.doc, look, "tilt", "60");
            XMLHelper.appendNode(this.doc, look, "heading", "0");
        }

        /// <summary>
        /// Anfuegen eines Style Knotens
        /// </summary>
        private XmlNode appStyleXmlNode(String id, String color, String width){
           // Each style is a Style element with an id attribute, which placemarks reference
           // through styleUrl "#id".
           XmlNode roadStyle = XMLHelper.appendNode(this.doc, this.documentXmlNode, "Style", null, "id", id);
           XmlNode roadLineStyle = XMLHelper.appendNode(this.doc, roadStyle, "LineStyle",null);
           XMLHelper.appendNode(this.doc, roadLineStyle, "color", color);
           XMLHelper.appendNode(this.doc, roadLineStyle, "width", width);
           return roadStyle;
        }

        /// <summary>
        /// Anfuegen eines Placemark Knotens
        /// </summary>
        public XmlNode appPlacemarkXmlNode(XmlNode node, String name, String desc, String styleUrl){
            XmlNode placemark = XMLHelper.appendNode(this.doc, node, "Placemark", null);
            XMLHelper.appendNode(this.doc, placemark, "name", name);
            XmlNode description = XMLHelper.appendNode(this.doc, placemark, "description", null);
            // The description goes into a CDATA section, so markup in desc is kept as raw text
            // instead of being escaped.
            description.AppendChild(this.doc.CreateCDataSection(desc));
            if(styleUrl != null) XMLHelper.appendNode(this.doc, placemark, "styleUrl", styleUrl);
            return placemark;
        }

        /// <summary>
        /// Anfuegen eines Descption Knotens
        /// </summary>
        public void appDescription(XmlNode node, String desc)
        {
            XmlNode description = XMLHelper.appendNode(this.doc, node, "description", null);
            description.AppendChild(this.doc.CreateCDataSection(desc));
        }

        /// <summary>
        /// Anfuegen der Koordinaten
        /// </summary>
        public void addCoordinates(String name, StringBuilder coordinaten){
            // Only the name "Extrusion" has an effect; any other name is ignored. The text is
            // added after the element's existing content, so repeated calls concatenate.
            if (name.Equals("Extrusion"))
            {
                XmlNode lStrCords = XMLHelper.getFirstNodeByName(this.extrusionXmlNode, "coordinates");
                lStrCords.AppendChild(this.doc.CreateTextNode(coordinaten.ToString()));
            }
        }

        /// <summary>
        /// Anfuegen des Flugabschnitt
        /// </summary>
        public void appFlightPath(String name, String desc, StringBuilder coordinaten){
            // Writes into folderAbschnitt, so genkmlBaseDocument must already have run; every path
            // uses #roadStyle.
            XmlNode lPlacemarkXmlNode = appPlacemarkXmlNode(this.folderAbschnitt, name, desc, "#roadStyle");
            XmlNode lXmlRoad = XMLHelper.appendNode(this.doc, lPlacemarkXmlNode, "MultiGeometry", null);
            XmlNode lXmlLS = XMLHelper.appendNode(this.doc, lXmlRoad, "LineString", null);
            // Absolute altitude mode makes the track follow the coordinates' altitudes rather than
            // the ground.
            XMLHelper.appendNode(this.doc, lXmlLS, "altitudeMode","absolute");  
            XmlNode lStrCords = XMLHelper.appendNode(this.doc, lXmlLS, "coordinates", " ");
            lStrCords.AppendChild(this.doc.CreateTextNode(coordinaten.ToString()));
        }

        /// <summary>
        /// Anfuegen von Taskdetails
        /// </summary>
        public void appTaskFolder(String name, String desc, StringBuilder coordinaten)
        {
            // The first call creates the Tasks folder, named after the document; later calls reuse
            // it.
            if (this.folderTasks == null)
            {
                this.folderTasks = XMLHelper.appendNode(this.doc, this.documentXmlNode, "Folder", null, "id", "Tasks");
                XMLHelper.appendNode(this.doc, this.folderTasks, "name", "Tasks_" + this.docname);
            }
            XmlNode lPlacemarkXmlNode = this.appPlacemarkXmlNode(this.folderTasks, name, desc, "#taskStyle");
            XmlNode lXmlLS = XMLHelper.appendNode(this.doc, lPlacemarkXmlNode, "LineString", null);
            // tessellate 1 lets the task line follow the terrain.
            XMLHelper.appendNode(this.doc, lXmlLS, "tessellate", "1");
            XmlNode lStrCords = XMLHelper.appendNode(this.doc, lXmlLS, "coordinates", " ");
            lStrCords.AppendChild(this.doc.CreateTextNode(coordinaten.ToString()));
        }

        /// <summary>
        /// Erzeuge das Basisdokument
        /// </summary>
        public void genkmlBaseDocument(String lcolor)
        {
            // A null argument keeps the default road colour.
            if (lcolor != null) linecolor = lcolor;

            
            this.appStyleXmlNode("roadStyle", linecolor, "5");
                  
            this.appStyleXmlNode("taskStyle", "ff0000ff", "3");

            // The polyline style carries both a line style and a PolyStyle in extrcolor, and the
            // extrusion placemark below uses it.
            XmlNode polyStyle = this.appStyleXmlNode("polyline", "00ff0000", "1");
            XmlNode extrPolyStyle = XMLHelper.appendNode(this.doc, polyStyle, "PolyStyle",null);
            XMLHelper.appendNode(this.doc, extrPolyStyle, "color", extrcolor);
            
            this.extrusionXmlNode = this.appPlacemarkXmlNode(this.documentXmlNode, "Extrusion_" + this.docname, "Extrusion Anzeige", "#polyline");
            XmlNode lXmlLS = XMLHelper.appendNode(this.doc, this.extrusionXmlNode, "LineString", null);
            // extrude 1 draws walls from the line down to the ground, with the line itself at the
            // coordinates' absolute altitudes.
            XMLHelper.appendNode(this.doc, lXmlLS, "extrude", "1"); 
            XMLHelper.appendNode(this.doc, lXmlLS, "altitudeMode","absolute");        
            // Holds only a space for now; addCoordinates appends the points later.
            XMLHelper.appendNode(this.doc, lXmlLS, "coordinates", " ");
 
            // The section folder is created after the extrusion placemark, so it follows it among
            // Document's children.
            this.folderAbschnitt = XMLHelper.appendNode(this.doc, this.documentXmlNode, "Folder", null, "id", "abschnitte");
            XMLHelper.appendNode(this.doc, this.folderAbschnitt, "name", "F_"+this.docname);
        }
        
        /// <summary>
        /// Ermittel des Documents
        /// </summary>
        public XmlDocument getDoc(){
            return this.doc;
        }

        /// <summary>
        /// Ermittelt den aktuellen KML Knoten
        /// </summary>
        public XmlNode getDocumentXmlNode()
        {
            return this.documentXmlNode;
        }
        
        
    }
}
