// The plugin's event interface and the delegate type of each event, as IGEPlugin_Events_SinkHelper uses them.
namespace GEPlugin
{
    /// <summary>
    /// The plugin's event interface: one method per event, implemented by IGEPlugin_Events_SinkHelper.
    /// </summary>
    public interface IGEPlugin_Events
    {
        /// <summary>
        /// The seven emitter mouse methods share one parameter list: the emitter that raised the
        /// event, the int WhichEvent and a KmlMouseEventCoClass payload. Only the method name tells
        /// click, double click, over, down, up, out and move apart.
        /// </summary>
        void eventGEEventEmitterClick(IGEEventEmitter WhichEventEmitter, int WhichEvent, KmlMouseEventCoClass Event);
        void eventGEEventEmitterDblclick(IGEEventEmitter WhichEventEmitter, int WhichEvent, KmlMouseEventCoClass Event);
        void eventGEEventEmitterMouseover(IGEEventEmitter WhichEventEmitter, int WhichEvent, KmlMouseEventCoClass Event);
        void eventGEEventEmitterMousedown(IGEEventEmitter WhichEventEmitter, int WhichEvent, KmlMouseEventCoClass Event);
        void eventGEEventEmitterMouseup(IGEEventEmitter WhichEventEmitter, int WhichEvent, KmlMouseEventCoClass Event);
        void eventGEEventEmitterMouseout(IGEEventEmitter WhichEventEmitter, int WhichEvent, KmlMouseEventCoClass Event);
        /// <summary>
        /// Mousemove has the same signature as the other six, so a single method can serve as the
        /// handler for any of these events.
        /// </summary>
        void eventGEEventEmitterMousemove(IGEEventEmitter WhichEventEmitter, int WhichEvent, KmlMouseEventCoClass Event);
        /// <summary>
        /// The time control, view, batch, login-failure and imagery methods carry only their source
        /// object and WhichEvent. So do most plugin methods.
        /// </summary>
        void eventGETimeControlControlready(GETimeControlCoClass GETimeControlCoClass1, int WhichEvent);
        /// <summary>
        /// All three view methods receive a GEViewCoClass, which extends IGEView. A handler can
        /// therefore call setAbstractView or copyAsLookAt on the view that raised the event.
        /// </summary>
        void eventGEViewViewchangebegin(GEViewCoClass GEViewCoClass1, int WhichEvent);
        void eventGEViewViewchangeend(GEViewCoClass GEViewCoClass1, int WhichEvent);
        void eventGEViewViewchange(GEViewCoClass GEViewCoClass1, int WhichEvent);
        /// <summary>
        /// Load hands over its result typed only as IKmlObject, which offers getType and
        /// getParentNode. A handler that needs feature or container members has to cast it.
        /// </summary>
        void eventGEFetchKmlHelper_Load(GEFetchKmlHelper_CoClass GEFetchKmlHelper_CoClass1, int WhichEvent, IKmlObject Value);
        void eventGEExecuteBatch_Fire(GEExecuteBatch_CoClass GEExecuteBatch_CoClass1, int WhichEvent);
        /// <summary>
        /// Loggedin carries an IKmlObject Value and Loginfail carries none. Success and failure
        /// arrive through separate methods, not through one method with a status argument.
        /// </summary>
        void eventGESideDatabaseHelper_Loggedin(GESideDatabaseHelper_CoClass GESideDatabaseHelper_CoClass1, int WhichEvent, IKmlObject Value);
        void eventGESideDatabaseHelper_Loginfail(GESideDatabaseHelper_CoClass GESideDatabaseHelper_CoClass1, int WhichEvent);
        void eventGETimeHistoricalimageryready(GETimeCoClass GETimeCoClass1, int WhichEvent);
        /// <summary>
        /// Every plugin-level method receives the GEPluginCoClass itself, which extends IGEPlugin.
        /// Handlers can therefore reach getView, getFeatures or the balloon calls from that
        /// argument alone.
        /// </summary>
        void eventGEPluginFrameend(GEPluginCoClass GEPluginCoClass1, int WhichEvent);
        /// <summary>
        /// This is the longest parameter list. ButtonState is typed IKmlObject, and ShiftState,
        /// MetaState and ModKeysBitMask follow as plain ints, in the same order as in the matching
        /// delegate.
        /// </summary>
        void eventGEPluginDefaultfeatureclick_(GEPluginCoClass GEPluginCoClass1, int WhichEvent, IKmlObject ButtonState, int ShiftState, int MetaState, int ModKeysBitMask);
        /// <summary>
        /// A method name that ends in an underscore keeps it in its delegate name:
        /// eventGEPluginEarthready_ pairs with
        /// IGEPlugin_Events_eventGEPluginEarthready_EventHandler.
        /// </summary>
        void eventGEPluginEarthready_(GEPluginCoClass GEPluginCoClass1, int WhichEvent);
        void eventGEPluginRenderready_(GEPluginCoClass GEPluginCoClass1, int WhichEvent);
        void eventGEPluginKmlchange_(GEPluginCoClass GEPluginCoClass1, int WhichEvent);
        void eventGEPluginBalloonclose(GEPluginCoClass GEPluginCoClass1, int WhichEvent);
        void eventGEPluginTermsofusemoved_(GEPluginCoClass GEPluginCoClass1, int WhichEvent);
        void eventGEPluginTermsofuseclick_(GEPluginCoClass GEPluginCoClass1, int WhichEvent);
        void eventGEPluginBalloonmoved_(GEPluginCoClass GEPluginCoClass1, int WhichEvent);
        /// <summary>
        /// The new balloon arrives as IGEAbstractBalloon, which exposes only getId.
        /// </summary>
        void eventGEPluginBalloonchangenotify_(GEPluginCoClass GEPluginCoClass1, int WhichEvent, IGEAbstractBalloon NewBalloon);
        /// <summary>
        /// KmlBalloonOpeningEventCoClass is declared with no members, so a handler can only hold or
        /// forward it.
        /// </summary>
        void eventGEPluginBalloonopening(GEPluginCoClass GEPluginCoClass1, int WhichEvent, KmlBalloonOpeningEventCoClass KmlBalloonOpeningEventCoClass1);
        void eventGEPluginBalloonopened_(GEPluginCoClass GEPluginCoClass1, int WhichEvent);
    }

    /// <summary>
    /// Each delegate repeats the parameter list of the interface method whose name sits between
    /// IGEPlugin_Events_ and EventHandler. There is one delegate per method, 28 in all. Changing a
    /// method's parameters without changing its delegate leaves the two mismatched.
    /// </summary>
    public delegate void IGEPlugin_Events_eventGEEventEmitterClickEventHandler(IGEEventEmitter WhichEventEmitter, int WhichEvent, KmlMouseEventCoClass Event);
    public delegate void IGEPlugin_Events_eventGEEventEmitterDblclickEventHandler(IGEEventEmitter WhichEventEmitter, int WhichEvent, KmlMouseEventCoClass Event);
    public delegate void IGEPlugin_Events_eventGEEventEmitterMouseoverEventHandler(IGEEventEmitter WhichEventEmitter, int WhichEvent, KmlMouseEventCoClass Event);
    public delegate void IGEPlugin_Events_eventGEEventEmitterMousedownEventHandler(IGEEventEmitter WhichEventEmitter, int WhichEvent, KmlMouseEventCoClass Event);
    public delegate void IGEPlugin_Events_eventGEEventEmitterMouseupEventHandler(IGEEventEmitter WhichEventEmitter, int WhichEvent, KmlMouseEventCoClass Event);
    public delegate void IGEPlugin_Events_eventGEEventEmitterMouseoutEventHandler(IGEEventEmitter WhichEventEmitter, int WhichEvent, KmlMouseEventCoClass Event);
    public delegate void IGEPlugin_Events_eventGEEventEmitterMousemoveEventHandler(IGEEventEmitter WhichEventEmitter, int WhichEvent, KmlMouseEventCoClass Event);
    /// <summary>
    /// Every delegate returns void, so no handler can pass a value back to whoever raises the
    /// event.
    /// </summary>
    public delegate void IGEPlugin_Events_eventGETimeControlControlreadyEventHandler(GETimeControlCoClass GETimeControlCoClass1, int WhichEvent);
    public delegate void IGEPlugin_Events_eventGEViewViewchangebeginEventHandler(GEViewCoClass GEViewCoClass1, int WhichEvent);
    public delegate void IGEPlugin_Events_eventGEViewViewchangeendEventHandler(GEViewCoClass GEViewCoClass1, int WhichEvent);
    public delegate void IGEPlugin_Events_eventGEViewViewchangeEventHandler(GEViewCoClass GEViewCoClass1, int WhichEvent);
    /// <summary>
    /// Only the Load and Loggedin delegates carry an IKmlObject Value payload.
    /// </summary>
    public delegate void IGEPlugin_Events_eventGEFetchKmlHelper_LoadEventHandler(GEFetchKmlHelper_CoClass GEFetchKmlHelper_CoClass1, int WhichEvent, IKmlObject Value);
    public delegate void IGEPlugin_Events_eventGEExecuteBatch_FireEventHandler(GEExecuteBatch_CoClass GEExecuteBatch_CoClass1, int WhichEvent);
    public delegate void IGEPlugin_Events_eventGESideDatabaseHelper_LoggedinEventHandler(GESideDatabaseHelper_CoClass GESideDatabaseHelper_CoClass1, int WhichEvent, IKmlObject Value);
    public delegate void IGEPlugin_Events_eventGESideDatabaseHelper_LoginfailEventHandler(GESideDatabaseHelper_CoClass GESideDatabaseHelper_CoClass1, int WhichEvent);
    public delegate void IGEPlugin_Events_eventGETimeHistoricalimageryreadyEventHandler(GETimeCoClass GETimeCoClass1, int WhichEvent);
    public delegate void IGEPlugin_Events_eventGEPluginFrameendEventHandler(GEPluginCoClass GEPluginCoClass1, int WhichEvent);
    /// <summary>
    /// The parameter order must stay identical to the interface method: the IKmlObject comes first,
    /// then the three ints.
    /// </summary>
    public delegate void IGEPlugin_Events_eventGEPluginDefaultfeatureclick_EventHandler(GEPluginCoClass GEPluginCoClass1, int WhichEvent, IKmlObject ButtonState, int ShiftState, int MetaState, int ModKeysBitMask);
    public delegate void IGEPlugin_Events_eventGEPluginEarthready_EventHandler(GEPluginCoClass GEPluginCoClass1, int WhichEvent);
    public delegate void IGEPlugin_Events_eventGEPluginRenderready_EventHandler(GEPluginCoClass GEPluginCoClass1, int WhichEvent);
    public delegate void IGEPlugin_Events_eventGEPluginKmlchange_EventHandler(GEPluginCoClass GEPluginCoClass1, int WhichEvent);
    public delegate void IGEPlugin_Events_eventGEPluginBallooncloseEventHandler(GEPluginCoClass GEPluginCoClass1, int WhichEvent);
    public delegate void IGEPlugin_Events_eventGEPluginTermsofusemoved_EventHandler(GEPluginCoClass GEPluginCoClass1, int WhichEvent);
    public delegate void IGEPlugin_Events_eventGEPluginTermsofuseclick_EventHandler(GEPluginCoClass GEPluginCoClass1, int WhichEvent);
    public delegate void IGEPlugin_Events_eventGEPluginBalloonmoved_EventHandler(GEPluginCoClass GEPluginCoClass1, int WhichEvent);
    /// <summary>
    /// The two balloon payload delegates differ in type. One passes IGEAbstractBalloon and the
    /// other passes KmlBalloonOpeningEventCoClass.
    /// </summary>
    public delegate void IGEPlugin_Events_eventGEPluginBalloonchangenotify_EventHandler(GEPluginCoClass GEPluginCoClass1, int WhichEvent, IGEAbstractBalloon NewBalloon);
    public delegate void IGEPlugin_Events_eventGEPluginBalloonopeningEventHandler(GEPluginCoClass GEPluginCoClass1, int WhichEvent, KmlBalloonOpeningEventCoClass KmlBalloonOpeningEventCoClass1);
    public delegate void IGEPlugin_Events_eventGEPluginBalloonopened_EventHandler(GEPluginCoClass GEPluginCoClass1, int WhichEvent);
}
