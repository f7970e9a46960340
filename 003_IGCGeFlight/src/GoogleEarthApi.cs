/*
 * Declares the operations the program needs from a 3D earth viewer: camera placement, KML loading,
 * layer tree and feature visibility, balloons, elevation exaggeration, render window sizing and
 * plugin time.
 */
using System;
using System.Windows.Forms;

namespace IGCGeFlight
{
	public interface GoogleEarthApi
	{
		// GENERAL
		string getVersion();
		decimal getnumericVersion();
		void setCamera(double lat, double lon, double alt, double tilt, double kurs, double speed);
		/// <summary>
		/// Overload of setCamera that also takes a roll angle and a debug flag.
		/// </summary>
		void setCamera(double lat, double lon, double alt, double tilt, double kurs, double speed, double roll, bool debug);
		void quit();
		string getInterfaceName();
		void setRenderWindow(int Width, int Height);
		void setLayerWindow(int Width, int Height);
		void setBanking(bool bBank);
		bool isOnline();

		TreeNode getLayerTreeNode(string layer);
		void loadKml(string kml);
		void openKmlFile(string fname);
		
		bool toggleVisibility(string featureName, int toggle);
		/// <summary>
		/// The ref form lets an implementation hand a value back to the caller through toggle.
		/// </summary>
		bool toggleVisibility(string featureName, ref int toggle);

		/// <summary>
		/// Visibility toggle applied to a named flight and, going by its name, its child features.
		/// </summary>
		bool toggleVisRecursive(string flightname, int i);

		bool isVisible(string feature);
		
		double getElevationExaggeration();
		void setElevationExaggeration(double arg);
		
		void setFView(string featureName, double speed);

		void getCameraPos(ref double lon, ref double lat);

		void checkLayerEvent(string strlayer, TreeNode node);

		void showLayerBalloon(string strlayer, TreeNode node);

		void showBalloon(string text, string id, int toggle);
		
		void setPluginTime(DateTime time, bool span);
		
		object getPluginStateParm(string arg);
	}
}
