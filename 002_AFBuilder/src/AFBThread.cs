using System;
using System.IO;
using System.Windows.Forms;
using System.Text;
using System.Xml;
using UtilLib;

namespace AFBuilder
{
	public class AFBThread
	{
		public static readonly string AF_CSS = "anf.css";
		public static readonly string AF_CSSWEB = "anfweb.css";
		public static readonly string AF_HTML = "IGCREPLAY.html";
		public static readonly string AF_GIF_CAMERA = "camera.gif";
		public static readonly string AF_GIF_BROWSER = "browser.gif";
		public static readonly string AF_SCRIPT = "utcscript.js";

		// we take the startup path of this application, as both AF and AFB are
		// installed in the same dir.
		public static readonly string AF_PATH = Application.StartupPath+"\\";

		private AFBForm form;
		private string path;
		private string name;
		
		public bool addValidator;
				
		public AFBThread(AFBForm form, string path)
		{
			this.form = form;
			this.path = path; 
			name = form.textIGC.Text;
		}

		
		private IPLDocument makeIPL()
		{
			IPLDocument ipl = new IPLDocument(name);
			// add Header
			string cats = form.textBoxCats.Text;
			// Categories are separated by ';'. An empty box still yields one empty entry.
			string[] arrcats = cats.Split(';');
			int idAnnot = 1;
			
			ipl.addHeader(arrcats, null, form.textBoxTitel.Text, form.textFullComment.Text, form.textAutor.Text,
				          form.textDatum.Text);
			// add Annotations
			foreach (IPLInfo iplInfo in form.annotations)
			{
				// Anchors are renumbered from EVENT1 on each save, in list order, so they follow
				// the current order of the annotations.
				iplInfo.anchor = "EVENT" + idAnnot++;
				ipl.addAnnotation(iplInfo);
			}

			// add ressources
			ipl.addRessource("IGC", form.textIGC.Text+".igc", form.igcfile);
			return ipl;
		}
		
		/// <summary>
		/// Copies files from a source to a destination. When a file already exists at the
		/// calculated location, it ic not overwritten, unless the parameter overwrite is true.
		/// This procedure is used for files that are taken from a central location, as the executable
		/// itself, or other required files of AF.
		/// </summary>
		private string copyFile(string source, string dest, bool overwrite)
		{
			// Returns a status text instead of throwing, so one failed copy does not stop the
			// remaining ones; all results are gathered and printed together.
			string ret = "OK";
			try
			{				
				FileInfo fiSource = new FileInfo(source);
				if (fiSource.Exists)
				{
					fiSource.CopyTo(dest, overwrite);
				} else 
				{
					ret = "File not found";
				}
			} catch (Exception copyEx)
			{
				ret = "Copy File problem: "+copyEx.Message;
			}

			return ret;
		}
		
		
		/// <summary>
		/// This procedure copies Image files from a location that may be different
		/// for each flight to a common location, where they are accessed by all flights.
		/// </summary>
		private string copyImageFile(string source, string dest)
		{
			string ret = "OK";
			// Both copies get "%20" turned back into spaces, as the page's decoded links name them.
			dest = dest.Replace("%20", " ");
			// The large copy is named as the page links it.
			string dest2 = IPLTransformer.highName(dest);
			try
			{
				FileInfo fiSource = new FileInfo(source);
				if (fiSource.Exists)
				{
					// Two copies per photo: 400x300 under the given name and 800x600 under the
					// "_high" name.
					ImgTextRender.resizeImg(source, dest, 400, 300);
					ImgTextRender.resizeImg(source, dest2, 800, 600);
				}
				else 
				{
					ret = "Image not found: "+source;
				}
			} catch (Exception copyEx)
			{
				ret = "Image Copy problem: "+copyEx.Message;
			}

			return ret;
		}


		[STAThread]
		public void saveAFlight()
		{					
			string igcFile = path+name+".igc";
			string iplFile = path +name+".ipl";
			string htmlFile = path +name+".html";
			StringBuilder result = new StringBuilder();
			
			Console.Out.WriteLine("AFBThread::saveAFlight path: "+path+" name: "+name);
			
			// make IPL in XML-Format
			IPLDocument ipldoc = makeIPL();
			IPLTransformer transformer = new IPLTransformer(ipldoc);
			
			// transform this document for HTML output
			XmlDocument xDoc = ipldoc.getDocument();
			XmlDocument htmlDoc = transformer.transformToHtml(addValidator);
			// write the two files
			XMLHelper.toXmlFile(iplFile, xDoc, Encoding.Default);
			XMLHelper.toXmlFileUTF8(htmlFile, htmlDoc);
			// Due to a bug/feature in MSXML 3: the transformation always writes UTF-16
			// so we must CORRECT it to UTF-8
			XMLHelper.correctUTF8(htmlFile);
			// copy igc-file ----------------------------------
			result.Append("IGC: "+copyFile(form.igcfile, igcFile, true));
			// copy all other needed files --------------------
			result.Append("\nCSS: "+copyFile(AF_PATH+AF_CSS, path+AF_CSS, false));
			result.Append("\nCSS: "+copyFile(AF_PATH+AF_CSSWEB, path+AF_CSSWEB, false));
			result.Append("\nGIF: "+copyFile(AF_PATH+AF_GIF_CAMERA, path+AF_GIF_CAMERA, false));
			result.Append("\nGIF: "+copyFile(AF_PATH+AF_GIF_BROWSER, path+AF_GIF_BROWSER, false));
			result.Append("\nGIF: "+copyFile(AF_PATH+AF_SCRIPT, path+AF_SCRIPT, false));
			result.Append("\nDEF: "+copyFile(AF_PATH+AF_HTML, path+AF_HTML, false));
			// copy images --------------------------------------------
			string sourcePath;
			string destPath;
			foreach (IPLInfo iplInfo in form.annotations)
			{
				// Only "Photo" annotations have an image to copy; the comparison is
				// case-sensitive.
				if (iplInfo.type.Equals("Photo")) 
				{
					sourcePath = iplInfo.sourcePath;
					destPath = path+iplInfo.uri;
					result.Append("\nIMG: "+copyImageFile(sourcePath, destPath));
				}
			}
			
			Console.Out.WriteLine(result);
			MessageBox.Show(name+" saved to: "+path);
			// Clears the unsaved-changes flag and notifies the form only after all files have been
			// attempted, whatever their individual results.
			form.dirtyForm = false;
			form.threadCallback();
		}
	}
}
