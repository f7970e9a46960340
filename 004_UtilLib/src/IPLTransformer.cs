/*
 * Turns an IPLDocument into an XHTML page held in a new XmlDocument. transformToHtml runs four
 * steps in a fixed order. First it builds the skeleton with head and body, then a two-column table
 * whose tbody is kept in a field. Next comes a header row with date, title, author, full comment
 * and a time-zone select. Last is one row per annotation, with an extra image row for photos and
 * an optional validator row at the end. Each later step appends to nodes that earlier steps
 * stored, so the order cannot change.
 */
using System;
using System.Xml;
using System.IO;
using System.Collections;
using System.Text;
using System.Net;

namespace UtilLib
{
    /// <summary>
    /// Funktionalität zur Transformation eines IPLDocuments in ein XHTML Dokument
    /// </summary>
    public class IPLTransformer
    {

        /// <summary>
        /// genBaseHtml rebuilds this on every transformToHtml call, so each call returns a fresh
        /// document and earlier results are left untouched.
        /// </summary>
        private XmlDocument htmldoc;
        private IPLDocument ipl;
        private XmlElement htmlBody;
        /// <summary>
        /// Set by addAnnoTable; addFullComment and transformAnnotations append their rows here.
        /// </summary>
        private XmlNode tableBody;
        private String htmluri = "http://www.w3.org/1999/xhtml";
        private String htmlAuthor = "Max Mustermann";
        private String icon = "http://flights.example/wimages/logo.ico";
        private String cssFile = "anf.css";
        private String cssFileWeb = "anfweb.css";
        /// <summary>
        /// Overwritten by every transformToHtml call and read only by transformAnnotations.
        /// </summary>
        private bool validator = true;

        /// <summary>
        /// Konstruktor der Transformer Klasse
        /// </summary>
        /// <param name="ipl">IPLDocument</param>
        public IPLTransformer(IPLDocument ipl)
        {
            this.ipl = ipl;
            
        }

        /// <summary>
        /// Erstellt auf Grundlage des IPL-Dokuments ein XHTML dokument
        /// </summary>
        /// <param name="validator">true fuegt die Validatorblock in das Dokument ein</param>
        /// <returns>das aufgebaute System.Xml.Xmldocument</returns>
        public XmlDocument transformToHtml(bool validator){

           // Stored before the steps run, because transformAnnotations reads it from the field
           // rather than from a parameter.
           this.validator = validator;
            // generieren des Grundgeruests des HTML Files
            this.genBaseHtml();
            // fuege Tabelle als Container hinzu
            this.addAnnoTable();
            // Fuege den Gesamtkommentar hinzu
            this.addFullComment();
            // generiere die einzelnen Ankommentare hinzu
            this.transformAnnotations(); 

            return this.htmldoc;
        }
        
        /// <summary>
        /// Fuegt den Header des HTML-File hinzu
        /// </summary>
        private void addFullComment()
        {
            String auth = ipl.getAuthor();
            String date = ipl.getDate();
            String fullComment = ipl.getFullComment();
            String title = ipl.getTitle();

            // Example: date "D", title "T" and author "A" give "<b>D T </b><br/>(von A)<br/>",
            // followed by the encoded full comment.
            String outString = "<b>" + HtmlEnc.toHtml(date + " " + title) + " </b><br/>" + "(von " + HtmlEnc.toHtml(auth) + ")<br/>" + HtmlEnc.toHtml(fullComment);
            
            XmlElement tr = this.htmldoc.CreateElement("tr", htmluri);
            tr.SetAttribute("class", "annoheader");
            XmlElement td2 = this.htmldoc.CreateElement("td", htmluri);
            td2.SetAttribute("colspan", "2");
            XmlElement div = this.htmldoc.CreateElement("div", htmluri);
            div.SetAttribute("class", "annoheader");
            // Only the user's texts are encoded, so the tags built into outString stay tags. InnerText
            // escapes them in the document; saveAFlight's XMLHelper.correctUTF8 turns them back in
            // the written page.
            div.InnerText = outString;
            td2.AppendChild(div);
            // The time-zone select sits in the same cell, after the text div.
            td2.AppendChild(this.genUtcSelect());
            tr.AppendChild(td2);
            this.tableBody.AppendChild(tr);
        }
        
        /// <summary>
        /// Fuegt die Annotationen als Tabellenzeilen zur HTML Datei hinzu
        /// </summary>
        private void transformAnnotations(){
            // Starts at 1, so the first annotation row gets class "uneven", the second "even", and
            // so on alternately.
            int line = 1;
            ArrayList items = ipl.getIPLAnnotations();
            XmlElement trImg = null;

            foreach(IPLInfo item in items){
                trImg = null;
                XmlElement tr = this.htmldoc.CreateElement("tr", htmluri);
                tr.SetAttribute("class", (line == 0) ? "even" : "uneven");
                line = (line == 0)? 1:0; 
            
                XmlElement td1 = this.htmldoc.CreateElement("td", htmluri);
                td1.SetAttribute("valign", "top");
                XmlElement a = this.htmldoc.CreateElement("a", htmluri);
                // The anchor is both the in-page target name and the query string of the replay
                // link. Example: anchor "s3" gives href "IGCREPLAY.html?s3".
                a.SetAttribute("name", item.anchor);
                a.SetAttribute("href","IGCREPLAY.html?"+item.anchor);
                // Shows "start - end"; an empty TimeEnd leaves "start - ".
                a.InnerText = item.timeStart + " - " +  item.timeEnd;
                td1.AppendChild(a);
                
                // The type match is exact and case-sensitive; any other value, including the
                // default "Text", gives a plain row.
                if(item.type.Equals("Photo")){
                    
                    // The page shows and links the large copy, not item.uri itself. Example:
                    // "p/img.jpg" becomes "p/img_high.jpg".
                    String fsource = highName(item.uri);
                    
                    XmlElement img = this.htmldoc.CreateElement("img", htmluri);
                    img.SetAttribute("class", "igcico");
                    img.SetAttribute("src", "camera.gif");
                    img.SetAttribute("title", "Toggle Image Overlay");
                    img.SetAttribute("alt", "Toggle Overlay");
                    // The anchor goes through jsString because it sits inside a single-quoted
                    // JavaScript string in the attribute. The replay page receives the anchor
                    // followed by "?Photo".
                    img.SetAttribute("onclick","javascript:location.href='IGCREPLAY.html?"+jsString(item.anchor)+"?Photo';");
                    
                    td1.AppendChild(img);
                    img = this.htmldoc.CreateElement("img", htmluri);
                    img.SetAttribute("class", "igcico");
                    img.SetAttribute("src", "browser.gif");
                    img.SetAttribute("title", "Open Image in Browser");
                    img.SetAttribute("alt", "Open");
                    img.SetAttribute("onclick","javascript:location.href='"+jsString(fsource)+"';");
                    td1.AppendChild(img);
                    
                    // Built here but appended only after the annotation row, so the photo row
                    // directly follows its own annotation.
                    trImg = this.htmldoc.CreateElement("tr", htmluri);
                    trImg.SetAttribute("class", "PHOTOS");
                    XmlElement tdImg = this.htmldoc.CreateElement("td", htmluri);
                    tdImg.SetAttribute("colspan", "2");
                    tdImg.SetAttribute("class", "PHOTOS");
                    XmlElement center = this.htmldoc.CreateElement("center", htmluri);
                    XmlElement xmImg = this.htmldoc.CreateElement("img", htmluri);
                    xmImg.SetAttribute("class", "image");
                    xmImg.SetAttribute("src", fsource);
                    xmImg.SetAttribute("alt", fsource);
                    xmImg.SetAttribute("onclick","javascript:window.open('"+jsString(fsource)+"');");
                    center.AppendChild(xmImg);
                    tdImg.AppendChild(center);
                    trImg.AppendChild(tdImg);
                }
                
                XmlElement td2 = this.htmldoc.CreateElement("td", htmluri);
                // The comment is encoded with HtmlEnc before being set as InnerText, the same way
                // as the header text.
                td2.InnerText =  HtmlEnc.toHtml(item.comment);
                
                tr.AppendChild(td1);
                tr.AppendChild(td2);
                this.tableBody.AppendChild(tr);
                // Same test as above, so trImg is always set when it is appended here.
                if(item.type.Equals("Photo")){
                    this.tableBody.AppendChild(trImg);
                }
                
            }
            // Runs after the loop, so the validator badge is the table's last row.
            if(this.validator){
                XmlElement tr = this.htmldoc.CreateElement("tr", htmluri);
                XmlElement td2 = this.htmldoc.CreateElement("td", htmluri);
                td2.SetAttribute("colspan", "2");
                XmlElement a = this.htmldoc.CreateElement("a", htmluri);
                a.SetAttribute("href", "http://validator.w3.org/check?uri=referer");
                XmlElement img = this.htmldoc.CreateElement("img", htmluri);
                img.SetAttribute("src","http://www.w3.org/Icons/valid-xhtml10");
                img.SetAttribute("alt","Valid XHTML 1.0!");
                img.SetAttribute("title","Valid XHTML 1.0!");
                img.SetAttribute("border","0");
                a.AppendChild(img);
                td2.AppendChild(a);
                tr.AppendChild(td2);
                this.tableBody.AppendChild(tr);
            }
        }
        
        /// <summary>
        /// Name of a photo's large copy, which AFBThread writes and the page links: "_high" goes
        /// before the file name's last extension, so "a.b.jpg" becomes "a.b_high.jpg" and "a"
        /// becomes "a_high".
        /// </summary>
        public static String highName(String uri)
        {
            // Path.GetExtension includes the dot, so cutting its length off the end leaves exactly
            // the part before the extension.
            String ext = Path.GetExtension(uri);
            return uri.Substring(0, uri.Length - ext.Length) + "_high" + ext;
        }

        /// <summary>
        /// Kodiert einen Text fuer die Verwendung in einem JavaScript-String
        /// </summary>
        private static String jsString(String s)
        {
            // null gives an empty string, so the built onclick still has a matching pair of
            // quotes.
            if (s == null) return "";
            StringBuilder sb = new StringBuilder(s.Length);
            foreach (char c in s)
            {
                if ((c < 128 && Char.IsLetterOrDigit(c)) || c == '.' || c == '_' || c == '-' || c == '/')
                    sb.Append(c);
                else
                    sb.Append("\\u").Append(((int)c).ToString("x4"));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Fuegt eine Tabelle zur HTML Datei hinzu
        /// </summary>
        private void addAnnoTable()
        {
            // The table hangs directly under body, so genBaseHtml must have set htmlBody first.
            XmlElement table = this.htmldoc.CreateElement("table", htmluri);
            table.SetAttribute("align","center");
            table.SetAttribute("border","0");
            table.SetAttribute("cellpadding","5px");
            table.SetAttribute("cellspacing","0");
            table.SetAttribute("class","Kommentar");
            this.htmlBody.AppendChild(table);
            XmlElement colgroup = this.htmldoc.CreateElement("colgroup", htmluri);
            table.AppendChild(colgroup);
            // The first column is fixed at 160px for the time link and icons, and the second takes
            // the rest. This two-column layout is why the header, photo and validator cells use
            // colspan 2.
            XmlElement col = this.htmldoc.CreateElement("col", htmluri);
            col.SetAttribute("width","160px");
            colgroup.AppendChild(col);
            col = this.htmldoc.CreateElement("col", htmluri);
            colgroup.AppendChild(col);
            // Kept in a field so later steps can add rows without searching the document.
            this.tableBody = htmldoc.CreateElement("tbody", this.htmluri);
            table.AppendChild(this.tableBody);
            
        }
        
        /// <summary>
        /// Fuegt die select-box fuer die zeitzone hinzu
        /// </summary>
        private XmlElement genUtcSelect(){
            XmlElement utcdiv = this.htmldoc.CreateElement("div", htmluri);
            utcdiv.SetAttribute("align","right");
            utcdiv.SetAttribute("class","NONDISPLAY");
            
            XmlElement form = this.htmldoc.CreateElement("form", htmluri);
            form.SetAttribute("action","select.htm");
            form.SetAttribute("name","UTC");
            // Set before the select is appended. InnerText replaces all children, so setting it
            // afterwards would drop the select.
            form.InnerText = "Time: UTC ";
            utcdiv.AppendChild(form);
        
            XmlElement select = this.htmldoc.CreateElement("select", htmluri);
            select.SetAttribute("name","Time");
            select.SetAttribute("size","1");
            // Passes the chosen option's value string, for example "-3", to setUtc.
            select.SetAttribute("onchange","setUtc(this.form.Time.options[this.form.Time.selectedIndex].value)");
            form.AppendChild(select);
            XmlElement option = this.htmldoc.CreateElement("option", htmluri);
            // +0 is the preselected option.
            option.SetAttribute("selected","selected");
            option.SetAttribute("value","0");
            option.InnerText = "+0";
            select.AppendChild(option);
            // Adds +1 to +12 here, then -1 to -11 in the second loop, giving 24 options in the
            // order 0, 1..12, -1..-11.
            for (int i = 1; i < 13; i++)
            {
                String sp = i.ToString();
                option = this.htmldoc.CreateElement("option", htmluri);
                option.SetAttribute("value", sp);
                option.InnerText = "+"+i;
                select.AppendChild(option);
            }
            
            for(int i = -1; i > -12; i--)
            {
                 String sp = i.ToString();
                option = this.htmldoc.CreateElement("option", htmluri);
                option.SetAttribute("value", sp);
                option.InnerText = sp;
                select.AppendChild(option);
            }
            
            return utcdiv;
        }
        
        /// <summary>
        /// Erzeugen des HTMLbasedocuments
        /// </summary>
        private void genBaseHtml()
        {
            // A new document on each call; nothing from an earlier transformation is carried over.
            this.htmldoc = new XmlDocument();
            XmlDocumentType doctype = null;
            // If creating the doctype with the remote system id throws a WebException, it is
            // created again with only the public id.
            try{
              doctype = this.htmldoc.CreateDocumentType("html", "-//W3C//DTD XHTML 1.0 Transitional//EN","http://www.flights.example/wresources/xhtml1-transitional.dtd",null);
            }catch(WebException){
                doctype = this.htmldoc.CreateDocumentType("html", "-//W3C//DTD XHTML 1.0 Transitional//EN",null,null);
            }
            this.htmldoc.AppendChild(doctype);
            XmlElement xhtml = htmldoc.CreateElement("html",this.htmluri);
            xhtml.SetAttribute("xml:lang", "de");
            xhtml.SetAttribute("lang", "de");
            this.htmldoc.AppendChild(xhtml);
            XmlNode head = htmldoc.CreateElement("head", this.htmluri);
            xhtml.AppendChild(head);
            this.htmlBody = htmldoc.CreateElement("body", this.htmluri);
            this.htmlBody.SetAttribute("class","flights");
            // initUtc and setUtc come from utcscript.js, which is linked in the head below.
            this.htmlBody.SetAttribute("onload", "initUtc(2)");
            xhtml.AppendChild(this.htmlBody);
            XmlElement meta = this.htmldoc.CreateElement("meta", htmluri);
            meta.SetAttribute("http-equiv", "Content-Type");
            meta.SetAttribute("content", "text/html; charset=utf-8");
            head.AppendChild(meta);
            meta = this.htmldoc.CreateElement("meta", htmluri);
            meta.SetAttribute("name", "Author");
            meta.SetAttribute("content", htmlAuthor);
            head.AppendChild(meta);
            meta = this.htmldoc.CreateElement("meta", htmluri);
            meta.SetAttribute("name", "Keywords");
            meta.SetAttribute("content", "Annotated Flights, IGC-Replay, Segelfliegen, Soaring");
            head.AppendChild(meta); 
            XmlElement link = this.htmldoc.CreateElement("link", htmluri);
            link.SetAttribute("rel", "SHORTCUT ICON");
            link.SetAttribute("href", this.icon);
            head.AppendChild(link);
            link = this.htmldoc.CreateElement("link", htmluri);
            link.SetAttribute("rel", "ICON");
            link.SetAttribute("href", this.icon);
            link.SetAttribute("type", "image/x-icon");
            head.AppendChild(link);
            XmlElement script = this.htmldoc.CreateElement("script", htmluri);
            script.SetAttribute("src", "utcscript.js");
            script.SetAttribute("type", "text/javascript");
            // A single space keeps the element non-empty, so it is written as an open and close
            // tag pair rather than as a self-closing script tag.
            script.InnerText = " ";
            head.AppendChild(script);
            script = this.htmldoc.CreateElement("script", htmluri);
            script.SetAttribute("type", "text/javascript");
            // Chooses the stylesheet at load time: a query string containing "nonreplay" links
            // anfweb.css, and anything else links anf.css. The tags are written as %3C and %3E and
            // unescaped at run time, so the script text holds no < or > for the XML writer to
            // escape.
            String jscode = "var style = 'replay';";
            jscode+= "var parms = window.location.search.substring(1,window.location.search.length);";
            jscode+= "if (parms.indexOf('nonreplay') >= 0) {style = 'web';} \n" ;
            jscode+= "if(style=='web') {document.write(unescape('%3Clink rel=\"stylesheet\" type=\"text/css\" href=\"" + this.cssFileWeb +"\"/%3E'));}";
            jscode+= "else{document.write(unescape('%3Clink rel=\"stylesheet\" type=\"text/css\" href=\"" + this.cssFile+"\"/%3E'));}";
            script.InnerText = jscode;
            head.AppendChild(script);
            // The page title is HtmlEnc-encoded, like the body texts.
            XMLHelper.appendNode(htmldoc, head, "title", HtmlEnc.toHtml(ipl.getTitle()));
            
        }


    }



}
