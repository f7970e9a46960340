/*
 * Hosts an embedded browser that decides each navigation itself. The start URL, pages whose URL
 * contains the start URL's folder, and URLs containing "ANFlight" open in place. A link ending in
 * .igc is downloaded to a temp file and handed to the main form, with an optional .ipl annotation
 * file fetched from the same base path. Any other URL goes to Utils.openBrowser and is cancelled
 * here. The constructor taking a size leaves form1 null, so in that window .igc links fall through
 * to the other rules.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using UtilLib;


namespace IGCGeFlight
{
	/// <summary>
	/// Summary description for BrowserForm.
	/// </summary>
	public class WebForm : System.Windows.Forms.Form
	{
        //erweiterung f. isolierten Browser:
        private Form1 form1 = null;

		private string starturl;
		/// <summary>
		/// starturl cut at its last '/', without the slash; for example "a/b/index.html" gives
		/// "a/b".
		/// </summary>
		private string startpath;

		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.WebBrowser webBrowser;

		/// <summary>
		/// Fixed temp paths, overwritten by every flight download.
		/// </summary>
		private static readonly string tempIGCFile = Application.UserAppDataPath+"\\temp.igc";
		private static readonly string tempIPLFile = Application.UserAppDataPath+"\\temp.ipl";
		
		public WebForm(Form1 form1, string starturl, String title)
		{
			InitializeComponent();
			
            this.form1 = form1;
			this.starturl = starturl;
			// starturl must contain '/'; otherwise LastIndexOf returns -1 and Substring throws.
			startpath = starturl.Substring(0, starturl.LastIndexOf("/"));
			webBrowser.Navigate(starturl);
			

			this.Owner = form1;
			SetDesktopLocation(300, 200);

			if(title != null)
			{
				this.Text=title;
			}
		}

		public WebForm(string starturl, String title, int x, int y)
		{
			InitializeComponent();

			this.starturl = starturl;
			startpath = starturl.Substring(0, starturl.LastIndexOf("/"));
			webBrowser.Navigate(starturl);
			SetDesktopLocation(300, 200);

			// Standalone window: no owner and no main form, so no flight loading.
			this.SetTopLevel(true);
			
			if(title != null)
			{
				this.Text=title;
			}

			this.Size = new System.Drawing.Size(x, y);
		}

		private void webBrowser_Navigating(object sender, WebBrowserNavigatingEventArgs e)
		{
			string url = e.Url.ToString();


			// The start page itself is always allowed, even if it matches none of the rules below.
			if(url.Equals(starturl))
			{
				return;
			}


			// True only when the URL ends in ".igc", e.g. ".../flight.igc" but not
			// ".../flight.igc?x", and a main window is there to load the flight.
			if(form1 != null && url.LastIndexOf(".igc") > 0 && url.LastIndexOf(".igc")==(url.Length-4))
			{
				Cursor.Current=Cursors.AppStarting;

                //to prevent crashes
                form1.stopPlayer();

				string errorstring;

				//*************************************** GET IGC 
				string igcurl = url.Substring(0, url.LastIndexOf(".igc"));

				// For ".../f1.igc" the base is ".../f1", giving ".../f1.html",
				// ".../f1.html#EVENT1" and ".../f1.ipl".
				string htmlurl=igcurl+".html";
				string htmlevent=igcurl+".html#EVENT1";
				string iplurl=igcurl+".ipl";

				string folder = igcurl.Substring(0, igcurl.LastIndexOf("/"));
				

				// A failed flight download cancels navigation but leaves this window open so the
				// user can try again.
				if(!WEBHelper.download(url, tempIGCFile, out errorstring))
				{
					MessageBox.Show("Download not successful.\nPlease download direct from \n"
						+webBrowser.Url.ToString()+"\n"+errorstring);

					Console.Out.WriteLine("WebForm: Download fehler: "+errorstring);

					e.Cancel=true;
					return;
				}			
			
				//***************************************** GET IPL
				if(!WEBHelper.download(iplurl, tempIPLFile, out errorstring))
				{
					// A missing .ipl file only informs the user; the flight is still loaded
					// without annotations.
					MessageBox.Show("No Annotations available for this flight.");
					
					Console.Out.WriteLine("WebForm: IPL Download Fehler: "+errorstring);

					//Normal ohne IPL File laden
					form1.initIGCFile(tempIGCFile);				
				}
				else
				{
					//****************************************** WITH IPL Overlay

					//Read IPL docuement
					XmlDocument doc = XMLHelper.fromXmlFile(tempIPLFile);
					UtilLib.IPLDocument iplDocument = new UtilLib.IPLDocument(doc);

					form1.initIGCFile(tempIGCFile, iplDocument, htmlevent, htmlurl, null);
				}					

				// Cancel so the browser does not try to show the .igc itself, then close once the
				// main form has the flight.
				e.Cancel=true;
				this.Close();
			}
			else if((url.IndexOf(startpath)>=0) || (url.IndexOf("ANFlight")>0))
			{
				// IndexOf matches the start folder anywhere in the URL, not only as a prefix.
				e.Cancel = false;
			}
			else
			{				
				Utils.openBrowser(url);
				e.Cancel = true;
			}
		}

		#region ...

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WebForm));
			this.webBrowser = new System.Windows.Forms.WebBrowser();
			this.SuspendLayout();
			// 
			// WebBrowser
			// 
			this.webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
			this.webBrowser.Location = new System.Drawing.Point(0, 0);
			this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
			this.webBrowser.Name = "webBrowser";
			this.webBrowser.Size = new System.Drawing.Size(847, 636);
			this.webBrowser.TabIndex = 0;
			this.webBrowser.Url = new System.Uri("", System.UriKind.Relative);
			this.webBrowser.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.webBrowser_Navigating);
			// 
			// WebForm
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6, 13);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(847, 636);
			this.Controls.Add(this.webBrowser);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "WebForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "IGC Replay";
			this.ResumeLayout(false);
		}
		#endregion
		#endregion

    }
}
