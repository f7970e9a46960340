// STAND-IN: a plain replacement for the desktop globe program's COM interface (EARTHLib), which
// is not here. It renders nothing: it keeps a feature tree of the KML it is given under Temporary
// Places, a My Places folder and one layers database, keeps the camera and prints one line per
// camera call, so that IGC Flight Replay's COM interface ("COM API") runs against it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;

namespace EARTHLib
{
    /// <summary>
    /// Keeps a feature tree in place of a globe. KML given to LoadKmlData or OpenKmlFile is parsed,
    /// and its feature elements, nested as in the file and with any LookAt values, are appended
    /// under Temporary Places. GetFeatureByName searches Temporary Places first and then My Places,
    /// depth first. SetFeatureView moves the kept camera to a feature's LookAt, and camera moves,
    /// loads and balloons only print a console line.
    /// </summary>
    public enum AltitudeModeGE { RelativeToGroundAltitudeGE = 1, AbsoluteAltitudeGE = 2 }

    public interface IFeatureGE
    {
        string Name { get; }
        int Visibility { get; set; }
        FeatureCollectionGE GetChildren();
    }

    public interface IFeatureCollectionGE : IEnumerable
    {
        int Count { get; }
    }

    public class FeatureGE : IFeatureGE
    {
        internal readonly List<FeatureGE> children = new List<FeatureGE>();
        internal double[] lookAt; // latitude, longitude, range, tilt, heading
        private int visibility;

        public FeatureGE(string name, int visibility)
        {
            Name = name;
            this.visibility = visibility;
        }

        public string Name { get; private set; }

        /// <summary>Like a check box in the globe's places tree, it switches the children too.</summary>
        public int Visibility
        {
            get { return visibility; }
            set
            {
                visibility = value;
                foreach (FeatureGE child in children) child.Visibility = value;
            }
        }

        public FeatureCollectionGE GetChildren()
        {
            return new FeatureCollectionGE(children);
        }

        internal FeatureGE find(string name)
        {
            foreach (FeatureGE child in children)
            {
                if (child.Name == name) return child;
                FeatureGE found = child.find(name);
                if (found != null) return found;
            }
            return null;
        }
    }

    public class FeatureCollectionGE : IFeatureCollectionGE
    {
        private readonly List<FeatureGE> items;

        internal FeatureCollectionGE(List<FeatureGE> items)
        {
            this.items = items;
        }

        public int Count { get { return items.Count; } }

        public IEnumerator GetEnumerator()
        {
            return items.ToArray().GetEnumerator();
        }
    }

    public class CameraInfoGE
    {
        public double FocusPointLatitude;
        public double FocusPointLongitude;
        public double FocusPointAltitude;
        public double Range;
        public double Tilt;
        public double Azimuth;
    }

    public interface IApplicationGE
    {
        int VersionMajor { get; }
        int VersionMinor { get; }
        double ElevationExaggeration { get; set; }
        int GetMainHwnd();
        int GetRenderHwnd();
        int IsOnline();
        void SetCameraParams(double lat, double lon, double alt, AltitudeModeGE altMode, double range, double tilt, double azimuth, double speed);
        CameraInfoGE GetCamera(int considerTerrain);
        void LoadKmlData(ref string kmlData);
        void OpenKmlFile(string fileName, int suppressMessages);
        FeatureGE GetTemporaryPlaces();
        FeatureGE GetMyPlaces();
        FeatureCollectionGE GetLayersDatabases();
        FeatureGE GetFeatureByName(string name);
        void SetFeatureView(FeatureGE feature, double speed);
        void ShowDescriptionBalloon(FeatureGE feature);
    }

    public class ApplicationGEClass : IApplicationGE
    {
        private static readonly string[] FEATURES = { "Document", "Folder", "Placemark", "GroundOverlay", "ScreenOverlay", "PhotoOverlay", "NetworkLink" };

        private readonly FeatureGE temporaryPlaces = new FeatureGE("Temporary Places", 1);
        private readonly FeatureGE myPlaces = new FeatureGE("My Places", 1);
        private readonly FeatureGE layers = new FeatureGE("Layers", 1);
        private readonly CameraInfoGE camera = new CameraInfoGE();

        public ApplicationGEClass()
        {
            myPlaces.children.Add(new FeatureGE("Sightseeing", 0));
            foreach (string name in new[] { "Borders and Labels", "Places", "Roads", "3D Buildings", "Terrain" })
            {
                layers.children.Add(new FeatureGE(name, name == "Terrain" ? 1 : 0));
            }
            ElevationExaggeration = 1.0;
        }

        /// <summary>
        /// The version, window handles and online state are fixed values here, where the globe
        /// program reports its own.
        /// </summary>
        public int VersionMajor { get { return 5; } }
        public int VersionMinor { get { return 2; } }
        public double ElevationExaggeration { get; set; }
        public int GetMainHwnd() { return 1001; }
        public int GetRenderHwnd() { return 1002; }
        public int IsOnline() { return 1; }

        /// <summary>
        /// Altitude mode and speed are dropped, so the camera is set at once, where the globe
        /// program's interface flies there at that speed.
        /// </summary>
        public void SetCameraParams(double lat, double lon, double alt, AltitudeModeGE altMode, double range, double tilt, double azimuth, double speed)
        {
            camera.FocusPointLatitude = lat;
            camera.FocusPointLongitude = lon;
            camera.FocusPointAltitude = alt;
            camera.Range = range;
            camera.Tilt = tilt;
            camera.Azimuth = azimuth;
            Console.Out.WriteLine(string.Format(CultureInfo.InvariantCulture,
                "EARTHLib camera lat {0:0.00000} lon {1:0.00000} alt {2:0} tilt {3:0.0} heading {4:0.0}", lat, lon, alt, tilt, azimuth));
        }

        public CameraInfoGE GetCamera(int considerTerrain)
        {
            return camera;
        }

        public void LoadKmlData(ref string kmlData)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(kmlData);
            addFeatures(doc.DocumentElement, temporaryPlaces);
            Console.Out.WriteLine("EARTHLib loaded KML: " + temporaryPlaces.children[temporaryPlaces.children.Count - 1].Name);
        }

        public void OpenKmlFile(string fileName, int suppressMessages)
        {
            string kml = File.ReadAllText(fileName);
            LoadKmlData(ref kml);
        }

        public FeatureGE GetTemporaryPlaces() { return temporaryPlaces; }
        public FeatureGE GetMyPlaces() { return myPlaces; }

        public FeatureCollectionGE GetLayersDatabases()
        {
            return new FeatureCollectionGE(new List<FeatureGE> { layers });
        }

        public FeatureGE GetFeatureByName(string name)
        {
            return temporaryPlaces.find(name) ?? myPlaces.find(name);
        }

        public void SetFeatureView(FeatureGE feature, double speed)
        {
            if (feature.lookAt == null) return;
            double[] l = feature.lookAt;
            SetCameraParams(l[0], l[1], 0, AltitudeModeGE.RelativeToGroundAltitudeGE, l[2], l[3], l[4], speed);
        }

        public void ShowDescriptionBalloon(FeatureGE feature)
        {
            Console.Out.WriteLine("EARTHLib balloon: " + feature.Name);
        }

        /// <summary>Adds a feature for each KML feature element below node, with its children.</summary>
        private static void addFeatures(XmlNode node, FeatureGE parent)
        {
            foreach (XmlNode child in node.ChildNodes)
            {
                if (Array.IndexOf(FEATURES, child.LocalName) < 0) continue;
                FeatureGE feature = new FeatureGE(text(child, "name") ?? "", text(child, "visibility") == "0" ? 0 : 1);
                XmlNode look = element(child, "LookAt");
                if (look != null)
                {
                    feature.lookAt = new[] { number(look, "latitude"), number(look, "longitude"), number(look, "range"), number(look, "tilt"), number(look, "heading") };
                }
                parent.children.Add(feature);
                addFeatures(child, feature);
            }
        }

        private static XmlNode element(XmlNode node, string name)
        {
            foreach (XmlNode child in node.ChildNodes)
            {
                if (child.LocalName == name) return child;
            }
            return null;
        }

        private static string text(XmlNode node, string name)
        {
            XmlNode child = element(node, name);
            return child == null ? null : child.InnerText.Trim();
        }

        private static double number(XmlNode node, string name)
        {
            string value = text(node, name);
            return value == null ? 0.0 : double.Parse(value, CultureInfo.InvariantCulture);
        }
    }
}
