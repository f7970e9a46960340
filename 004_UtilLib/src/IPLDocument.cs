/*
 * Wraps an XmlDocument holding an annotated flight: a root AnnotatedFlight element with a Docname
 * child, followed by Header, Annotations and Ressources sections. One constructor builds this
 * empty skeleton in the document's namespace. The other adopts an already loaded document and
 * finds the same sections by name. Most add and get methods then work through the cached section
 * nodes. Annotations are written as one Item per call and read back either as string arrays or as
 * IPLInfo objects. The header's repeated Categorie and Location entries are read back as
 * semicolon-joined strings.
 */
using System;
using System.Xml;
using System.Collections;

namespace UtilLib
{
    /// <summary>
    /// Abstraktion des IPL Formats
    /// </summary>
    public class IPLDocument
    {
        /// <summary>
        /// Backing document; getDocument hands out this same instance, so changes made through
        /// either side are seen by the other.
        /// </summary>
        private XmlDocument doc;
        private XmlElement annotatedFlightNode;
        private XmlNode headerNode;
        private XmlNode annotationsNode;
        private XmlNode ressourcesNode;
        /// <summary>
        /// Namespace URI given to the root and section elements that the name constructor creates.
        /// </summary>
        private String uri = "http://flights.example/ipl/1.0";
        /// <summary>
        /// Comes from the constructor argument or from the Docname element of a loaded document;
        /// getDocName returns it unchanged.
        /// </summary>
        private String docname = "";

        /// <summary>
        /// Erzeuge ein neues IPLDocument
        /// </summary>
        public IPLDocument(String name)
        {
            this.docname = name;
            this.doc = new XmlDocument();
            // The root must be the document element, because the loading constructor takes
            // DocumentElement as AnnotatedFlight.
            this.annotatedFlightNode = this.doc.CreateElement("AnnotatedFlight", this.uri);
            this.doc.AppendChild(this.annotatedFlightNode);
            // Docname is appended before the three sections, so it is the root's first child.
            XMLHelper.appendNode(this.doc, this.annotatedFlightNode, "Docname", name);
            this.headerNode = this.doc.CreateElement("Header", this.uri);
            this.annotatedFlightNode.AppendChild(this.headerNode);
            this.annotationsNode = this.doc.CreateElement("Annotations", this.uri);
            this.annotatedFlightNode.AppendChild(this.annotationsNode);
            this.ressourcesNode = this.doc.CreateElement("Ressources", this.uri);
            this.annotatedFlightNode.AppendChild(this.ressourcesNode);
        }
        
        /// <summary>
        /// Ermittle dem internen XmlDocument
        /// </summary>
        public XmlDocument getDocument(){
            return this.doc;
        }

        /// <summary>
        /// Öffnen eines vorhandenen IPLDocument
        /// </summary>
        public IPLDocument(XmlDocument doc)
        {
            // Nothing is created here. Header, Annotations and Ressources must already exist under
            // the root for the add and get methods to find them.
            this.doc = doc;
            this.annotatedFlightNode = doc.DocumentElement;
            this.headerNode = XMLHelper.getFirstNodeByName(this.annotatedFlightNode, "Header");
            this.annotationsNode = XMLHelper.getFirstNodeByName(this.annotatedFlightNode, "Annotations");
            this.ressourcesNode = XMLHelper.getFirstNodeByName(this.annotatedFlightNode, "Ressources");
            this.docname = XMLHelper.getFirstNodeText(this.annotatedFlightNode, "Docname");
        }

        /// <summary>
        /// ein IPLInfo Objekt an das IPLdocument ankleben
        /// </summary>
        public void addAnnotation(IPLInfo ipl){
            // Passes every IPLInfo field except the three DateTime values, so the dates are not
            // stored in the document.
            this.addAnnotation(ipl.timeStart, ipl.timeEnd, ipl.comment, ipl.anchor, ipl.type, ipl.uri, ipl.sourcePath);
        }
        
        /// <summary>
        /// Anfuegen einer kommentars
        /// </summary>
        public void addAnnotation(String timestart, String timeend, String comment, String anchor, String type, String uri, String sourcePath)
        {
            // Each call adds a new Item under Annotations, in call order. TimeStart and Comment
            // are always written; the other five only when not null. Example: an IPLInfo left at
            // its defaults passes empty strings, not null, so all seven children are written and
            // Type is "Text".
            XmlNode item = XMLHelper.appendNode(this.doc, this.annotationsNode, "Item", null);
            XMLHelper.appendNode(this.doc, item, "TimeStart", timestart);
            if (timeend != null) XMLHelper.appendNode(this.doc, item, "TimeEnd", timeend);
            XMLHelper.appendNode(this.doc, item, "Comment", comment);
            if (anchor != null) XMLHelper.appendNode(this.doc, item, "Anchor", anchor);
            if (type != null) XMLHelper.appendNode(this.doc, item, "Type", type);
            if (uri != null) XMLHelper.appendNode(this.doc, item, "Uri", uri);
            if (sourcePath != null) XMLHelper.appendNode(this.doc, item, "SourcePath", sourcePath);
        }

        /// <summary>
        /// Anfuegen des Header 
        /// </summary>
        public void addHeader(String[] categories, String[] locations, String title, String comment, String author, String date)
        {
            // Children are appended, not replaced, so a second call adds a second set of Title,
            // Author, Date and FullComment elements.
            XMLHelper.appendNode(this.doc, this.headerNode, "Title", title);
            XMLHelper.appendNode(this.doc, this.headerNode, "Author", author);
            XMLHelper.appendNode(this.doc, this.headerNode, "Date", date);
            XMLHelper.appendNode(this.doc, this.headerNode, "FullComment", comment);
            // One Categorie element per array entry, in array order. A null array adds none, and
            // getCats joins them back.
            if(categories != null) foreach (String s in categories) XMLHelper.appendNode(this.doc, this.headerNode, "Categorie", s);
            if(locations != null) foreach (String s in locations) XMLHelper.appendNode(this.doc, this.headerNode, "Location", s);
        }

        /// <summary>
        /// Anfuegen einer Ressource
        /// </summary>
        public void addRessource(String type, String url, String source){
            // Each resource becomes its own Ressource element with Type, Url and Source children;
            // getIgcAttribute later finds a resource by its Type text.
            XmlNode ressource = XMLHelper.appendNode(this.doc, this.ressourcesNode, "Ressource", null);
            XMLHelper.appendNode(this.doc, ressource, "Type", type);
            XMLHelper.appendNode(this.doc, ressource, "Url", url);
            XMLHelper.appendNode(this.doc, ressource, "Source", source);
        }
        
        /// <summary>
        /// Ermittelt den Filenamen des IPL Dokuments
        /// </summary>
        public String getDocName(){
            return this.docname;
        }

        /// <summary>
        /// ermittel des IGC Attribute
        /// </summary>
        public String getIgcAttribute(String att)
        {
            XmlElement igcNode = null;
            // Searches the whole document for elements named Type, not just Ressources, and the
            // first match in document order wins. Annotations come before Ressources in a document
            // built here, so an Item whose Type is IGC would be found first.
            XmlNodeList attNodes = this.doc.GetElementsByTagName("Type");

            foreach (XmlNode node in attNodes)
            {
                if (node.InnerText.Equals("IGC"))
                {
                    // The parent holds the sibling fields. Example: after addRessource("IGC", u,
                    // s), getIgcAttribute("Url") returns u.
                    igcNode = (XmlElement)node.ParentNode;
                    break;
                }
            }
            String value = XMLHelper.getFirstNodeText(igcNode,att);
            // A null result becomes the empty string.
            if( value != null) return value;

            return "";
        }

        /// <summary>
        /// Ermittel der Kategorien
        /// </summary>
        public String getCats(){
            // Walks only the direct children of Header, in order. Example: categories {"A","B"}
            // build "A;B;", which is trimmed to "A;B"; no categories give "".
            String cats = "";
            foreach (XmlNode node in this.headerNode)
            {
                if (node.Name.Equals("Categorie"))
                {
                    cats += node.InnerText + ";";
                }
            }
            // Removes the trailing separator, also after a single empty category.
            if(cats.Length > 0) cats = cats.Substring(0, cats.Length - 1);
            return cats;

        }

        /// <summary>
        /// Ermittel der Orte im Header 
        /// </summary>
        public String getLocs()
        {
            // Location entries are joined with semicolons in header order, the same way as the
            // categories.
            String locs = "";
            foreach (XmlNode node in this.headerNode)
            {
                if (node.Name.Equals("Location"))
                {
                    locs += node.InnerText + ";";
                }
            }
            // Same trimming as getCats.
            if (locs.Length > 0) locs = locs.Substring(0, locs.Length - 1);
            return locs;
        }

        /// <summary>
        /// Ermittle des Volltexts des Kommentars
        /// </summary>
        public String getFullComment()
        {
            // Unlike the other header getters, this reads the node's InnerText directly rather
            // than going through getFirstNodeText.
            return XMLHelper.getFirstNodeByName(this.headerNode, "FullComment").InnerText;
        }

        /// <summary>
        /// Ermittle den Titel des Kommentars
        /// </summary>
        public String getTitle()
        {
            return XMLHelper.getFirstNodeText(this.headerNode,"Title");
        }

        /// <summary>
        /// Ermittel des Authors
        /// </summary>
        public String getAuthor()
        {
            return XMLHelper.getFirstNodeText(this.headerNode,"Author");
        }

        /// <summary>
        /// Ermittel des Datums
        /// </summary>
        public String getDate()
        {
            return XMLHelper.getFirstNodeText(this.headerNode,"Date");
        }

        /// <summary>
        /// Ermittelt alle ANnotationen als Liste von String-Arrays 
        /// </summary>
        public ArrayList getAnnotations(){
            // Only children named Item count; any other child of Annotations is skipped.
            ArrayList liste = new ArrayList();
            XmlNodeList items = this.annotationsNode.ChildNodes;
            foreach (XmlNode item in items)
            {
                if (item.Name.Equals("Item"))
                {
                    // Fixed layout: [0] TimeStart, [1] TimeEnd, [2] Comment, [3] Anchor. An absent
                    // child leaves its slot null, and Type, Uri and SourcePath are not read.
                    String[] annoInfo = new String[4];
                    foreach (XmlNode node in item)
                    {
                        // If an Item held the same field twice, the later value overwrites the
                        // earlier one.
                        if (node.Name.Equals("TimeStart")) annoInfo[0] = node.InnerText;
                        if (node.Name.Equals("TimeEnd")) annoInfo[1] = node.InnerText;
                        if (node.Name.Equals("Comment")) annoInfo[2] = node.InnerText;
                        if (node.Name.Equals("Anchor")) annoInfo[3] = node.InnerText;
                    }
                    liste.Add(annoInfo);
                }
            }
            return liste;
        }

        /// <summary>
        /// Ermittelt alle ANnotationen als Liste von IPLInfo Objekten 
        /// </summary>
        public ArrayList getIPLAnnotations(){
            ArrayList liste = new ArrayList();
            XmlNodeList items = this.annotationsNode.ChildNodes;
            foreach (XmlNode item in items)
            {
                if (item.Name.Equals("Item"))
                {
                    // Fields with no matching child keep IPLInfo's defaults ("" or "Text" for
                    // type). The three DateTime fields are not set by this method.
                    IPLInfo ipinfo = new IPLInfo();
                    foreach (XmlNode node in item)
                    {
                        if (node.Name.Equals("TimeStart")) ipinfo.timeStart = node.InnerText;
                        else if (node.Name.Equals("TimeEnd")) ipinfo.timeEnd = node.InnerText;
                        else if (node.Name.Equals("Comment")) ipinfo.comment = node.InnerText;
                        else if (node.Name.Equals("Anchor")) ipinfo.anchor = node.InnerText;
                        else if (node.Name.Equals("Type")) ipinfo.type = node.InnerText;
                        else if (node.Name.Equals("Uri")) ipinfo.uri = node.InnerText;
                        else if (node.Name.Equals("SourcePath")) ipinfo.sourcePath = node.InnerText;
                    }
                    // Items come out in document order, which for a document built here is the
                    // order of the addAnnotation calls.
                    liste.Add(ipinfo);
                }
            }
            return liste;
        }
        
        
        
    }
}
