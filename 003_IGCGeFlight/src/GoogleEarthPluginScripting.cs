/*
 * Bridges the WinForms flight viewer to Earth-plugin functions in a page hosted in an embedded web
 * browser. It drives that page by calling named JavaScript functions with argument arrays. The
 * constructor loads the page and registers this object as the script host, and the page reports
 * back through the init callbacks. Until the success callback runs, script calls have no plugin
 * behind them. Every call goes through scriptExec or scriptExecRet, which marshal onto the form's
 * UI thread and log and swallow exceptions. The layer tree classes mirror KML features or plugin
 * layers as TreeNodes keyed by node Name, so tree check events can be mapped back to the plugin.
 */
using System;
using System.Windows.Forms;
using GEPlugin;
using UtilLib;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Collections;
using System.Reflection;
using System.Xml;

namespace IGCGeFlight
{
    /// <summary>
    /// ComVisible is required because the instance is assigned to the browser's ObjectForScripting,
    /// which lets page script call its public methods.
    /// </summary>
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    [ComVisible(true)]
    public class GoogleEarthPluginScripting : GoogleEarthApi
    {
        private const string PLUGIN_URL = "https://www.pluginhost.example/plugin/pluginhost3.html";
        /// <summary>
        /// Set to true only by JSInitSuccessCallback_.
        /// </summary>
        public bool pluginLoaded = false;
        private static readonly String decimalFormat = "0.00";
        private Form1 form1;
        public GoogleEarthLayersOptionScript gooMy = null;
        public GoogleEarthLayersTempScript gooTP = null;
        public GoogleEarthLayersDbScript gooDB = null;
        public GoogleEarthLayersFavsScript gooFV = null;
        public bool Sun = false;
        /// <summary>
        /// Last speed pushed to the page; a setCamera call with the same speed skips the setSpeed
        /// call, so the initial 5.0 is never sent explicitly.
        /// </summary>
        private double flyspeed = 5.0;
        /// <summary>
        /// Argument buffer reused by every setCamera call; it holds seven slots in the order the
        /// page's setCamera expects.
        /// </summary>
        private Object[] pars = new Object[7];
        private Hashtable balloons = new Hashtable();
        private Hashtable features = new Hashtable();
        private bool bBank = true;
        private string dateTimeFormat = "yyyy-MM-ddTHH:mm:ss";
        private YWPerfTimer perf = YWPerfTimer.Instance;


        /// <summary>
        /// Navigation is asynchronous, so the plugin is not ready when the constructor returns;
        /// readiness is signalled later through the init callbacks.
        /// </summary>
        public GoogleEarthPluginScripting(Form1 form1)
        {
            Console.Out.WriteLine("Enter Google Plugin Constructor");
            this.form1 = form1;
            form1.googlePluginBrowser.Navigate(PLUGIN_URL);
            form1.googlePluginBrowser.ObjectForScripting = this;
            Sun = form1.checkLayers.Checked;
        }
        
        /// <summary>
        /// Runs once the page reports a loaded plugin: it logs the three version strings, marks the
        /// plugin loaded, lets the form continue its startup, and only then applies the page's
        /// default options.
        /// </summary>
        public void JSInitSuccessCallback_(object pluginInstance)
        {
            Console.Out.WriteLine("GE Plugin Version: " + (string)scriptExecRet("getPluginVersion", null));
            Console.Out.WriteLine("GE API    Version: " + (string)scriptExecRet("getApiVersion", null));
            Console.Out.WriteLine("GE Earth  Version: " + (string)scriptExecRet("getEarthVersion", null));

            pluginLoaded = true;
            form1.startGoogleCallback();        
            scriptExec("setDefaultOptions", null);
        }

         /// <summary>
         /// Reports a failed plugin load to the console and in a message box; pluginLoaded stays
         /// false.
         /// </summary>
         public  void JSInitFailureCallback_(String error)
        {                
                 Console.Out.WriteLine("GE Plugin Callback NOT Successful: " + error);
                 MessageBox.Show("Error: " + error, "Plugin Load Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        public void setBanking(bool bBank)
        {
            this.bBank = bBank;
        }

        public String getVersion() //scripting
        {
            return (String)scriptExecRet("getEarthVersion",null);
        }


        /// <summary>
        /// Turns the version string into a decimal from its first two dot-separated parts: the
        /// minor part is divided by ten until it drops below 1 and is then added to the major part.
        /// </summary>
        public decimal getnumericVersion()//scripting
        {
            decimal decVersion = 0.0M;
            String strVersion = (string)scriptExecRet("getEarthVersion", null);
            String[] parts = strVersion.Split(new Char[] {'.'});

            if (parts.Length > 0)
            {
                decVersion = decimal.Parse(parts[0]);
            }
            if (parts.Length > 1)
            {
                decimal tdec = decimal.Parse(parts[1]);       
                // Example: "7.12.3" gives major 7 and minor 12, and the loop makes 12 -> 1.2 ->
                // 0.12, so the result is 7.12; a minor of 0 is added unchanged.
                while (tdec >= 1.0M ) {
                    tdec  = tdec * 0.1M;
                }     
                decVersion += tdec;
            }

            return decVersion;
        }

        public bool isOnline()
        {
            return true;
        }

        public void setCamera(double lat, double lon, double alt, double tilt, double kurs, double speed)
        {
            setCamera(lat, lon, alt, tilt, kurs, speed, 0, false);
        }
        /// <summary>
        /// The page receives heading before tilt, which is the reverse of this method's parameter
        /// order; the db flag is passed through unchanged as the seventh argument.
        /// </summary>
        public void setCamera(double lat, double lon, double alt, double tilt, double kurs, double speed, double roll,bool db)
        {                      
            if (speed != flyspeed)
            {
                flyspeed = speed;
                Object[] args = new Object[1];
                args[0] = speed;
                scriptExec("setSpeed", args);
            } 
            // When banking is switched off through setBanking, every camera update is sent with
            // zero roll.
            roll = bBank ? roll : 0.0;

            perf.duration();
            pars[0] = lat;
            pars[1] = lon;
            pars[2] = alt;
            pars[3] = kurs;
            pars[4] = tilt;
            pars[5] = roll;
            pars[6] = db;  
            scriptExec("setCamera", pars);

        }

        public void quit()
        {
        }

        public void setRenderWindow(int width,int height)
        {}        
     
        /// <summary>
        /// Creates a fresh wrapper for the named layer each time and stores it in the matching
        /// field; checkLayerEvent and isVisible use those fields, so this must have run for a layer
        /// before its events arrive.
        /// </summary>
        public TreeNode getLayerTreeNode(string strLayer) //Scripting
        {
            if (strLayer.Equals("TEMP"))
            {
                gooTP = new GoogleEarthLayersTempScript(this);
                return gooTP.getNodes();
            }
            else if (strLayer.Equals("DB"))
            {
                 gooDB = new GoogleEarthLayersDbScript (this);
                return gooDB.getNodes();
            }
            else if (strLayer.Equals("MY"))
            {
                 gooMy = new GoogleEarthLayersOptionScript (this);
                 return gooMy.getNodes();
            }
            else if (strLayer.Equals("FAVS"))
            {
                gooFV = new GoogleEarthLayersFavsScript(this);
                return gooFV.getNodes();
            }
            else
            {
                Console.Out.WriteLine("GETLAYER: Unknown Layer "+ strLayer);
            }
            // Unknown layer names get a placeholder "Unknown" node instead of null, so callers can
            // always add the result to a tree.
            return new TreeNode("Unknown");        
        }

        public void loadKml(String kml) //scripting kein caching
        {
            Object[] args = new Object[1];
            args[0] = kml;
            scriptExec("loadKmlStr", args);
        }

        //Scripting
        public void loadKml(String kml,String defname)
        {              
            // cut dirname; the extension is the part after the file name's last dot, if any
            int i2 = defname.LastIndexOf("\\");
            int i1 = defname.LastIndexOf(".");
            // Example: "C:\\logs\\flight01.kml" strips ".kml" here and the directory on the next
            // line, leaving "flight01"; without a backslash, i2 is -1 and the whole name is kept.
            if (i1 > i2) defname = defname.Substring(0,i1);
            defname = defname.Substring(i2+1, defname.Length-i2-1);
            // Names longer than 15 characters are cut to their first 14.
            if (defname.Length > 15)
            {
                    defname = defname.Substring(0, 14);
            }

            Object[] args = new object[2];
            args[0] = kml;
            args[1] = defname;
            scriptExec("loadKmlStrWithName", args);            
        }
        
        public Object getPluginConst(String arg) //Scripting
        {
            Object[] args = new Object[1];
            args[0] = arg;
         return scriptExecRet("getPluginConstant", args);
        }

        public Object getPluginStateParm(String arg) //Scripting
        {
            Object[] args = new Object[1];
            args[0] = arg;
            return scriptExecRet("getPluginStateParm", args);
        }

        public void setPluginStateParm(String arg,int onoff) // Scripting
        {
            Object[] args = new Object[2];
            args[0] = arg;
            args[1] = onoff;
            scriptExec("setPluginStateParm", args);
        }

        public void enableLayer(String name,int onoff) //Scripting
        {
            Object[] args = new Object[2];
            args[0] = name;
            args[1] = onoff;
            scriptExec("enableLayer", args);
        }

        //Scripting
        public Object buildKmlTree() {
            return scriptExecRet("buildTree", null);                       
        }

        /// <summary>
        /// Tree node ids count from 1, while the page's feature indexes count from 0, hence the
        /// subtraction.
        /// </summary>
        public  void checkFeatureById(int id,int onoff){ //scripting
            Object[] args = new Object[2];
            args[0] = id-1;
            args[1] = onoff;
            scriptExec("checkFeatureById",args);
        }

        //Scripting -1 Hour to cover takeoff
        public void setPluginTime(DateTime time,bool andSpan) {
            // With andSpan, the visible time span runs from one hour before the given time to 1.5
            // days after it.
            if (andSpan)
            {
                DateTime startTime = time.AddHours(-1);

                // The time is formatted as is and labelled with a +00:00 offset; no time zone
                // conversion happens here.
                String sTime = startTime.ToString(dateTimeFormat) + "+00:00";
                String eTime = time.AddDays(1.5).ToString(dateTimeFormat) + "+00:00";
                Object[] args = new Object[2];
                args[0] = sTime;
                args[1] = eTime;
                scriptExec("setPluginTimeSpan", args);
            }
            

            // The current plugin time is set on every call, after the span if one was requested.
            String pluginTime = time.ToString(dateTimeFormat) + "+00:00";
            Object[] args2 = new Object[1];
            args2[0] = pluginTime;
            scriptExec("setPluginTime", args2);
        }

        //Scripting
        public bool toggleVisibility(String featureName,ref int toggle){
            
            // "TemporaryPlaces" toggles all temporary features at once; toggle is passed through
            // and not updated.
            if (featureName.Equals("TemporaryPlaces"))
            {
                Object[] args = new Object[1];
                 args[0] = toggle;
                scriptExec("toggleVisAll",args);
                return true;
            }
            else
            {
                Object[] args = new Object[2];
                 args[0] = featureName;
                 args[1] = toggle;
                int ret = (int)scriptExecRet("toggleVis", args);
                // A result of 10 from the page makes this return false and leaves toggle
                // unchanged; any other result becomes the new toggle value for the caller.
                if (ret == 10) return false;
                toggle = ret;
                return true;
            }           
        }

        //Scripting
        public void addIFRKml(String url) {
            Object[] args = new Object[1];
            args[0] = url;
            scriptExecRet("addIFRKml", args);
        }

      
        public bool toggleVisibility(String featureName,int toggle) {
            return toggleVisibility(featureName,ref toggle);
        }

        public bool toggleVisRecursive(String featureName,int toggle) {

            // Values of 10 and above address the temporary tree instead of the page: 11 becomes
            // checkNodeByTitle(title, 1).
            if (toggle >= 10)
            {
                toggleTempNode(featureName, toggle);
                return true;
            }
            // Children are toggled with the value the page returned for the parent, so they follow
            // the parent's new state.
            if (!toggleVisibility(featureName,ref toggle)) return false;

            Object[] args = new Object[2];
            args[0] = featureName;
            args[1] = toggle;
            scriptExec("toggleVisAllChilds", args);
            return true;
        }

        public double getElevationExaggeration() {
            return 1.0;
        }
        
        public void setElevationExaggeration(double arg) {
        }
        
       //Scripting
        public void openKmlFile(String fname) {      
            XmlDocument doc = XMLHelper.fromXmlFile(fname);
            String buf = XMLHelper.toXmlString(doc);
            loadKml(buf, fname);
        }

        public void setLayerWindow(int width, int height)
        {
        }

        //Scripting
        public bool isVisible(String featureName) {            
            // Uses the temporary layer wrapper, so getLayerTreeNode("TEMP") must have run first.
            return gooTP.isChecked(featureName);                  
        }

         public void setFView(String featureName, double speed) {
             Object[] args = new Object[2];
             args[0] = featureName;
             args[1] = speed;
             scriptExec("doFeatureView", args);          
         }

         public void getCameraPos(ref double lon, ref double lat) {
            Object[] args = new Object[1];
             args[0] = "LON";
            // The two coordinates come from separate script calls that share the same argument
            // array, longitude first.
            lon    = (double)scriptExecRet("getCameraParm", args);
            args[0] = "LAT";
            lat  = (double)scriptExecRet("getCameraParm", args);
         }

        private void toggleTempNode(String title,int id)
        {
            gooTP.checkNodeByTitle(title, id - 10);
        }

        /// <summary>
        /// Sends a tree check event to the layer wrapper that built the tree, using the same layer
        /// names as getLayerTreeNode.
        /// </summary>
        public void checkLayerEvent(String strLayer,TreeNode node)
        {
            if (strLayer.Equals("TEMP"))
            {
                // eventCheckLayer is false while the temporary layer handles the event and true
                // afterwards; if checkEvent throws, it stays false.
                form1.eventCheckLayer = false;
                gooTP.checkEvent(node);
                form1.eventCheckLayer = true;
            }
            else if (strLayer.Equals("DB"))
            {
                gooDB.checkEvent(node);
            }
            else if (strLayer.Equals("MY"))
            {
                gooMy.checkEvent(node);
            }
            else if (strLayer.Equals("FAVS"))
            {
                gooFV.checkEvent(node);
            }
            else
            {
                Console.Out.WriteLine("CheckNode: Unknown Layer " + strLayer);
            }
        }

        public void showLayerBalloon(String strLayer,TreeNode node)
        {
            if (strLayer.Equals("TEMP"))
            {
                Object[] args = new Object[1];
                // Node names hold 1-based counters; the root "0" maps to -1 and is skipped.
                int i = int.Parse(node.Name)-1;
                // The root node, or any node named "0", is ignored here.
                if (i < 0) return;
                args[0] = i;
                scriptExec("showFeatureBalloon", args);
            }
            else
            {
                Console.Out.WriteLine("ShowLayerBalloon: Unknown Layer " + strLayer);
            }
        }

        public void showBalloon(String text,String id,int toggle)
        {            
            Object[] args = new Object[3];
            args[0] = text;
            args[1] = id;
            args[2] = toggle;
            scriptExec("showBalloon", args);
                   
        }

        public String getInterfaceName()
        {
            return "PLUGIN";
        }

        /// <summary>
        /// Fire-and-forget call of a page function; failures are logged and never reach the caller.
        /// </summary>
        private void scriptExec(String scriptName, Object[] args)
        {
            if (form1.checkDebug.Checked)
            {
                String buffer = "";
                for (int i = 0; args != null && i < args.Length;i++ )
                {
                    // Debug output cuts each argument to 15 characters; args may be null for
                    // functions without parameters.
                    String s = args[i].ToString();
                    if (s.Length > 15) s = s.Substring(0, 15);
                    buffer += " ARG " + i + " " + s;
                 }
                Console.Out.WriteLine("SCRIPT:  " + scriptName+ " Args: "+buffer );
            }

            try
            {
                MethodInvoker method = new MethodInvoker(delegate()
               {
                   form1.googlePluginBrowser.Document.InvokeScript(scriptName, args);
               });
               // InvokeScript has to run on the thread that owns the browser, so calls from other
               // threads are marshalled through the form's synchronous Invoke.
               if (form1.InvokeRequired) form1.Invoke(method);
               else method();
              
            }
            catch (Exception ex)
            {
                Console.Out.WriteLine("SCRIPTEXEC EXCEPTION: " + ex.Message);
            }
        }

        /// <summary>
        /// Same dispatch as scriptExec but keeps the script's return value.
        /// </summary>
        private Object scriptExecRet(String scriptName,Object[] args)
        {
            Object retobject = null;
            if (form1.checkDebug.Checked)
            {
                String buffer = "";
                for (int i = 0; args != null && i < args.Length; i++)
                {
                    String s = args[i].ToString();
                    if (s.Length > 15) s = s.Substring(0, 15);
                    buffer += " ARG " + i + " " + s;
                }
                Console.Out.WriteLine("SCRIPT RET:  " + scriptName + " Args: " + buffer);
            }
            try
            {
                MethodInvoker method = new MethodInvoker(delegate()
                {
                    // Because Invoke blocks until the delegate has run, retobject is assigned
                    // before the method returns.
                    retobject = form1.googlePluginBrowser.Document.InvokeScript(scriptName, args);
                });
                if (form1.InvokeRequired) form1.Invoke(method);
                else method();
            }
            catch (Exception ex)
            {
                Console.Out.WriteLine("SCRIPTEXECRET EXCEPTION: " + scriptName + " ERROR: " + ex.Message);
            }
            // Null is returned when the script call throws, as well as when the function returns
            // nothing.
            return retobject;
        }

        
      
    }


    /// <summary>
    /// Layer Option
    /// </summary>
    public class GoogleEarthLayersTempLib
    {
        /// <summary>
        /// Maps each node's Name (a counter string) to its KML object; the root's entry is the top
        /// object list itself.
        /// </summary>
        private Hashtable layerTable = new Hashtable();
        /// <summary>
        /// Running id source: the root gets 1, and features are numbered from 2 upward in
        /// depth-first order.
        /// </summary>
        private int counter;
        private TreeNode node;
        private DateTime startTime;

        public GoogleEarthLayersTempLib(IKmlObjectList top)
        {
            initNodes(top);
        }

        /// <summary>
        /// Records the build time, creates the "Features" root and fills its children from the
        /// top-level list.
        /// </summary>
        private void initNodes(IKmlObjectList top)
        {
            counter++;
            startTime = DateTime.Now;
            node = new TreeNode("Features");
            node.Name = counter+"";
            layerTable.Add(node.Name, top);
            recursiveNodeFinder(top, node.Nodes);
        }

        public TreeNode getNodes()
        {
            return node;
        }
       
        public IKmlFeature getFeature(TreeNode node) {
            return (IKmlFeature)layerTable[node.Name];            
        }
        
        /// <summary>
        /// Only the clicked node's feature changes visibility here; descendants only have their
        /// Checked state copied. Any exception from the lookup, cast or setVisibility is ignored,
        /// and the children are still updated.
        /// </summary>
        public void checkEvent(TreeNode node)
        {
            try
            {
                IKmlFeature ftmp = (IKmlFeature)layerTable[node.Name];
                ftmp.setVisibility(node.Checked == true ? 1 : 0);
            }
            catch (Exception)
            {
                
            }
            foreach (TreeNode node2 in node.Nodes)
            {
              recursiveSetCheckedDirect(node2, node.Checked);
            }
        }

        private void recursiveSetCheckedDirect(TreeNode node,bool check)
        {
            node.Checked = check;
            foreach (TreeNode child in node.Nodes)
            {
                recursiveSetCheckedDirect(child, check);
            }
        }

  

        /// <summary>
        /// Walks a KML object list depth-first, adding one TreeNode per feature and recursing into
        /// documents and folders.
        /// </summary>
        private void recursiveNodeFinder(IKmlObjectList childs, TreeNodeCollection tnc)
        {
            // Lists with 100 or more items are left out completely, together with their subtrees.
            if (childs.getLength() < 100 )
            {
            // The limit is checked only when a list is entered, so a list started at counter 1499
            // can still add up to 99 nodes.
            if (counter < 1500)
            {
             for (int i = 0; i < childs.getLength(); i++)
              {
                 IKmlObject ob = childs.item(i);

                 IKmlFeature feat = (IKmlFeature)ob;
                 String name  = feat.getName();
                 counter++;           
                                 
                    TreeNode tn = new TreeNode(name);
                     tn.Name    = counter + "";
                    // The node's initial check mark copies the feature's visibility at build time.
                    if (feat.getVisibility() > 0)
                    {
                        tn.Checked = true;
                    }
                    tnc.Add(tn);                  
                    layerTable.Add(tn.Name,feat);
                  // Only "KmlDocument" and "KmlFolder" are expanded; every other feature type
                  // stays a leaf.
                  switch( ob.getType() ) 
                    {
                        case  "KmlDocument":
                        {
                                IKmlContainer ic = (IKmlContainer)ob;
                                recursiveNodeFinder(((IGEFeatureContainer)ic.getFeatures()).getChildNodes(), tn.Nodes); 
                                break;                           
                        }
                        case  "KmlFolder":
                        {
                         IKmlContainer ic = (IKmlContainer)ob;
                         recursiveNodeFinder(((IGEFeatureContainer)ic.getFeatures()).getChildNodes(),tn.Nodes); 
                            break;  
                        }
                    }

                    
                }
            }
            }
        }
    }

    /// <summary>
    /// Layer Option
    /// </summary>
    public class GoogleEarthLayersDbLib
    {
        /// <summary>
        /// Plugin used both for the layer id constants and for enabling layers.
        /// </summary>
        private IGEPlugin m_plugin;
        private Hashtable layerTable = new Hashtable();
        private TreeNode topnode = null;

        public GoogleEarthLayersDbLib(IGEPlugin  plugin)
        {
            m_plugin = plugin;
            initNodes();
        }

        private void initNodes()
        {
            // A fixed set of five plugin layers under a root named "TOP Node"; each child's Name
            // is the plugin's layer id, which checkEvent passes on.
            topnode = new TreeNode("Layers");
            topnode.Name = "TOP Node";
            
            TreeNodeCollection tn = topnode.Nodes;
            TreeNode ntmp = new TreeNode("Borders");
            ntmp.Name = m_plugin.LAYER_BORDERS;
            tn.Add(ntmp);

            ntmp = new TreeNode("Buildings");
            ntmp.Name = m_plugin.LAYER_BUILDINGS;
            tn.Add(ntmp);

            ntmp = new TreeNode("Low Res Buildings");
            ntmp.Name = m_plugin.LAYER_BUILDINGS_LOW_RESOLUTION;
            tn.Add(ntmp);

            ntmp = new TreeNode("Roads");
            ntmp.Name = m_plugin.LAYER_ROADS;
            tn.Add(ntmp);

            ntmp = new TreeNode("Terrain");
            ntmp.Name = m_plugin.LAYER_TERRAIN;
            // Terrain starts checked, while the others start unchecked.
            ntmp.Checked = true;
            tn.Add(ntmp);                        
        }

        public TreeNode getNodes()
        {
            return topnode;
        }
      
        public void checkEvent(TreeNode node)
        {
            // The root has no layer id, so its events are ignored; the other nodes switch their
            // layer on with 1 or off with 0.
            if (!node.Name.Equals("TOP Node"))
            {
                IKmlLayerRoot  l = (IKmlLayerRoot)m_plugin.getLayerRoot();
                l.enableLayerById(node.Name, node.Checked == true ? 1 : 0);
            }                                  
        }             
    }
}
