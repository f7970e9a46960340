/*
 * A small dialog holding three numeric settings of Form1: flight path offset and FLARM elevation
 * shift, each from -200 to 200, and minimum fix interval, from 0 to 20. Values are copied in from
 * Form1 once, and every change is written straight back, so there is no apply or cancel step.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IGCGeFlight
{
	/// <summary>
	/// Summary description for OptioForm.
	/// </summary>
	public class OptioForm : System.Windows.Forms.Form
	{
		private Form1 form1;
		private GroupBox groupBox9;
		private ToolTip toolTip1;
        private Label label17;
        private Label label20;
        public NumericUpDown numericFlarmShift;
        private NumericUpDown numericMinFixInt;
		private Button closeButton;
        public NumericUpDown numericPathOffset;
        private Label labelPathOffset;
		private IContainer components;
		
		public OptioForm(Form1 form1)
		{
			InitializeComponent();
			this.form1 = form1;
			// An owned form stays in front of Form1 and closes with it.
			this.Owner = form1;

			// form1 is assigned first because setting Value raises ValueChanged, whose handler
			// writes to form1. A stored value outside a control's range throws.
			numericFlarmShift.Value = form1.intFlarmShift;
			numericMinFixInt.Value = form1.intMinFixInt;
			numericPathOffset.Value = form1.intPathOffset;
		}

		private void numericPathOffset_ValueChanged(object sender, EventArgs e)
		{
			form1.intPathOffset = (int)numericPathOffset.Value;
		}
		private void numericFlarmShift_ValueChanged(object sender, System.EventArgs e)
		{
			form1.intFlarmShift = (int)numericFlarmShift.Value;
		}

		private void numericMinFixInt_ValueChanged(object sender, System.EventArgs e)
		{
			form1.intMinFixInt = (int)numericMinFixInt.Value;
		}

		private void closeButton_Click(object sender, System.EventArgs e)
		{
			this.Close();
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
			this.components = new System.ComponentModel.Container();
			this.groupBox9 = new System.Windows.Forms.GroupBox();
			this.closeButton = new System.Windows.Forms.Button();
			this.numericPathOffset = new System.Windows.Forms.NumericUpDown();
			this.labelPathOffset = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.numericFlarmShift = new System.Windows.Forms.NumericUpDown();
			this.numericMinFixInt = new System.Windows.Forms.NumericUpDown();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.groupBox9.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericPathOffset)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericFlarmShift)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericMinFixInt)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox9
			// 
			this.groupBox9.Controls.Add(this.closeButton);
			this.groupBox9.Controls.Add(this.numericPathOffset);
			this.groupBox9.Controls.Add(this.labelPathOffset);
			this.groupBox9.Controls.Add(this.label17);
			this.groupBox9.Controls.Add(this.label20);
			this.groupBox9.Controls.Add(this.numericFlarmShift);
			this.groupBox9.Controls.Add(this.numericMinFixInt);
			this.groupBox9.Location = new System.Drawing.Point(12, 12);
			this.groupBox9.Name = "groupBox9";
			this.groupBox9.Size = new System.Drawing.Size(271, 254);
			this.groupBox9.TabIndex = 15;
			this.groupBox9.TabStop = false;
			this.groupBox9.Text = "General Options II";
			// 
			// closeButton
			// 
			this.closeButton.Location = new System.Drawing.Point(167, 209);
			this.closeButton.Name = "closeButton";
			this.closeButton.Size = new System.Drawing.Size(86, 24);
			this.closeButton.TabIndex = 31;
			this.closeButton.Text = "Close";
			this.closeButton.UseVisualStyleBackColor = true;
			this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
			// 
			// numericPathOffset
			// 
			this.numericPathOffset.Location = new System.Drawing.Point(210, 18);
			this.numericPathOffset.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
			this.numericPathOffset.Minimum = new decimal(new int[] {
            200,
            0,
            0,
            -2147483648});
			this.numericPathOffset.Name = "numericPathOffset";
			this.numericPathOffset.Size = new System.Drawing.Size(44, 20);
			this.numericPathOffset.TabIndex = 29;
			this.toolTip1.SetToolTip(this.numericPathOffset, "Shifts the elevation of the \r\ndisplayed flight path.");
			this.numericPathOffset.ValueChanged += new System.EventHandler(this.numericPathOffset_ValueChanged);
			// 
			// labelPathOffset
			// 
			this.labelPathOffset.AutoSize = true;
			this.labelPathOffset.Location = new System.Drawing.Point(12, 25);
			this.labelPathOffset.Name = "labelPathOffset";
			this.labelPathOffset.Size = new System.Drawing.Size(103, 13);
			this.labelPathOffset.TabIndex = 30;
			this.labelPathOffset.Text = "Flight Path offset (m)";
			this.toolTip1.SetToolTip(this.labelPathOffset, "Shifts the elevation of the \r\ndisplayed flight path.");
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.Location = new System.Drawing.Point(12, 77);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(92, 13);
			this.label17.TabIndex = 16;
			this.label17.Text = "Min Fix Interval (s)";
			this.toolTip1.SetToolTip(this.label17, "Enter a minimum time interval\r\nbetween subsequent fixes.");
			// 
			// label20
			// 
			this.label20.AutoSize = true;
			this.label20.Location = new System.Drawing.Point(12, 51);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(123, 13);
			this.label20.TabIndex = 20;
			this.label20.Text = "Flarm Elevation. Shift (m)";
			this.toolTip1.SetToolTip(this.label20, "Shifts the elevation, only for \r\nFLARM Flight recorders.");
			// 
			// numericFlarmShift
			// 
			this.numericFlarmShift.Location = new System.Drawing.Point(210, 44);
			this.numericFlarmShift.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
			this.numericFlarmShift.Minimum = new decimal(new int[] {
            200,
            0,
            0,
            -2147483648});
			this.numericFlarmShift.Name = "numericFlarmShift";
			this.numericFlarmShift.Size = new System.Drawing.Size(44, 20);
			this.numericFlarmShift.TabIndex = 19;
			this.toolTip1.SetToolTip(this.numericFlarmShift, "Shifts the elevation, only for \r\nFLARM Flight recorders.");
			this.numericFlarmShift.ValueChanged += new System.EventHandler(this.numericFlarmShift_ValueChanged);
			// 
			// numericMinFixInt
			// 
			this.numericMinFixInt.Location = new System.Drawing.Point(219, 70);
			this.numericMinFixInt.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
			this.numericMinFixInt.Name = "numericMinFixInt";
			this.numericMinFixInt.Size = new System.Drawing.Size(35, 20);
			this.numericMinFixInt.TabIndex = 15;
			this.toolTip1.SetToolTip(this.numericMinFixInt, "Enter a minimum time interval\r\nbetween subsequent fixes.");
			this.numericMinFixInt.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
			this.numericMinFixInt.ValueChanged += new System.EventHandler(this.numericMinFixInt_ValueChanged);
			// 
			// OptioForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(295, 277);
			this.Controls.Add(this.groupBox9);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OptioForm";
			this.Text = "More Options";
			this.groupBox9.ResumeLayout(false);
			this.groupBox9.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericPathOffset)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericFlarmShift)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericMinFixInt)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}

}
