/*
 * Converts between XML strings, files and XmlDocument objects, and offers lookup and append
 * helpers for editing a loaded tree. Parsing from a string or a file leaves XmlResolver null, so
 * external resources are not resolved.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;

namespace UtilLib
{

	public class XMLHelper
	{
    	/// <param name="xml"></param>
    	/// <returns>null if error</returns>
    	public static XmlDocument toDocument(string xml) {
    		XmlDocument document = new XmlDocument();
    		document.XmlResolver = null;
    		// On malformed input the method returns null instead of throwing, and the stack trace
    		// goes to the console.
    		try{
    			document.LoadXml(xml);
    		}catch(Exception e){
    			Console.Write(e.StackTrace);
    			document=null;//error;
    		}
			return  document;
    	}    	
    	public static string toXmlString(XmlDocument doc) {
			using (StringWriter writer = new StringWriter()) {
				using (XmlTextWriter xmlwr = new XmlTextWriter(writer)) {
					xmlwr.Formatting= Formatting.Indented;
					doc.WriteTo(xmlwr);
					return writer.ToString();
				}
			}
  	    }     	  	    	
		  	        	
    	public static string toXmlString(XmlNode node) {
			using (StringWriter writer = new StringWriter()) {
				using (XmlTextWriter xmlwr = new XmlTextWriter(writer)) {
					xmlwr.Formatting= Formatting.Indented;
					node.WriteTo(xmlwr);
					return writer.ToString();
				}
			}
			
  	    }
		public static void toXmlFile(string FILE, XmlDocument doc){
			// With no encoding given, the writer uses UTF-8. The overload below takes an encoding
			// chosen by the caller.
			XmlTextWriter w=new XmlTextWriter(FILE, null);
			w.Formatting = Formatting.Indented;
			doc.Save(w);
			w.Close();
		}
		public static void toXmlFile(string FILE, XmlDocument doc, Encoding enc){
			XmlTextWriter w=new XmlTextWriter(FILE, enc);
			w.Formatting = Formatting.Indented;
			doc.Save(w);
			w.Close();
		}		
		
		public static void toXmlFileUTF8(string FILE, XmlDocument doc){
			// UTF8Encoding(false) writes the file without a byte order mark.
			XmlTextWriter w=new XmlTextWriter(FILE, new UTF8Encoding(false));
			w.Formatting = Formatting.Indented;
			doc.Save(w);
			w.Close();
		}		
		/// <summary>
		/// Reads the whole file into memory, passes each line through HtmlEnc.fixUTF8 and writes
		/// the result back. The reader is closed before the writer opens the same path. Afterwards
		/// every line ends with Environment.NewLine.
		/// </summary>
		public static void correctUTF8(string FILE){
			
			string line;
			StringBuilder strb = new StringBuilder(); 
			//correct UTF8
			using (StreamReader sr = new StreamReader(FILE)) {
				while ((line = sr.ReadLine())!=null) {
					strb.AppendLine(HtmlEnc.fixUTF8(line));
				}
			}
			using (StreamWriter sw = new StreamWriter(FILE)) {
				sw.Write(strb.ToString());
			}
		}
		
		public static XmlDocument fromXmlFile(string FILE) {
			XmlDocument document = new XmlDocument();
			document.XmlResolver = null;
			document.Load(FILE);
			return document;
		}

		/// <summary>
		/// @see getFirstNodeByName
		/// </summary>
		/// <param name="node"></param>
		/// <param name="nodeName"></param>
		/// <returns></returns>
		public static string getFirstNodeText(XmlNode node, string nodeName) {
			XmlNode childNode = getFirstNodeByName(node,nodeName);
			if (childNode!=null) {
				return childNode.InnerText;
			}
			return null;
		}		

		/// <summary>
		/// recursive if not found on first layer
		/// </summary>
		/// <param name="node"></param>
		/// <param name="nodeName"></param>
		/// <returns></returns>
		public static XmlNode getFirstNodeByName(XmlNode node, string nodeName) {
			
			if (node == null) {
				return null;
			}
			// First checks every direct child, then searches each child's subtree depth-first. So
			// a match directly under node wins over deeper ones, but a deep match inside an
			// earlier child wins over a shallower one inside a later child. Names compare
			// case-sensitively, and the starting node itself is never tested.
			XmlNodeList nodeList = node.ChildNodes;
			
			for(int i=0;i<nodeList.Count;i++){
				if(nodeList.Item(i).Name.Equals(nodeName)){
					return nodeList.Item(i);
				}
			}
			for(int i=0;i<nodeList.Count;i++){
				XmlNode retNode=getFirstNodeByName(nodeList.Item(i),nodeName);
				if(retNode!=null){
					return retNode;
				}
			}
			return null;
		} 
		/// <summary>
		/// appendNode without attribute
		/// </summary>
		public static XmlNode appendNode(XmlDocument doc, XmlNode node, string newNodeName, string text){
			return appendNode(doc, node, newNodeName, text, null, null);
		}
		/// <param name="doc"></param>
		/// <param name="node"></param>
		/// <param name="newNodeName"></param>
		/// <param name="text"></param>
		/// <param name="attName"></param>
		/// <param name="attVal"></param>
		/// <returns>the new node</returns>
		public static XmlNode appendNode(XmlDocument doc, XmlNode node, string newNodeName, string text, string attName, string attVal){
			// Returns null without changing anything when node or doc is null. attVal is set only
			// when attName is given.
			if(node == null || doc == null){
				return null;
			}
			// The new element takes its parent's namespace URI. In a document with a default
			// namespace it therefore stays in that namespace instead of being written with an
			// empty xmlns.
			string ns = node.NamespaceURI;
			XmlElement newNode = doc.CreateElement(newNodeName, ns);
			if(attName != null){
				newNode.SetAttribute(attName,attVal);
			}
			if(text != null){
				newNode.AppendChild(doc.CreateTextNode(text));
			}
			node.AppendChild(newNode);
			return newNode;			
		}
	}
}
