/*
 * Shows one time-series chart of the loaded flight's fixes in a ZedGraph control and keeps a
 * vertical slider line in step with the main form's current time. The constructor thins
 * form1.igc.coordinates. On Load, CreateGraph styles the pane, hooks the zoom, axis and
 * context-menu handlers and calls refreshCurve, which builds display-time x and value y arrays for
 * the selected curve type and replaces the plotted curve. A left-button click or drag moves the
 * slider and pushes the time back through form1.changeTime, while setSlider(DateTime) lets the
 * main form move it. The stored X range (xmin/xmax) and Y range (ymin/ymax) survive curve
 * switches, and isInitialized gates when the handlers may capture them.
 */
namespace IGCGeFlight
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using UtilLib;
    using ZedGraph;

    public class DiagForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// True between a mouse-down and mouse-up on the chart; only then does a left-button drag
        /// move the slider.
        /// </summary>
        bool sliderOn = false;
        /// <summary>
        /// Ensures the context menu builder is attached to the control only once.
        /// </summary>
        bool menuChanged = false;
        /// <summary>
        /// False while setCurveValues rebuilds the curve, so the zoom and axis handlers do not
        /// capture intermediate ranges.
        /// </summary>
        bool isInitialized = false;
        /// <summary>
        /// When true, setXScale restores the user's zoomed xmin/xmax instead of the default flight
        /// range; the "set_default" menu item clears it.
        /// </summary>
        bool isXScaleDone = false;
        LineItem slider = null;
        GraphPane pane = null;
        /// <summary>
        /// Flight start and end as XDate values in display time; setSlider clamps to this interval.
        /// </summary>
        double timemin = 0;
        double timemax = 0;
        CurveItem curve = null;
        
        Form1 form1 = null;
        
        /// <summary>
        /// Y range that the slider line spans and that horizontal zooming keeps fixed.
        /// </summary>
        double ymin = 0;
        double ymax = 0;

        /// <summary>
        /// X range captured after the last user zoom.
        /// </summary>
        double xmin = 0;
        double xmax = 0;

        /// <summary>
        /// Fixes actually plotted, either the IGC list itself or a thinned copy of it.
        /// </summary>
        ArrayList coordinates = null;
        /// <summary>
        /// Only stores the type; the chart changes on the next refreshCurve.
        /// </summary>
        public void setCurveType(string curvetype)
        {
            this.curvetype = curvetype;
        }
        /// <summary>
        /// Curve selected by the buttons; refreshCurve may extend it with a label suffix.
        /// </summary>
        string curvetype = null;

        private System.ComponentModel.IContainer components = null;
        private ZedGraphControl zg1;
        private Button Altitude;
        private Button Vario;
        private Button ENL;
        private Button Velocity;
        private ToolTip toolTip1;
        private Button Thermalling;
        private Button ThermalsAndSlope;
        private Button LD;

        /// <summary>
        /// Target size used when thinning long tracks.
        /// </summary>
        int maxCoordinates = 3000;
        /// <summary>
        /// form1.igc must already be loaded, because its coordinates are read here.
        /// </summary>
        public DiagForm(Form1 form1)
        {
            //
            // Erforderlich für Windows Form-Designer-Unterstützung
            //
            InitializeComponent();

            
            this.form1 = form1;
            this.getCoordinates(form1.igc.coordinates);
            
            this.Owner = form1;
            this.SetDesktopLocation(240 , 5);
        }

        /// <summary>
        /// Only tracks longer than twice maxCoordinates are thinned, by keeping every skip-th fix:
        /// 10000 fixes give skip 3 and 3334 points. Up to 6000 fixes the original list itself is
        /// plotted.
        /// </summary>
        private void getCoordinates(ArrayList igccoordinates)
        {
            if (igccoordinates.Count > (2 * maxCoordinates))
            {
                int skip = igccoordinates.Count / maxCoordinates;
                coordinates = new ArrayList();
                for (int i = 0; i < igccoordinates.Count; i += skip)
                {
                    coordinates.Add(igccoordinates[i]);
                }
            }
            else
            {
                coordinates = igccoordinates;
            }
        }

        private void DiagForm_Load(object sender, System.EventArgs e)
        {
            CreateGraph(zg1);
        }


        private void CreateGraph(ZedGraphControl zgc)
        {
            // Attaching the builder again would add the custom menu items twice.
            if (!menuChanged)
            {
                zgc.ContextMenuBuilder += new ZedGraphControl.ContextMenuBuilderEventHandler(this.MyContextMenuBuilder);
                menuChanged = true;
            }
            this.pane = zgc.GraphPane;
            this.pane.Legend.FontSpec.Size = 22;
            this.pane.Title.FontSpec.Size = 24;
            this.pane.XAxis.Title.FontSpec.Size = 22;
            this.pane.XAxis.Scale.FontSpec.Size = 22;
            this.pane.YAxis.Title.FontSpec.Size = 22;
            this.pane.YAxis.Scale.FontSpec.Size = 22;
            this.pane.XAxis.MajorGrid.IsVisible = true;
            this.pane.YAxis.MajorGrid.IsVisible = true;
            // Date axis, so that XDate x values show as clock time.
            this.pane.XAxis.Type = AxisType.Date;
            // These handlers keep the stored X and Y ranges up to date.
            this.pane.AxisChangeEvent += new GraphPane.AxisChangeEventHandler(zg1_Axis);
            zgc.ZoomEvent += new ZedGraphControl.ZoomEventHandler(this.zoomHandler);

            this.pane.Title.IsVisible = false;
            this.pane.XAxis.Title.Text = "Time UTC";
            this.pane.Fill = new Fill(Color.White, Color.LightGoldenrodYellow, 45);
            refreshCurve();

            zgc.IsEnableSelection = true;

        }

        /// <summary>
        /// "Altitude" and "Vario" get " (Pressure)" or " (Elips)" depending on pressure altitude
        /// availability, and "LD" becomes the L/D label. Since Equals compares the whole string, an
        /// already suffixed name is not extended again on later refreshes. The result is both the
        /// legend text and the key that getCurveValues and setCurveValues match by prefix.
        /// </summary>
        public void refreshCurve()
        {
            if (curvetype == null)
                this.curvetype = "Altitude";

            if (curvetype.Equals("Altitude")) curvetype += ((form1.igc.pressAltAvailable) ? " (Pressure)" : " (Elips)");
            if (curvetype.Equals("Vario")) curvetype += ((form1.igc.pressAltAvailable) ? " (Pressure)" : " (Elips)");
            if (curvetype.Equals("LD")) curvetype = "L/D (last 60 sec average)";

            // form1.utcTime hours shift every x value from fix time to display time; handleSlider
            // subtracts the same shift again.
            timemax = new XDate(form1.igc.endDate.AddHours(form1.utcTime));
            timemin = new XDate(form1.igc.startDate.AddHours(form1.utcTime));

            double[] x, y;
            this.getCurveValues(out x, out y, this.curvetype);

            this.setCurveValues(x, y, this.curvetype);

            // Each refresh returns to horizontal (time) zoom mode.
            this.zg1.IsEnableHZoom = true;
            this.zg1.IsEnableVZoom = false;
        }

        /// <summary>
        /// Records the new X range after a user zoom, so a later switch to another curve type keeps
        /// the same time window.
        /// </summary>
        private void zoomHandler(ZedGraphControl zg, ZoomState zoo1, ZoomState zoo2)
        {
            if (isInitialized)
            {
                this.xmin = pane.XAxis.Scale.Min;
                this.xmax = pane.XAxis.Scale.Max;
                this.isXScaleDone = true;
            }
        }

        /// <summary>
        /// In horizontal mode the Y axis is forced back to the stored range, so zooming in time
        /// does not rescale values. In vertical mode the new Y range is stored, so the slider line
        /// follows it.
        /// </summary>
        private void zg1_Axis(GraphPane pane)
        {
            if (isInitialized && zg1.IsEnableHZoom)
            {
                pane.YAxis.Scale.Min = this.ymin;
                pane.YAxis.Scale.Max = this.ymax;
            }
            else if (isInitialized && zg1.IsEnableVZoom)
            {
                this.ymin = pane.YAxis.Scale.Min;
                this.ymax = pane.YAxis.Scale.Max;
            }
            
        }




        /// <summary>
        /// Adds print preview and zoom-axis toggle items and removes ZedGraph's "undo_all" and
        /// "unzoom" entries. It also attaches undo to "set_default", so resetting drops the saved X
        /// range and redraws.
        /// </summary>
        private void MyContextMenuBuilder(ZedGraphControl control,
            ContextMenuStrip menuStrip, Point mousePt,
            ZedGraphControl.ContextMenuObjectState objState)
        {
            // add a "Preview Print" item to the end of the context menu
            ToolStripMenuItem preview = new ToolStripMenuItem();
            preview.Name = "Print Preview";
            preview.Tag = "Print Preview";
            preview.Text = "Preview Print";
            preview.Click += new EventHandler(this.preview);
            menuStrip.Items.Add(preview);
            
            ToolStripMenuItem zoomtoggle = new ToolStripMenuItem();
            zoomtoggle.Name = "Toggle Zoom Axis";
            zoomtoggle.Tag = "Toggle Zoom Axis";
            zoomtoggle.Text = "Toggle Zoom Axis";
            zoomtoggle.Click += new EventHandler(this.zoomToggle);
            menuStrip.Items.Add(zoomtoggle);

            // Menüpunkte loeschen
            try
            {
                // Each loop stops right after Remove, because enumerating a changed collection
                // throws. Any exception in these loops is written to the console, and the items
                // added above stay.
                foreach (ToolStripMenuItem item in menuStrip.Items)
                {
                    if ((string)item.Tag == "undo_all")
                    {
                        menuStrip.Items.Remove(item);
                        break;
                    }
                }
                foreach (ToolStripMenuItem item in menuStrip.Items)
                {
                    if ((string)item.Tag == "unzoom")
                    {
                        menuStrip.Items.Remove(item);
                        break;
                    }
                }
                foreach (ToolStripMenuItem item in menuStrip.Items)
                {
                    if ((string)item.Tag == "set_default")
                    {
                        item.Click += new EventHandler(this.undo);
                    }

                }

            }
            catch (Exception ex)
            {
                System.Console.Out.WriteLine("DIAG FEHLER BEI MENU" + ex.Message);
            }



        }

        /// <summary>
        /// Switches between time zooming and value zooming; zg1_Axis reads these flags to decide
        /// which Y range wins.
        /// </summary>
        private void zoomToggle(object o, EventArgs e)
        {
            if (this.zg1.IsEnableHZoom)
            {
                this.zg1.IsEnableHZoom = false;
                this.zg1.IsEnableVZoom = true;
            }
            else
            {
                this.zg1.IsEnableHZoom = true;
                this.zg1.IsEnableVZoom = false;
            }
                
        }
        private void preview(object o, EventArgs e)
        {
            zg1.DoPrintPreview();
        }
        /// <summary>
        /// Clears the stored X range so setXScale falls back to the whole flight, then rebuilds the
        /// curve.
        /// </summary>
        private void undo(object o, EventArgs e)
        {
            isXScaleDone = false;
            this.refreshCurve();
        }


        /// <summary>
        /// Converts a fix time into a display-time XDate with the same shift as getCurveValues.
        /// </summary>
        public void setSlider(DateTime time)
        {
            XDate dtime = new XDate(time.AddHours(form1.utcTime));
            double x = dtime;
            setSlider(x);
        }
        

        /// <summary>
        /// Clamps x into [timemin, timemax]. If x lies outside the visible range, the window is
        /// recentred on x with its width kept: visible 10:00–10:20 and x at 10:30 gives
        /// 10:20–10:40. The slider is a two-point vertical curve from ymax to ymin, reused while it
        /// is in the curve list and re-added after setCurveValues clears the list.
        /// </summary>
        public void setSlider(double x)
        {
            // Before CreateGraph has run there is no pane to draw on.
            if (this.pane == null)
                return;

            if (x < timemin) x = timemin;
            if (x > timemax) x = timemax;

            if ((x < this.pane.XAxis.Scale.Min) || (x > this.pane.XAxis.Scale.Max))
            {
                double width = this.pane.XAxis.Scale.Max - this.pane.XAxis.Scale.Min;
                this.pane.XAxis.Scale.Max = x + width * 0.5;
                this.pane.XAxis.Scale.Min = x - width * 0.5;
                
            }
            if (this.pane.CurveList.Contains(this.slider))
            {
                slider.Clear();
                slider.AddPoint(x, this.ymax);
                slider.AddPoint(x, this.ymin);
            }
            else
            {
                PointPairList list = new PointPairList();
                list.Add(new PointPair(x, this.ymax));
                list.Add(new PointPair(x, this.ymin));
                slider = pane.AddCurve("Slider", list, Color.DarkOrange, SymbolType.None);
            }
            slider.Label.IsVisible = false;
            this.zg1.Invalidate();
        }

        

        /// <summary>
        /// Returning false lets ZedGraph run its own mouse handling, such as panning and the
        /// context menu, as well.
        /// </summary>
        private bool zg1_MouseDownEvent(ZedGraphControl sender, MouseEventArgs e)
        {
            sliderOn = true;
            if (e.Button == MouseButtons.Left)
                this.handleSlider(sender, e);
            return false;
        }

        private bool zg1_MouseMoveEvent(ZedGraphControl sender, MouseEventArgs e)
        {
            if (!sliderOn || e.Button != MouseButtons.Left)
                return false;

            this.handleSlider(sender, e);
            
            return false;
        }

        private bool zg1_MouseUpEvent(ZedGraphControl sender, MouseEventArgs e)
        {
            sliderOn = false;
            return false;
        }

        /// <summary>
        /// Does nothing while the main time trackbar is disabled. FindChartRect gives null outside
        /// the plot area, so clicks on axes or margins do not move time.
        /// </summary>
        private void handleSlider(ZedGraphControl sender, MouseEventArgs e)
        {
            if (!form1.trackBarTime.Enabled)
                return;

            PointF mousePt = new PointF(e.X, e.Y);
            GraphPane mypane = sender.MasterPane.FindChartRect(mousePt);
            if (mypane != null)
            {
                double x, y;
                mypane.ReverseTransform(mousePt, out x, out y);
                this.setSlider(x);
                XDate xdate = new XDate(x);
                // Removes the display-time shift before handing the time to the main form with
                // source "DIAGFORM".
                DateTime pointtime = xdate.DateTime.AddHours(-form1.utcTime);
                form1.changeTime(pointtime, "DIAGFORM");
                

            }
        }

        /// <summary>
        /// Builds one (x, y) pair per plotted fix, choosing the value by curvetype prefix.
        /// Altitude, vario and velocity pass through Units conversion; ENL, thermalling and L/D
        /// values are used as stored. A curvetype matching no prefix leaves y at zero.
        /// </summary>
        private void getCurveValues(out double[] x, out double[] y, string curvetype)
        {


            x = new double[coordinates.Count];
            y = new double[coordinates.Count];

            double value = 0.0;
            for (int i = 0; i < coordinates.Count; i++)
            {
                FixInfo fi = (FixInfo)coordinates[i];
                x[i] = new XDate(fi.date.AddHours(form1.utcTime));
                if (curvetype.StartsWith("Alt"))
                {
                    value = (form1.igc.pressAltAvailable) ? fi.pressAlt : fi.elipsAlt;
                    y[i] = Units.Instance.getAlti(value);
                }
                else if (curvetype.StartsWith("Var"))
                {
                    value = fi.vario;
                    y[i] = Units.Instance.getVario(value);
                }
                else if (curvetype.StartsWith("Velo"))
                {
                    value = fi.velocity;
                    y[i] = Units.Instance.getVelo(value);
                }
                else if (curvetype.StartsWith("ENL"))
                {
                    y[i] = fi.enl;
                }
                else if (curvetype.StartsWith("Thermalling"))
                {
                    y[i] = fi.cycling;
                }
                else if (curvetype.StartsWith("ThermalsAnd"))
                {
                    y[i] = fi.cycleandeights;
                }
                else if (curvetype.StartsWith("L/D"))
                {
                    // L/D outside 0..70 is plotted as 0, so 85 or -3 give 0 while 70 stays 70.
                    if (fi.ldav < 0 || fi.ldav > 70)
                        y[i] = 0;
                    else
                        y[i] = fi.ldav;
                }
            }


        }

        /// <summary>
        /// The default window runs from the first fix minus 10 minutes to the last fix plus 10
        /// minutes in display time, which needs at least one coordinate. AxisChange recomputes the
        /// automatic Y range that setCurveValues reads afterwards.
        /// </summary>
        private void setXScale()
        {
            if (this.isXScaleDone)
            {
                this.pane.XAxis.Scale.Min = xmin;
                this.pane.XAxis.Scale.Max = xmax;
            }
            else
            {
                pane.XAxis.Scale.Min = new XDate(((FixInfo)coordinates[0]).date.AddMinutes(-10).AddHours(form1.utcTime));
                pane.XAxis.Scale.Max = new XDate(((FixInfo)coordinates[coordinates.Count - 1]).date.AddMinutes(10).AddHours(form1.utcTime));
            }
            pane.XAxis.Title.Text = "Time " + form1.utcString;
            zg1.AxisChange();

        }



        /// <summary>
        /// The order matters. isInitialized is cleared so the handlers ignore the rebuild, the zoom
        /// history is reset, old curves are cleared and the new curve added. setXScale then runs
        /// AxisChange, and ymin/ymax are read from the recomputed Y axis before the slider is drawn
        /// at the main form's current fix.
        /// </summary>
        private void setCurveValues(double[] x, double[] y, string curvetype)
        {
            isInitialized = false;
            zg1.ZoomOutAll(pane);
            if (curve != null)
            {
                // Clearing the whole list also removes the slider; setSlider below adds a new one.
                zg1.GraphPane.CurveList.Clear();
            }
            if (curvetype.StartsWith("L/D"))
            {
                // L/D is drawn as filled circles without a connecting line; every other type is
                // drawn as a red line.
                curve = pane.AddCurve(curvetype, x, y, Color.Blue, SymbolType.Circle);
                LineItem line = (LineItem)curve;
                line.Line.IsVisible = false;
                line.Symbol.Fill = new Fill(Color.Firebrick);
            }
            else
            {
                curve = pane.AddCurve(curvetype, x, y, Color.Red, SymbolType.None);
            }
            
            this.setXScale();

            isInitialized = true;
            ymin = pane.YAxis.Scale.Min;
            ymax = pane.YAxis.Scale.Max;
            this.setSlider(form1.currentFix.date);

            if (curvetype.StartsWith("Alt"))
            {
                pane.YAxis.Title.Text = Units.Instance.UnitAltLong;

            }
            else if (curvetype.StartsWith("Var"))
            {
                pane.YAxis.Title.Text = Units.Instance.UnitVario;
            }
            else if (curvetype.StartsWith("Velo"))
            {
                pane.YAxis.Title.Text = Units.Instance.UnitVelos;
            }
            else if (curvetype.StartsWith("ENL"))
            {
                pane.YAxis.Title.Text = "ENL";
            }
            else if (curvetype.StartsWith("Thermalling"))
            {
                pane.YAxis.Title.Text = "Left - Right Thermalling";
            }
            else if (curvetype.StartsWith("ThermalsAnd"))
            {
                pane.YAxis.Title.Text = "Thermalling and Slope";
            }
            else if (curvetype.StartsWith("L/D"))
            {
                pane.YAxis.Title.Text = "L/D averaged";
            }
            


            zg1.Invalidate();
        }

        /// <summary>
        /// The button's Name is used as the curve type, so button names must match the prefixes
        /// checked in refreshCurve and getCurveValues.
        /// </summary>
        private void buttonalt_Click(object sender, System.EventArgs e)
        {
            this.curvetype = ((Button)sender).Name;
            this.refreshCurve();
            this.zg1.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The chart fills the left area, and the seven buttons on the right all go to
        /// buttonalt_Click. ZoomButtons is None, which leaves the left mouse button free for the
        /// slider, and the chart's mouse handlers are attached here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiagForm));
            this.zg1 = new ZedGraph.ZedGraphControl();
            this.Altitude = new System.Windows.Forms.Button();
            this.Vario = new System.Windows.Forms.Button();
            this.ENL = new System.Windows.Forms.Button();
            this.Velocity = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.Thermalling = new System.Windows.Forms.Button();
            this.ThermalsAndSlope = new System.Windows.Forms.Button();
            this.LD = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // zg1
            // 
            this.zg1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.zg1.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.zg1.IsEnableVZoom = false;
            this.zg1.Location = new System.Drawing.Point(0, 0);
            this.zg1.Margin = new System.Windows.Forms.Padding(0);
            this.zg1.Name = "zg1";
            this.zg1.ScrollGrace = 0;
            this.zg1.ScrollMaxX = 0;
            this.zg1.ScrollMaxY = 0;
            this.zg1.ScrollMaxY2 = 0;
            this.zg1.ScrollMinX = 0;
            this.zg1.ScrollMinY = 0;
            this.zg1.ScrollMinY2 = 0;
            this.zg1.Size = new System.Drawing.Size(547, 164);
            this.zg1.TabIndex = 0;
            this.toolTip1.SetToolTip(this.zg1, "Left Button - Time Control\r\nMiddle Button - Pan\r\nRight Button - Menu\r\nMousewheel - Zoom");
            this.zg1.ZoomButtons = System.Windows.Forms.MouseButtons.None;
            this.zg1.MouseDownEvent += new ZedGraph.ZedGraphControl.ZedMouseEventHandler(this.zg1_MouseDownEvent);
            this.zg1.MouseUpEvent += new ZedGraph.ZedGraphControl.ZedMouseEventHandler(this.zg1_MouseUpEvent);
            this.zg1.MouseMoveEvent += new ZedGraph.ZedGraphControl.ZedMouseEventHandler(this.zg1_MouseMoveEvent);
            // 
            // Altitude
            // 
            this.Altitude.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Altitude.Location = new System.Drawing.Point(562, 4);
            this.Altitude.Name = "Altitude";
            this.Altitude.Size = new System.Drawing.Size(36, 20);
            this.Altitude.TabIndex = 1;
            this.Altitude.Text = "Alt.";
            this.toolTip1.SetToolTip(this.Altitude, "Altitude");
            this.Altitude.UseVisualStyleBackColor = true;
            this.Altitude.Click += new System.EventHandler(this.buttonalt_Click);
            // 
            // Vario
            // 
            this.Vario.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Vario.Location = new System.Drawing.Point(562, 27);
            this.Vario.Name = "Vario";
            this.Vario.Size = new System.Drawing.Size(36, 20);
            this.Vario.TabIndex = 2;
            this.Vario.Text = "Var.";
            this.toolTip1.SetToolTip(this.Vario, "Vario");
            this.Vario.UseVisualStyleBackColor = true;
            this.Vario.Click += new System.EventHandler(this.buttonalt_Click);
            // 
            // ENL
            // 
            this.ENL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ENL.Location = new System.Drawing.Point(562, 49);
            this.ENL.Name = "ENL";
            this.ENL.Size = new System.Drawing.Size(36, 20);
            this.ENL.TabIndex = 3;
            this.ENL.Text = "ENL";
            this.toolTip1.SetToolTip(this.ENL, "Engine Noise Level");
            this.ENL.UseVisualStyleBackColor = true;
            this.ENL.Click += new System.EventHandler(this.buttonalt_Click);
            // 
            // Velocity
            // 
            this.Velocity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Velocity.Location = new System.Drawing.Point(562, 71);
            this.Velocity.Name = "Velocity";
            this.Velocity.Size = new System.Drawing.Size(36, 20);
            this.Velocity.TabIndex = 4;
            this.Velocity.Text = "Velo.";
            this.toolTip1.SetToolTip(this.Velocity, "Velocity");
            this.Velocity.UseVisualStyleBackColor = true;
            this.Velocity.Click += new System.EventHandler(this.buttonalt_Click);
            // 
            // toolTip1
            // 
            this.toolTip1.IsBalloon = true;
            // 
            // Thermalling
            // 
            this.Thermalling.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Thermalling.Location = new System.Drawing.Point(562, 93);
            this.Thermalling.Name = "Thermalling";
            this.Thermalling.Size = new System.Drawing.Size(36, 20);
            this.Thermalling.TabIndex = 5;
            this.Thermalling.Text = "Cycl.";
            this.toolTip1.SetToolTip(this.Thermalling, "Thermalling");
            this.Thermalling.UseVisualStyleBackColor = true;
            this.Thermalling.Click += new System.EventHandler(this.buttonalt_Click);
            // 
            // ThermalsAndSlope
            // 
            this.ThermalsAndSlope.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ThermalsAndSlope.Location = new System.Drawing.Point(562, 115);
            this.ThermalsAndSlope.Name = "ThermalsAndSlope";
            this.ThermalsAndSlope.Size = new System.Drawing.Size(36, 20);
            this.ThermalsAndSlope.TabIndex = 6;
            this.ThermalsAndSlope.Text = "Cy+";
            this.toolTip1.SetToolTip(this.ThermalsAndSlope, "Thermalling & Eights");
            this.ThermalsAndSlope.UseVisualStyleBackColor = true;
            this.ThermalsAndSlope.Click += new System.EventHandler(this.buttonalt_Click);
            // 
            // LD
            // 
            this.LD.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.LD.Location = new System.Drawing.Point(562, 137);
            this.LD.Name = "LD";
            this.LD.Size = new System.Drawing.Size(36, 20);
            this.LD.TabIndex = 7;
            this.LD.Text = "L/D";
            this.toolTip1.SetToolTip(this.LD, "L/D");
            this.LD.UseVisualStyleBackColor = true;
            this.LD.Click += new System.EventHandler(this.buttonalt_Click);
            // 
            // DiagForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(610, 164);
            this.Controls.Add(this.LD);
            this.Controls.Add(this.ThermalsAndSlope);
            this.Controls.Add(this.Thermalling);
            this.Controls.Add(this.Velocity);
            this.Controls.Add(this.ENL);
            this.Controls.Add(this.Vario);
            this.Controls.Add(this.Altitude);
            this.Controls.Add(this.zg1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(240, 5);
            this.Name = "DiagForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Diagram";
            this.Load += new System.EventHandler(this.DiagForm_Load);
            this.ResumeLayout(false);

        }
    }
}
