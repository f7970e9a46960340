using System;

using System.Windows.Forms;


namespace IGCGeFlight
{
    /// <summary>
    /// Factory Class to create GoogleEarthApi Instance. 
    /// Possibilities: 
    ///   - createOldGe()               uses Com Api
    ///   - createPluginGe()            uses Plugin API
    ///   - createPluginGeScripting()   uses Plugin scripting API
    /// </summary>
	class GoogleEarthFactory
	{
		private Form1 form1;

        /// <summary>
        /// create GoogleEarth Instance of the correct type
        /// </summary>
        /// <returns>GoogleEarth API</returns>
		public static GoogleEarthApi create(int i,Form1 form1)
		{

			
			GoogleEarthFactory sd = new GoogleEarthFactory();
			if(i == 1) {
				return sd.createPluginGeScripting(form1);
			}
			else if(i == 2) {
				return sd.createOldGe(form1);
			}
			else {
				return sd.createPluginGe(form1);
			}
		}

        /// <summary>
        /// Create GoogleEarth Instance with COM API
        /// </summary>
        /// <returns>GoogleEarth API</returns>
		public GoogleEarthApi createOldGe(Form1 form1) 
		{
			this.form1 = form1;
			form1.googlePluginBrowser.Visible = false;
			// The COM globe is given the screen bounds and then embedded into panel1 by its window
			// handle, so the plugin browser is hidden.
			System.Drawing.Rectangle r = Screen.GetBounds(form1);
			GoogleEarthCom ge = new GoogleEarthCom(r);

			ge.initializeWindows((Int32)form1.panel1.Handle,form1.panel1.Width,form1.panel1.Height) ;
			return ge;
		}


        /// <summary>
        /// Create GoogleEarth Instance with Plugin API
        /// </summary>
        /// <returns>GoogleEarth API</returns>
		public GoogleEarthApi createPluginGe(Form1 form1) 
		{
            this.form1 = form1;
			// Both plugin variants render inside the browser control, so it must be visible.
			form1.googlePluginBrowser.Visible = true;
			GoogleEarthPlugin ge = new GoogleEarthPlugin(form1);
			return ge;
		}


        /// <summary>
        /// Create GoogleEarth Instance with Plugin scripting API
        /// </summary>
        /// <returns>GoogleEarth API</returns>
        public GoogleEarthApi createPluginGeScripting(Form1 form1)
        {
            this.form1 = form1;
            form1.googlePluginBrowser.Visible = true;
            return new GoogleEarthPluginScripting(form1);
        }
    }
}
