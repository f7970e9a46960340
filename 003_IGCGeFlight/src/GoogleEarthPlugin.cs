/*
 * Connects the application to the Google Earth browser plugin that is hosted in Form1's
 * WebBrowser. The constructor loads a host page and exposes this object to that page's script. The
 * script then calls JSInitSuccessCallback_ with the plugin instance, or JSInitFailureCallback_
 * with an error. Methods that use m_ge or cam depend on the success callback having run. Features
 * are found by name through a depth-first walk of the plugin's KML tree and kept in a cache. Layer
 * trees come from three helper objects, selected by the strings TEMP, DB and MY, and later calls
 * reuse those helpers.
 */
using System;
using System.Windows.Forms;
using GEPlugin;
using System.Collections;
using UtilLib;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Xml;
namespace IGCGeFlight
{
	 /// <summary>
	 /// ComVisible(true) is needed so that WebBrowser.ObjectForScripting accepts this object and
	 /// page script can call its public methods through window.external.
	 /// </summary>
	 [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
	[ComVisible(true)]
	public class GoogleEarthPlugin: GoogleEarthApi
	{
		private const String PLUGIN_URL = "http://www.flightreplay.example/plugin/pluginhost2.html";
		private IGEPlugin m_ge;
		private IKmlCamera cam;     
		public bool pluginLoaded = false;
		private Form1 form1;
		/// <summary>
		/// Holds the last fly-to speed a caller asked for, not the plugin option. It starts at 5,
		/// so a first setCamera call with speed 5 leaves the plugin option unchanged.
		/// </summary>
		private double flyspeed = 5;
		private int ALTITUDE = 0;
		private Object []objArray = new Object[6];
		/// <summary>
		/// Maps a balloon id to the balloon created for it, so showBalloon can reuse it.
		/// </summary>
		private Hashtable balloons=new Hashtable();
		/// <summary>
		/// Caches features by name. Entries are only ever added, so a name keeps pointing at the
		/// first feature found for it.
		/// </summary>
		private Hashtable features = new Hashtable();
		public  GoogleEarthLayersOptionLib gooMy;
		public GoogleEarthLayersTempLib gooTP;
		public GoogleEarthLayersDbLib gooDB;
		/// <summary>
		/// When false, setCamera forces the roll to 0.
		/// </summary>
		private bool bBank=true;

		public GoogleEarthPlugin(Form1 form1)
		{
			Console.Out.WriteLine("Enter Google Plugin Constructor");	
			this.form1 = form1;
			form1.googlePluginBrowser.Navigate(PLUGIN_URL);
			// Lets the host page's script call the public callbacks below.
			form1.googlePluginBrowser.ObjectForScripting= this;
		}
	
		
		/// <summary>
		/// Page script calls this once the plugin has loaded. It sets m_ge and cam, which the other
		/// methods rely on. It then marks the plugin as loaded and tells form1 before adjusting the
		/// status bar, scale legend and navigation control.
		/// </summary>
		public void JSInitSuccessCallback_(object pluginInstance ) 
		{
			m_ge=(IGEPlugin)pluginInstance;
			cam = (IKmlCamera)m_ge.createCamera("Def");
			ALTITUDE = m_ge.ALTITUDE_ABSOLUTE;
			Console.Out.WriteLine("GE Plugin Version: "+m_ge.getPluginVersion());
			Console.Out.WriteLine("GE API    Version: "+m_ge.getApiVersion());
			Console.Out.WriteLine("GE Earth  Version: "+m_ge.getEarthVersion());
			pluginLoaded = true;
			form1.startGoogleCallback();
			m_ge.getOptions().setStatusBarVisibility(1);
			m_ge.getOptions().setScaleLegendVisibility(1);
			m_ge.getNavigationControl().setVisibility(m_ge.VISIBILITY_AUTO);
		
		}
		public void JSInitFailureCallback_(String error) 
		{
			Console.Out.WriteLine("GE Plugin Callback NOT Successful: "+error);
			MessageBox.Show("Error: "+error,"Plugin Load Error",MessageBoxButtons.OK,MessageBoxIcon.Warning);
		}

		public void setBanking(bool bBank)
		{this.bBank=bBank;

		}

		public String getVersion() 
		{
			if (m_ge == null) return "Kann nicht lesen";
			return m_ge.getApiVersion();
		}


		public decimal getnumericVersion() 
		{
			// Returns 6.0 while the plugin is not loaded. The invariant culture makes Parse read a
			// dot as the decimal separator in any user locale.
			if (m_ge == null) return (decimal)6.0;
			return Decimal.Parse(m_ge.getApiVersion(), System.Globalization.CultureInfo.InvariantCulture);
		}

		public bool isOnline() 
		{
			return true;
		}

		public void setCamera(double lat, double lon, double alt, double tilt, double kurs, double speed)
		{
			setCamera(lat,lon,alt,tilt,kurs,speed,0,false);
		}
		/// <summary>
		/// The speed option is written only when speed differs from the last requested value. Any
		/// speed above 4.9 becomes teleport. For example, two calls with speed 5 set teleport once
		/// and skip the second time, because flyspeed stores 5 rather than the teleport constant.
		/// </summary>
		public void setCamera(double lat, double lon, double alt, double tilt, double kurs, double speed, double roll, bool db) 
		{
			if (speed!=flyspeed)
			{
				flyspeed=speed;
				if (speed>4.9) speed= m_ge.SPEED_TELEPORT;
				m_ge.getOptions().setFlyToSpeed(speed); 
			}
			roll=(bBank)?roll:0;
			if (db )
				Console.Out.WriteLine(" lat "+lat+" lon "+lon+" alt "+alt+" kurs "+kurs);
			// IKmlCamera.set takes heading before tilt, so kurs and tilt swap places compared with
			// this method's parameters.
			cam.set(lat, lon, alt, m_ge.ALTITUDE_ABSOLUTE, kurs, tilt, roll);
			try
			{
			m_ge.getView().setAbstractView(cam);
			}
			catch(Exception ex)
			{}
		}

		public void quit() 
		{}

		public void setRenderWindow(int width, int height) 
		{
		}

	
		/// <summary>
		/// Each call builds a new helper and stores it in its field. That helper replaces the
		/// earlier one, and checkLayerEvent and showLayerBalloon use it. An unrecognised layer name
		/// returns a placeholder node.
		/// </summary>
		public TreeNode getLayerTreeNode(String strLayer)
		{
			if (strLayer.Equals("TEMP"))
			{
				gooTP=new GoogleEarthLayersTempLib (m_ge.getFeatures().getChildNodes());			
				return  gooTP.getNodes();
			}
			if (strLayer.Equals("DB"))
			{
				gooDB=new GoogleEarthLayersDbLib(m_ge);
				return gooDB.getNodes();
			}
			if (strLayer.Equals("MY"))
			{
				gooMy=new GoogleEarthLayersOptionLib(m_ge);
				return gooMy.getNodes();
			}
			Console.Out.WriteLine("GETLAYER: Unknown Layer "+strLayer);
			return new TreeNode("Unknown");
	
		}

		public void loadKml (String kml)
		{
			IKmlObject ko=m_ge.parseKml(kml);
			m_ge.getFeatures().appendChild(ko);
		}

		/// <summary>
		/// Looks in the cache first. A failed lookup is not cached, so a feature that appears later
		/// through loadKml or openKmlFile can still be found. With duplicate names, the first
		/// depth-first match is cached and wins from then on.
		/// </summary>
		private IKmlFeature getFeatureByName(String name) 
		{
			if (features.ContainsKey(name)) return (IKmlFeature)features[name];
			IKmlFeature f=getFeatureByNameFromGE(name); 
			if (f!=null ) features.Add(name, f);
			return f;
		} 
		
		private IKmlFeature getFeatureByNameFromGE(String name) 
		{			
			return getFeatureFromContainer(m_ge.getFeatures(), name);
		}


		/// <summary>
		/// Checks each child's name before going down into Documents and Folders, so it returns the
		/// first match in document order.
		/// </summary>
		private IKmlFeature getFeatureFromContainer (IGEFeatureContainer container , String name)
		{
			IKmlObjectList ol = container.getChildNodes();
			for(int i=0;i< ol.getLength();i++)
			{
				IKmlObject ko=ol.item(i);
				IKmlFeature ef=(IKmlFeature)ko;
				if (ef.getName().Equals(name)) return ef ;
				String type=ko.getType();
				if (type=="KmlDocument" || type=="KmlFolder")
				{
					ef=this.getFeatureFromContainer(((IKmlContainer)ko).getFeatures(),name);
					if (ef!=null) return ef;
						
				}
							
			}			
			return null;
		}

		/// <summary>
		/// toggle is 0 to hide, 1 to show or 2 to flip, and through ref the caller gets back the
		/// resolved 0 or 1. For example, a visible feature with toggle 2 becomes 0. The name
		/// TemporaryPlaces is a special case: it applies toggle unchanged to every cached feature
		/// and is not looked up as a feature.
		/// </summary>
		public bool toggleVisibility(String featureName, ref int toggle) 
		{	
				if (featureName.Equals("TemporaryPlaces"))
				{
					IDictionaryEnumerator ie = features.GetEnumerator();
					while (ie.MoveNext())
					{
						DictionaryEntry de=(DictionaryEntry)ie.Current;
						IKmlFeature kf=(IKmlFeature)de.Value;
						kf.setVisibility(toggle);
					}				
					return true;
				}

				IKmlFeature f=getFeatureByName(featureName);	
				if (f==null) return false;
						
				if (toggle==2) toggle=(f.getVisibility()!=0)?0:1;		
				f.setVisibility(toggle);

				// A feature is only drawn if its containers are visible. So showing it also makes
				// each Document or Folder above it visible, until the walk reaches the globe or
				// getParentNode throws.
				if (toggle==1)
				{
					IKmlObject ko=f.getParentNode();				
					while (ko!=null)
					{							
						String s=ko.getType();				
						if (s.Equals("KmlDocument") || s.Equals("KmlFolder"))
						{
							// set the parent visible
							f=(IKmlFeature)ko;
							f.setVisibility(1);
						}
						else if (s.Equals("GEGlobe")) break;
						try
						{
							ko=ko.getParentNode();
						
						}
						catch(Exception e){break;}
						
					}
				}
				
				return true;				
		}
		public bool toggleVisibility(String featureName, int toggle) 
		{	
				
				return toggleVisibility(featureName,ref toggle);
		}
		
		 /// <summary>
		 /// Values above 2 are clamped to 2. A flip is decided by the named feature's own
		 /// visibility and then applied to all of its descendants. The feature itself, and its
		 /// parents when it is being shown, are handled by toggleVisibility. The cast requires the
		 /// feature to be a container.
		 /// </summary>
		 public bool toggleVisRecursive(String featureName, int toggle)
		 {
			 toggle=(toggle>2)?2:toggle;
			 IKmlFeature f=getFeatureByName(featureName);	
				if (f==null) return false;
				
				if (toggle==2) toggle=(f.getVisibility()!=0)?0:1;		
				recursiveSetVisible(toggle,(IKmlContainer)f);

				return toggleVisibility(featureName,ref toggle);
		 }

		 private void recursiveSetVisible(int toggle, IKmlContainer container)
		 {
					IKmlObjectList ol = container.getFeatures().getChildNodes();
					for(int i=0;i< ol.getLength();i++)
					{
						IKmlObject ko=ol.item(i);
						IKmlFeature ef=(IKmlFeature)ko;
						ef.setVisibility(toggle);
						String type=ko.getType();
						if (type=="KmlDocument" || type=="KmlFolder")
						{
							recursiveSetVisible(toggle,(IKmlContainer)ko);
						}
									
					}	
		}


		public double getElevationExaggeration() 
		{
			return Convert.ToDouble(1);
		}

		public void setElevationExaggeration(double arg) 
		{
		
		}

		/// <summary>
		/// Reads the file as XML, turns it back into a string, and appends the parsed KML to the
		/// top-level features, as loadKml does.
		/// </summary>
		public void openKmlFile(String fname) 
		{
			XmlDocument x=XMLHelper.fromXmlFile(fname);
			String s=XMLHelper.toXmlString(x);
			IKmlObject ko=m_ge.parseKml(s);			
			m_ge.getFeatures().appendChild(ko);
		}


		public void setLayerWindow(int width, int height) 
		{
		}

		public bool isVisible(String featureName)
		{
			IKmlFeature f=getFeatureByName(featureName);
			if (f==null) return false;
			// Only a visibility of exactly 1 counts as visible.
			return f.getVisibility()==1;
		}


		/// <summary>
		/// Flies to the feature's own stored view at the given speed. It then puts back the
		/// previous fly-to speed, leaving the option as it was before.
		/// </summary>
		public void setFView(String featureName, double speed)
		{
			IKmlFeature f=getFeatureByName(featureName);
			if (f!=null)
			{
				IKmlAbstractView av=f.getAbstractView();
				double speedOld=m_ge.getOptions().getFlyToSpeed();
				 m_ge.getOptions().setFlyToSpeed(speed);
				 m_ge.getView().setAbstractView(av);
				m_ge.getOptions().setFlyToSpeed(speedOld);
			}
		}

		public void getCameraPos(ref double lon, ref double lat)
		{
			// Returns the ground point the view is aimed at, not the position of the camera's eye.
			IKmlLookAt av=m_ge.getView().copyAsLookAt(m_ge.ALTITUDE_RELATIVE_TO_GROUND);
			lon=av.getLongitude();
			lat=av.getLatitude();

		}



		/// <summary>
		/// Calls the helper that getLayerTreeNode built for this layer, so getLayerTreeNode must
		/// have run for it first.
		/// </summary>
		public void checkLayerEvent(String strLayer, TreeNode node)
		{
			if (strLayer.Equals("TEMP"))
			{
			   gooTP.checkEvent(node);
			   return;
			}
			if (strLayer.Equals("DB"))
			{
				gooDB.checkEvent(node);
				return;
			}
			if (strLayer.Equals("MY"))
			{
				gooMy.checkEvent(node);
				return;
			}
			Console.Out.WriteLine("CheckNode: Unknown Layer "+strLayer);

		}

		/// <summary>
		/// Only the TEMP layer is handled. It shows the feature's description in a balloon with a
		/// fixed background, and any exception is written to the console.
		/// </summary>
		public void showLayerBalloon(String strLayer, TreeNode node)
		{
			try
			{
			if (strLayer.Equals("TEMP"))
			{
				IKmlFeature gef=gooTP.getFeature(node);
				

				String s=gef.getDescription();
					IGEHtmlStringBalloon balloon = m_ge.createHtmlStringBalloon("");
				balloon.setContentString(s);
				balloon.setFeature(gef);
				balloon.setBackgroundColor("#bbd5e6");
				m_ge.setBalloon(balloon);
				return;
			}
				Console.Out.WriteLine("ShowLayerBalloon: Unknown Layer "+strLayer);
			}
			catch (Exception e)
			{Console.Out.WriteLine("SHOWBALLON EXCEPTION:"+e.Message);}

		}
		


		/// <summary>
		/// toggle 1 shows the cached balloon for id, or creates one, and updates its text when text
		/// is not null. toggle 3 always creates a new balloon and replaces the cached one. toggle 0
		/// closes any open balloon. toggle 2 closes the balloon if it has this id, and otherwise
		/// acts like 1. Other values do nothing. The colour is chosen only when a balloon is
		/// created.
		/// </summary>
		public void showBalloon(String text, String id, int toggle)
		{
			String bgcolor=(id.StartsWith("SKIP"))?"#e7a217":"#bbd5e6";

			if (toggle==1 ||toggle==3)
			{
				IGEHtmlStringBalloon bal;
				if (balloons.ContainsKey(id) && toggle==1)
				{
					bal=(IGEHtmlStringBalloon)balloons[id];
					if (text!=null) bal.setContentString(text);
				}
				else
				{
					bal=m_ge.createHtmlStringBalloon(id);
					bal.setContentString(text);				
					bal.setBackgroundColor(bgcolor);
					if (balloons.ContainsKey(id)) balloons.Remove(id);
					balloons.Add(id, bal);
				}
				m_ge.setBalloon(bal);
				return;
			}

			if (toggle==0)
			{ m_ge.setBalloon(null); return;}
			if (toggle==2)
			{
				IGEAbstractBalloon bal=m_ge.getBalloon();
				if (bal!=null && bal.getId().Equals(id)){m_ge.setBalloon(null);return;}
				showBalloon(text,id,1);
			}
		}

		public String getInterfaceName()
		{
			return "PLUGIN";
		}

		/// <summary>
		/// Runs a page script function on the UI thread. From another thread, Invoke waits until
		/// the script has finished.
		/// </summary>
		private void scriptExec(String scriptName, Object []args)
		{
			try
			{
				MethodInvoker method=
					delegate(){form1.googlePluginBrowser.Document.InvokeScript(scriptName,args);};
				if (form1.InvokeRequired) 
				{

					form1.Invoke(method);
				}
				else
				{
					method();
				}	
			}
			catch(Exception e){Console.Out.WriteLine("SCRIPTEXEC EXCEPTION: "+e.Message);}

		}

		public void setPluginTime(DateTime time, bool span)
		{
	
		}

		public object getPluginStateParm(string arg)
		{

			return 0;
		}
	}
}
