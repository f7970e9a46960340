/*
 * Declares the plugin's object model as interfaces that the program calls through. KML objects
 * form a tree: IKmlObject knows its parent, and containers hand out an IGEFeatureContainer whose
 * child list is read with getLength and item and grown with appendChild. IGEPlugin is the root. It
 * exposes its constants as read-only properties, creates cameras and balloons, parses KML, and
 * returns the view, options, controls, sun and layer root. Visibility, altitude mode and layer
 * enabling are passed as ints and layer ids as strings, the same types as the matching IGEPlugin
 * properties.
 */
namespace GEPlugin
{
    // Declarations of the browser plugin's interfaces that the program calls: members only,
    // the plugin itself implements them.

    public interface IKmlObject
    {
        string getType();
        IKmlObject getParentNode();
    }

    public interface IKmlObjectList
    {
        int getLength();
        IKmlObject item(int index);
    }

    public interface IGEFeatureContainer
    {
        IKmlObjectList getChildNodes();
        IKmlObject appendChild(IKmlObject newChild);
    }

    /// <summary>
    /// This interface has no members of its own. It is the shared base that lets setAbstractView
    /// accept both a camera and a lookAt.
    /// </summary>
    public interface IKmlAbstractView : IKmlObject { }

    public interface IKmlCamera : IKmlAbstractView
    {
        /// <summary>
        /// The seven values are taken in a fixed order. altitudeMode is an int, the same type as
        /// the ALTITUDE_ properties of IGEPlugin.
        /// </summary>
        void set(double latitude, double longitude, double altitude, int altitudeMode, double heading, double tilt, double roll);
    }

    public interface IKmlLookAt : IKmlAbstractView
    {
        double getLatitude();
        double getLongitude();
    }

    public interface IKmlFeature : IKmlObject
    {
        string getName();
        string getDescription();
        int getVisibility();
        void setVisibility(int visibility);
        IKmlAbstractView getAbstractView();
    }

    public interface IKmlContainer : IKmlFeature
    {
        /// <summary>
        /// This returns the same IGEFeatureContainer type as IGEPlugin.getFeatures, so the root and
        /// any nested container are walked with the same calls.
        /// </summary>
        IGEFeatureContainer getFeatures();
    }

    public interface IGEView
    {
        void setAbstractView(IKmlAbstractView view);
        IKmlLookAt copyAsLookAt(int altitudeMode);
    }

    public interface IGEOptions
    {
        double getFlyToSpeed();
        void setFlyToSpeed(double speed);
        int getStatusBarVisibility();
        void setStatusBarVisibility(int visibility);
        int getScaleLegendVisibility();
        void setScaleLegendVisibility(int visibility);
        int getGridVisibility();
        void setGridVisibility(int visibility);
        int getOverviewMapVisibility();
        void setOverviewMapVisibility(int visibility);
    }

    public interface IGENavigationControl
    {
        int getVisibility();
        void setVisibility(int visibility);
    }

    public interface IGESun
    {
        int getVisibility();
        void setVisibility(int visibility);
    }

    public interface IKmlLayerRoot
    {
        void enableLayerById(string id, int enable);
    }

    public interface IGEAbstractBalloon
    {
        string getId();
    }

    public interface IGEHtmlStringBalloon : IGEAbstractBalloon
    {
        void setContentString(string content);
        void setFeature(IKmlFeature feature);
        void setBackgroundColor(string color);
    }

    public interface IGEPlugin
    {
        /// <summary>
        /// These are instance properties, not C# constants, so their values can only be read from a
        /// live plugin object.
        /// </summary>
        int ALTITUDE_ABSOLUTE { get; }
        int ALTITUDE_RELATIVE_TO_GROUND { get; }
        int VISIBILITY_AUTO { get; }
        int VISIBILITY_HIDE { get; }
        double SPEED_TELEPORT { get; }
        string LAYER_BORDERS { get; }
        string LAYER_BUILDINGS { get; }
        string LAYER_BUILDINGS_LOW_RESOLUTION { get; }
        string LAYER_ROADS { get; }
        string LAYER_TERRAIN { get; }
        string getPluginVersion();
        string getApiVersion();
        string getEarthVersion();
        IKmlCamera createCamera(string id);
        /// <summary>
        /// The result is the base IKmlObject. Reaching feature or container members needs a cast to
        /// a richer interface such as IKmlContainer.
        /// </summary>
        IKmlObject parseKml(string kml);
        IGEFeatureContainer getFeatures();
        IGEView getView();
        IGEOptions getOptions();
        IGENavigationControl getNavigationControl();
        IGESun getSun();
        IKmlLayerRoot getLayerRoot();
        IGEHtmlStringBalloon createHtmlStringBalloon(string id);
        IGEAbstractBalloon getBalloon();
        void setBalloon(IGEAbstractBalloon balloon);
    }

    // The types the event interface and GEPlugin.cs name; the plugin hands them in.
    public interface KmlDocumentCoClass : IKmlContainer { }
    public interface KmlDateTimeCoClass : IKmlObject { }
    /// <summary>
    /// Both event payload types are declared without members.
    /// </summary>
    public interface KmlMouseEventCoClass { }
    public interface KmlBalloonOpeningEventCoClass { }
    public interface IGEEventEmitter { }
    /// <summary>
    /// GEPluginCoClass and GEViewCoClass add nothing to IGEPlugin and IGEView. Event arguments of
    /// these types expose the full plugin and view calls.
    /// </summary>
    public interface GEPluginCoClass : IGEPlugin { }
    public interface GEViewCoClass : IGEView { }
    public interface GETimeCoClass { }
    public interface GETimeControlCoClass { }
    public interface GEFetchKmlHelper_CoClass { }
    public interface GEExecuteBatch_CoClass { }
    public interface GESideDatabaseHelper_CoClass { }
}
