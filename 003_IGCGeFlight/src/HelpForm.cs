/*
 * An about dialog. On load it replaces the xversion and xbuild placeholders in the version label
 * with IgcVersion's values. The button opens the program's web page in the system browser.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using UtilLib;
namespace IGCGeFlight
{
	public class HelpForm : System.Windows.Forms.Form
	{
		// Windows Form Designer fields
		private System.ComponentModel.Container components = null;		
		private System.Windows.Forms.Label lblDisclaim;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Label lblVersion;
	

		public HelpForm()
		{
			//
			// Must Call Windows Form Designer Support
			//
			InitializeComponent();
		}

		private void HelpForm_Load(object sender, System.EventArgs e)
		{
			// Replace does nothing if the placeholder text is no longer in the label.
			lblVersion.Text=lblVersion.Text.Replace("xversion",IgcVersion.version);
			lblVersion.Text=lblVersion.Text.Replace("xbuild",IgcVersion.build);

		}
		

		private void button1_Click(object sender, System.EventArgs e)
		{
			Utils.openBrowser("http://www.flightreplay.example/igcsim.html");

		}
		

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
 
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HelpForm));
			this.lblDisclaim = new System.Windows.Forms.Label();
			this.button1 = new System.Windows.Forms.Button();
			this.lblVersion = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblDisclaim
			// 
			this.lblDisclaim.AutoSize = true;
			this.lblDisclaim.Location = new System.Drawing.Point(28, 146);
			this.lblDisclaim.Name = "lblDisclaim";
			this.lblDisclaim.Size = new System.Drawing.Size(287, 26);
			this.lblDisclaim.TabIndex = 7;
			this.lblDisclaim.Text = "© Jan Mustermann 2008  \r\nPlease direct your questions or comments to info@flightreplay.example " +
				"";
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(31, 98);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(161, 26);
			this.button1.TabIndex = 6;
			this.button1.Text = "http://flightreplay.example/igcsim.html";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// lblVersion
			// 
			this.lblVersion.AutoSize = true;
			this.lblVersion.Location = new System.Drawing.Point(28, 25);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(151, 65);
			this.lblVersion.TabIndex = 5;
			this.lblVersion.Text = "IGC Flight Replay\r\nfor Google Earth™ Mapservice\r\n\r\nVersion  xversion  Build: xbui" +
				"ld\r\nWebsite, Update and Infos:\r\n";
			// 
			// HelpForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(363, 196);
			this.Controls.Add(this.lblDisclaim);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.lblVersion);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "HelpForm";
			this.Text = "flightreplay.example Software";
			this.Load += new System.EventHandler(this.HelpForm_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Passes every navigation target to the system browser and cancels the navigation, so the
		/// embedded browser stays on its current page.
		/// </summary>
		private void HintBrowser_Navigating(object sender, System.Windows.Forms.WebBrowserNavigatingEventArgs e)
		{
			String s=e.Url.ToString();
			UtilLib.Utils.openBrowser(s);

			e.Cancel=true;

		}




	}


		}
