/*
 * A small tool window that borrows Form1's gauge panel while it is open. On load it takes the
 * panel out of Form1's panel2 and docks it at the top of this window. On closing it undocks the
 * panel and gives it back to panel2. The constructor makes Form1 the owner and places the window
 * near Form1's lower-left corner.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace IGCGeFlight
{
	public class GaugeForm : System.Windows.Forms.Form
	{
		
		private Form1 form1;
		
		private System.ComponentModel.Container components = null;

		public GaugeForm(Form1 form1)
		{
			InitializeComponent();							
			this.form1=form1;		
			this.Owner=form1;
			int x;
			int y;
			Point p=form1.Location;
			x=p.X+20;
			// This puts the window's bottom edge 20 pixels above Form1's bottom edge. It reads
			// this.Height, which InitializeComponent has already set by this point.
			y =form1.Location.Y+form1.Size.Height-20-this.Height;
			SetDesktopLocation(x, y);
			form1.Focus();
			
			
		}

		private void GaugeForm_Load(object sender, System.EventArgs e)
		{
			form1.panel2.Controls.Remove(form1.gaugePanel);
			form1.gaugePanel.Dock=DockStyle.Top;
						 
			this.Controls.Add(form1.gaugePanel );
		

		}

		private void GaugeForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			this.Controls.Remove(form1.gaugePanel);
			form1.gaugePanel.Dock=DockStyle.None;
			form1.panel2.Controls.Add(form1.gaugePanel);
			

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
			this.SuspendLayout();
			// 
			// GaugeForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(174, 108);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.Name = "GaugeForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Gauges";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GaugeForm_FormClosing);
			this.Load += new System.EventHandler(this.GaugeForm_Load);
			this.ResumeLayout(false);

		}
		#endregion
	
		

		}
}
