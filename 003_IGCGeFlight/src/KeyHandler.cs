/*
 * Maps keyboard input to viewer actions on the main form. It is a singleton, so setForm must be
 * called before any key that touches the form. Arrow keys set horizontal and tilt direction flags
 * that stay set until the matching key-up. Other keys press form buttons or change speed, time and
 * altitude offset, keeping each value within its control's limits.
 */
using System;
using System.Windows.Forms;
using UtilLib;


namespace IGCGeFlight
{
    public sealed class KeyHandler
    {
        /// <summary>
        /// The only instance, created eagerly and reached through Instance.
        /// </summary>
        private static readonly KeyHandler instance = new KeyHandler();
        /// <summary>
        /// Direction while an arrow key is held: -1 for left, 1 for right, 0 when released.
        /// </summary>
        public int viewHorizon = 0;
        /// <summary>
        /// Tilt direction while an arrow key is held: -1 for up, 1 for down, 0 when released.
        /// </summary>
        public int viewTilt = 0;
        public bool isViewKeyPressed = false;    
        public double tiltfaktor = 1.7;
        private Form1 form1;



        private KeyHandler()
        {
        }
        /// <summary>
        /// Must run before key events arrive; nearly every key handler dereferences form1.
        /// </summary>
        public void setForm(Form1 form1)
        {
            this.form1 = form1;
        }
        public static KeyHandler Instance
        {
            get
            {
                return instance;
            }
        }

        public void handleKeyEvent(Object sender, Keys key)
        {
            switch (key)
            {
                case Keys.Escape:
                    FormHandler.Instance.showMainPanel(true);
                    break;
                case Keys.Left:
                    viewHorizon = -1;
                    arrowKeyPressed();
                    break;
                case Keys.Right:
                    viewHorizon = 1;
                    arrowKeyPressed();
                    break;
                case Keys.Up:
                    viewTilt = -1;
                    arrowKeyPressed();
                    break;
                case Keys.Down:
                    viewTilt = 1;
                    arrowKeyPressed();
                    break;
                case Keys.Prior: // Bild auf
                    form1.changeTime(1);
                    break;
                case Keys.Next: // Bild ab
                    form1.changeTime(-1);
                    break;
                case Keys.F1: 
                    form1.MenuItemHelp_Click(null, null);
                    break;
                case Keys.F2:
                    FormHandler.Instance.toggleMainPanel();
                    break;
                case Keys.Y:
                    // Y doubles the speed up to the control's maximum, X halves it down to its
                    // minimum, and Q resets it to 2; for example 3 becomes 6 after Y and 1.5 after
                    // X.
                    form1.speedUpDown3.Value = Math.Min(form1.speedUpDown3.Maximum,form1.speedUpDown3.Value*2);
                    break;
                case Keys.X:
                    form1.speedUpDown3.Value = Math.Max(form1.speedUpDown3.Minimum, form1.speedUpDown3.Value * (decimal)0.5);
                    break;
                case Keys.Q:
                    form1.speedUpDown3.Value = 2;
                    break;

                case Keys.Oemplus:
                    // The main keyboard and the numeric keypad plus and minus keys both move the
                    // altitude offset by 1 within the control's range.
                    form1.numericAltOffset.Value = Math.Min(form1.numericAltOffset.Maximum, form1.numericAltOffset.Value + 1);
                    break;
                case Keys.Add:
                    form1.numericAltOffset.Value = Math.Min(form1.numericAltOffset.Maximum, form1.numericAltOffset.Value + 1);
                    break;
                case Keys.OemMinus:
                    form1.numericAltOffset.Value = Math.Max(form1.numericAltOffset.Minimum, form1.numericAltOffset.Value - 1);
                    break;
                case Keys.Subtract:
                    form1.numericAltOffset.Value = Math.Max(form1.numericAltOffset.Minimum, form1.numericAltOffset.Value - 1);
                    break;
                case Keys.D:
                    form1.labelDiagramm_Click(null, null);
                    break;
                case Keys.R:
                    form1.ResetButton_Click(null, null);
                    break;
                case Keys.S:
                    form1.PlayButton_Click(null, null);
                    break;
                case Keys.O:
                    // The goto action runs only while its button is visible.
                    if (form1.buttonGoto.Visible == true)
                    {
                        form1.buttonGoto_Click(null, null);
                    }
                    break;
                case Keys.G:
                    FormHandler.Instance.detach_Gauges();
                    break;
                case Keys.H:
                    form1.MenuItemHelp_Click(null, null);
                    break;
                case Keys.I:
                    form1.buttonInfo_Click(null, null);
                    break;
                case Keys.P:
                    form1.buttonPath_Click(null, null);
                    break;
                case Keys.F:
                    form1.buttonFlight_Click(null, null);
                    break;
                case Keys.B:
                    form1.nextThermal(-1);
                    break;
                case Keys.N:
                    form1.nextThermal(1);
                    break;
                case Keys.Z:
                    form1.buttonOverview_Click(null, null);
                    break;
            }
        }

        /// <summary>
        /// Releasing one axis clears its direction; isViewKeyPressed is cleared only once both axes
        /// are back to 0, so releasing Left while Up is still held keeps it true.
        /// </summary>
        public void handleKeyEventUp(Object sender, Keys key)
        {
            switch (key)
            {
                case Keys.Left:
                case Keys.Right:
                    viewHorizon = 0;
                    if (viewTilt.Equals(0))
                    {
                        isViewKeyPressed = false;
                    }
                    break;
                case Keys.Up:
                case Keys.Down:
                    viewTilt = 0;
                    if (viewHorizon.Equals(0))
                    {
                        isViewKeyPressed = false;
                    }
                    break;
            }
        }

        /// <summary>
        /// Marks a view key as held and notifies the form after the direction field has been set.
        /// </summary>
        private void arrowKeyPressed()
        {
            isViewKeyPressed = true;
            form1.arrowKeyPressed();
        }
    }
}
