/*
 * Rearranges the layout of one Form1. It collapses or expands the first panel of the split
 * container and moves the gauges to match. In annotation mode the gauge and time panels are
 * re-parented into the left annotation panel. Otherwise a separate GaugeForm window is opened or
 * closed. init must run before any other call, because every method dereferences form1. Toggle
 * value 1 means the main panel is being hidden, 2 means it is being shown, and 0 lets
 * detach_Gauges simply flip the gauge window.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using UtilLib;


namespace IGCGeFlight
{
    class FormHandler
    {
        /// <summary>
        /// Created eagerly with the private constructor, so Instance always returns this one
        /// object.
        /// </summary>
        private static readonly FormHandler instance = new FormHandler();
        private Form1 form1;
        /// <summary>
        /// Holds the gauge window while it is open and is null otherwise; detach_Gauges also clears
        /// it once the window has been disposed.
        /// </summary>
        private GaugeForm gaugeform;



        private FormHandler()
        {
           
        }

        public static FormHandler Instance
        {
            get
            {
                return instance;
            }
        }

        public void init(Form1 form1)
        {
            this.form1 = form1;
        }

        public void toggleMainPanel()
        {
            // Panel1Collapsed is true while the panel is hidden, so passing it asks showMainPanel
            // to show a hidden panel and hide a shown one.
            showMainPanel(form1.splitContainer1.Panel1Collapsed);
        }

        public void showMainPanel(bool show)
        {
            form1.splitContainer1.Panel1Collapsed = !show;
            if (!form1.isAnnotated)
            {
                // Hiding the panel passes 1, which opens a gauge window if none exists; showing it
                // passes 2, which closes an open one.
                detach_Gauges(show ? 2 : 1);
            }
            else
            {
                move_Gauges(show ? 2 : 1);
            }
        }

        private void move_Gauges(int toggle)
        {

            if (toggle.Equals(1))
            {

                form1.panel2.Controls.Remove(form1.gaugePanel);
                form1.groupBox2.Controls.Remove(form1.panelTime);

                form1.gaugePanel.Dock = DockStyle.Top;
                form1.panelTime.Dock = DockStyle.Top;

                form1.panelAnnoLeft.Controls.Add(form1.gaugePanel);
                form1.panelAnnoLeft.Controls.Add(form1.panelTime);
                form1.panelAnnoLeft.Visible = true;
            }
            else
            {
                if (toggle.Equals(2))
                {
                    // The lookup is by control Name, so gauges already sitting in panel2 are left
                    // alone and a repeated 2 does nothing.
                    if (form1.panelAnnoLeft.Controls.ContainsKey("gaugePanel"))
                    {
                        form1.panelAnnoLeft.Controls.Remove(form1.gaugePanel);
                        form1.panelAnnoLeft.Controls.Remove(form1.panelTime);

                        form1.gaugePanel.Dock = DockStyle.None;
                        form1.panelTime.Dock = DockStyle.None;

                        form1.panel2.Controls.Add(form1.gaugePanel);
                        form1.groupBox2.Controls.Add(form1.panelTime);
                        form1.panelAnnoLeft.Visible = false;
                    }
                }
            }
        }


        public void detach_Gauges(int toggle = 0)
        {

            if (form1.isAnnotated)
            {
                return;
            }

            // A window the user closed is disposed, so the reference is dropped and the next call
            // can create a fresh one.
            if (gaugeform != null && gaugeform.IsDisposed)
            {
                gaugeform = null;
            }

            // Toggle 1 can only open and 2 can only close, while 0 opens when none exists and
            // closes otherwise.
            if (gaugeform == null && !toggle.Equals(2))
            {
                gaugeform = new GaugeForm(form1);
                gaugeform.Show();
                // Focus goes back to the main form after Show so keyboard input stays there.
                form1.Focus();
            }
            else if (gaugeform != null && !toggle.Equals(1))
            {
                gaugeform.Close();
                gaugeform.Dispose();
                gaugeform = null;
            }
        }
    }
}
