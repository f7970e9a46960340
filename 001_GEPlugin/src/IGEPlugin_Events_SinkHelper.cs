/*
 * Turns calls that arrive through the IGEPlugin_Events interface into calls on plain .NET
 * delegates. IGEPlugin_Events_SinkHelper keeps one public delegate field for each interface
 * method. Each method reads its own field and, if a handler is set, invokes it with the arguments
 * it received, unchanged and in the same order. A method whose field is null returns without doing
 * anything, so whoever assigns the fields decides which events reach managed code. The fields are
 * the only shared state, and no event method touches any field but its own, so the methods may be
 * called in any order and any number of times.
 */
namespace GEPlugin
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// ClassInterfaceType.None stops COM from generating a class interface, so COM callers reach
    /// this object only through the interfaces it implements, here IGEPlugin_Events. FHidden marks
    /// the type as hidden in type library browsers. Because the class is sealed, the forwarding
    /// behaviour below cannot be overridden.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class IGEPlugin_Events_SinkHelper : IGEPlugin_Events
    {
        /// <summary>
        /// Each public field in this list holds the handler for the interface method with the
        /// matching name; this one is read only by eventGEEventEmitterClick. These are plain
        /// fields, not events, so assigning with = replaces any handler already stored instead of
        /// adding to it. To keep earlier handlers, combine the delegates before assigning.
        /// </summary>
        public IGEPlugin_Events_eventGEEventEmitterClickEventHandler m_eventGEEventEmitterClickDelegate;
        public IGEPlugin_Events_eventGEEventEmitterDblclickEventHandler m_eventGEEventEmitterDblclickDelegate;
        public IGEPlugin_Events_eventGEEventEmitterMouseoverEventHandler m_eventGEEventEmitterMouseoverDelegate;
        /// <summary>
        /// Each of the seven emitter fields, from click to mousemove, is read by a method that
        /// receives and forwards the same three arguments: the emitter, an int event code and a
        /// KmlMouseEventCoClass.
        /// </summary>
        public IGEPlugin_Events_eventGEEventEmitterMousedownEventHandler m_eventGEEventEmitterMousedownDelegate;
        public IGEPlugin_Events_eventGEEventEmitterMouseupEventHandler m_eventGEEventEmitterMouseupDelegate;
        public IGEPlugin_Events_eventGEEventEmitterMouseoutEventHandler m_eventGEEventEmitterMouseoutDelegate;
        public IGEPlugin_Events_eventGEEventEmitterMousemoveEventHandler m_eventGEEventEmitterMousemoveDelegate;
        public IGEPlugin_Events_eventGETimeControlControlreadyEventHandler m_eventGETimeControlControlreadyDelegate;
        /// <summary>
        /// Begin, change and end each have their own field, so a handler stored in only one of them
        /// is invoked only by the matching method.
        /// </summary>
        public IGEPlugin_Events_eventGEViewViewchangebeginEventHandler m_eventGEViewViewchangebeginDelegate;
        public IGEPlugin_Events_eventGEViewViewchangeendEventHandler m_eventGEViewViewchangeendDelegate;
        public IGEPlugin_Events_eventGEViewViewchangeEventHandler m_eventGEViewViewchangeDelegate;
        /// <summary>
        /// This handler and the two side-database handlers below are invoked with a third argument
        /// typed IKmlObject.
        /// </summary>
        public IGEPlugin_Events_eventGEFetchKmlHelper_LoadEventHandler m_eventGEFetchKmlHelper_LoadDelegate;
        public IGEPlugin_Events_eventGEExecuteBatch_FireEventHandler m_eventGEExecuteBatch_FireDelegate;
        /// <summary>
        /// Logged-in and login-fail have separate fields. Only the logged-in handler receives a
        /// Value argument, so the two fields take different delegate types.
        /// </summary>
        public IGEPlugin_Events_eventGESideDatabaseHelper_LoggedinEventHandler m_eventGESideDatabaseHelper_LoggedinDelegate;
        public IGEPlugin_Events_eventGESideDatabaseHelper_LoginfailEventHandler m_eventGESideDatabaseHelper_LoginfailDelegate;
        public IGEPlugin_Events_eventGETimeHistoricalimageryreadyEventHandler m_eventGETimeHistoricalimageryreadyDelegate;
        /// <summary>
        /// Every field from here to the end of the list is read by a method whose first parameter
        /// is a GEPluginCoClass, which it passes through to its handler.
        /// </summary>
        public IGEPlugin_Events_eventGEPluginFrameendEventHandler m_eventGEPluginFrameendDelegate;
        public IGEPlugin_Events_eventGEPluginDefaultfeatureclick_EventHandler m_eventGEPluginDefaultfeatureclick_Delegate;
        public IGEPlugin_Events_eventGEPluginEarthready_EventHandler m_eventGEPluginEarthready_Delegate;
        public IGEPlugin_Events_eventGEPluginRenderready_EventHandler m_eventGEPluginRenderready_Delegate;
        public IGEPlugin_Events_eventGEPluginKmlchange_EventHandler m_eventGEPluginKmlchange_Delegate;
        public IGEPlugin_Events_eventGEPluginBallooncloseEventHandler m_eventGEPluginBallooncloseDelegate;
        public IGEPlugin_Events_eventGEPluginTermsofusemoved_EventHandler m_eventGEPluginTermsofusemoved_Delegate;
        public IGEPlugin_Events_eventGEPluginTermsofuseclick_EventHandler m_eventGEPluginTermsofuseclick_Delegate;
        public IGEPlugin_Events_eventGEPluginBalloonmoved_EventHandler m_eventGEPluginBalloonmoved_Delegate;
        public IGEPlugin_Events_eventGEPluginBalloonchangenotify_EventHandler m_eventGEPluginBalloonchangenotify_Delegate;
        public IGEPlugin_Events_eventGEPluginBalloonopeningEventHandler m_eventGEPluginBalloonopeningDelegate;
        public IGEPlugin_Events_eventGEPluginBalloonopened_EventHandler m_eventGEPluginBalloonopened_Delegate;
        /// <summary>
        /// The constructor sets this int to zero, and no method in this class reads or changes it
        /// afterwards. Its value therefore depends only on code that has access to the public
        /// field.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// The constructor is internal, so instances can be created only inside this assembly. It
        /// sets the cookie to zero and every handler field to null. A new sink therefore drops
        /// every event until some handler field is assigned.
        /// </summary>
        internal IGEPlugin_Events_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_eventGEEventEmitterClickDelegate = null;
            this.m_eventGEEventEmitterDblclickDelegate = null;
            this.m_eventGEEventEmitterMouseoverDelegate = null;
            this.m_eventGEEventEmitterMousedownDelegate = null;
            this.m_eventGEEventEmitterMouseupDelegate = null;
            this.m_eventGEEventEmitterMouseoutDelegate = null;
            this.m_eventGEEventEmitterMousemoveDelegate = null;
            this.m_eventGETimeControlControlreadyDelegate = null;
            this.m_eventGEViewViewchangebeginDelegate = null;
            this.m_eventGEViewViewchangeendDelegate = null;
            this.m_eventGEViewViewchangeDelegate = null;
            this.m_eventGEFetchKmlHelper_LoadDelegate = null;
            this.m_eventGEExecuteBatch_FireDelegate = null;
            this.m_eventGESideDatabaseHelper_LoggedinDelegate = null;
            this.m_eventGESideDatabaseHelper_LoginfailDelegate = null;
            this.m_eventGETimeHistoricalimageryreadyDelegate = null;
            this.m_eventGEPluginFrameendDelegate = null;
            this.m_eventGEPluginDefaultfeatureclick_Delegate = null;
            this.m_eventGEPluginEarthready_Delegate = null;
            this.m_eventGEPluginRenderready_Delegate = null;
            this.m_eventGEPluginKmlchange_Delegate = null;
            this.m_eventGEPluginBallooncloseDelegate = null;
            this.m_eventGEPluginTermsofusemoved_Delegate = null;
            this.m_eventGEPluginTermsofuseclick_Delegate = null;
            this.m_eventGEPluginBalloonmoved_Delegate = null;
            this.m_eventGEPluginBalloonchangenotify_Delegate = null;
            this.m_eventGEPluginBalloonopeningDelegate = null;
            this.m_eventGEPluginBalloonopened_Delegate = null;
        }

        /// <summary>
        /// Forwards WhichEventEmitter, WhichEvent and Event to the click handler, if one is stored.
        /// </summary>
        public void eventGEEventEmitterClick(IGEEventEmitter WhichEventEmitter, int WhichEvent, KmlMouseEventCoClass Event)
        {
            // The field is copied into a local before the null check. If another thread sets the
            // field to null after the check, the call below still uses the non-null copy instead
            // of throwing a NullReferenceException. A handler assigned while this method runs is
            // seen only on the next call.
            IGEPlugin_Events_eventGEEventEmitterClickEventHandler eventGEEventEmitterClickDelegate = this.m_eventGEEventEmitterClickDelegate;
            // With no handler set, the event is dropped and the method returns normally, with
            // nothing recorded or queued for later.
            if (eventGEEventEmitterClickDelegate != null)
            {
                // If the delegate holds several handlers, they run one after another in the order
                // they were combined. An exception thrown by any of them skips the remaining
                // handlers and propagates out of this method to its caller.
                eventGEEventEmitterClickDelegate(WhichEventEmitter, WhichEvent, Event);
            }
        }

        /// <summary>
        /// Uses the same copy, check and invoke steps as the click method, applied to the
        /// double-click field.
        /// </summary>
        public void eventGEEventEmitterDblclick(IGEEventEmitter WhichEventEmitter, int WhichEvent, KmlMouseEventCoClass Event)
        {
            IGEPlugin_Events_eventGEEventEmitterDblclickEventHandler eventGEEventEmitterDblclickDelegate = this.m_eventGEEventEmitterDblclickDelegate;
            if (eventGEEventEmitterDblclickDelegate != null)
            {
                eventGEEventEmitterDblclickDelegate(WhichEventEmitter, WhichEvent, Event);
            }
        }

        public void eventGEEventEmitterMouseover(IGEEventEmitter WhichEventEmitter, int WhichEvent, KmlMouseEventCoClass Event)
        {
            IGEPlugin_Events_eventGEEventEmitterMouseoverEventHandler eventGEEventEmitterMouseoverDelegate = this.m_eventGEEventEmitterMouseoverDelegate;
            if (eventGEEventEmitterMouseoverDelegate != null)
            {
                eventGEEventEmitterMouseoverDelegate(WhichEventEmitter, WhichEvent, Event);
            }
        }

        /// <summary>
        /// Mouse-down and mouse-up are separate fields. A handler that needs both must be stored in
        /// each field.
        /// </summary>
        public void eventGEEventEmitterMousedown(IGEEventEmitter WhichEventEmitter, int WhichEvent, KmlMouseEventCoClass Event)
        {
            IGEPlugin_Events_eventGEEventEmitterMousedownEventHandler eventGEEventEmitterMousedownDelegate = this.m_eventGEEventEmitterMousedownDelegate;
            if (eventGEEventEmitterMousedownDelegate != null)
            {
                eventGEEventEmitterMousedownDelegate(WhichEventEmitter, WhichEvent, Event);
            }
        }

        public void eventGEEventEmitterMouseup(IGEEventEmitter WhichEventEmitter, int WhichEvent, KmlMouseEventCoClass Event)
        {
            IGEPlugin_Events_eventGEEventEmitterMouseupEventHandler eventGEEventEmitterMouseupDelegate = this.m_eventGEEventEmitterMouseupDelegate;
            if (eventGEEventEmitterMouseupDelegate != null)
            {
                eventGEEventEmitterMouseupDelegate(WhichEventEmitter, WhichEvent, Event);
            }
        }

        public void eventGEEventEmitterMouseout(IGEEventEmitter WhichEventEmitter, int WhichEvent, KmlMouseEventCoClass Event)
        {
            IGEPlugin_Events_eventGEEventEmitterMouseoutEventHandler eventGEEventEmitterMouseoutDelegate = this.m_eventGEEventEmitterMouseoutDelegate;
            if (eventGEEventEmitterMouseoutDelegate != null)
            {
                eventGEEventEmitterMouseoutDelegate(WhichEventEmitter, WhichEvent, Event);
            }
        }

        /// <summary>
        /// The handler runs synchronously on the calling thread, so time spent in a mouse-move
        /// handler delays this method's return to its caller.
        /// </summary>
        public void eventGEEventEmitterMousemove(IGEEventEmitter WhichEventEmitter, int WhichEvent, KmlMouseEventCoClass Event)
        {
            IGEPlugin_Events_eventGEEventEmitterMousemoveEventHandler eventGEEventEmitterMousemoveDelegate = this.m_eventGEEventEmitterMousemoveDelegate;
            if (eventGEEventEmitterMousemoveDelegate != null)
            {
                eventGEEventEmitterMousemoveDelegate(WhichEventEmitter, WhichEvent, Event);
            }
        }

        /// <summary>
        /// This two-argument form passes the GETimeControlCoClass and the event code on to the
        /// handler.
        /// </summary>
        public void eventGETimeControlControlready(GETimeControlCoClass GETimeControlCoClass1, int WhichEvent)
        {
            IGEPlugin_Events_eventGETimeControlControlreadyEventHandler eventGETimeControlControlreadyDelegate = this.m_eventGETimeControlControlreadyDelegate;
            if (eventGETimeControlControlreadyDelegate != null)
            {
                eventGETimeControlControlreadyDelegate(GETimeControlCoClass1, WhichEvent);
            }
        }

        /// <summary>
        /// Invokes only the begin handler. Handlers stored for change or end are not reached from
        /// here.
        /// </summary>
        public void eventGEViewViewchangebegin(GEViewCoClass GEViewCoClass1, int WhichEvent)
        {
            IGEPlugin_Events_eventGEViewViewchangebeginEventHandler eventGEViewViewchangebeginDelegate = this.m_eventGEViewViewchangebeginDelegate;
            if (eventGEViewViewchangebeginDelegate != null)
            {
                eventGEViewViewchangebeginDelegate(GEViewCoClass1, WhichEvent);
            }
        }

        public void eventGEViewViewchangeend(GEViewCoClass GEViewCoClass1, int WhichEvent)
        {
            IGEPlugin_Events_eventGEViewViewchangeendEventHandler eventGEViewViewchangeendDelegate = this.m_eventGEViewViewchangeendDelegate;
            if (eventGEViewViewchangeendDelegate != null)
            {
                eventGEViewViewchangeendDelegate(GEViewCoClass1, WhichEvent);
            }
        }

        /// <summary>
        /// The three view methods share the same two-argument shape but read different fields, so
        /// the same delegate instance must be assigned to all three if one handler should see every
        /// view event.
        /// </summary>
        public void eventGEViewViewchange(GEViewCoClass GEViewCoClass1, int WhichEvent)
        {
            IGEPlugin_Events_eventGEViewViewchangeEventHandler eventGEViewViewchangeDelegate = this.m_eventGEViewViewchangeDelegate;
            if (eventGEViewViewchangeDelegate != null)
            {
                eventGEViewViewchangeDelegate(GEViewCoClass1, WhichEvent);
            }
        }

        /// <summary>
        /// Value is passed to the handler as received, including when it is null. The method
        /// neither inspects nor converts it.
        /// </summary>
        public void eventGEFetchKmlHelper_Load(GEFetchKmlHelper_CoClass GEFetchKmlHelper_CoClass1, int WhichEvent, IKmlObject Value)
        {
            IGEPlugin_Events_eventGEFetchKmlHelper_LoadEventHandler eventGEFetchKmlHelper_LoadDelegate = this.m_eventGEFetchKmlHelper_LoadDelegate;
            if (eventGEFetchKmlHelper_LoadDelegate != null)
            {
                eventGEFetchKmlHelper_LoadDelegate(GEFetchKmlHelper_CoClass1, WhichEvent, Value);
            }
        }

        /// <summary>
        /// Passes the batch object and the event code on unchanged.
        /// </summary>
        public void eventGEExecuteBatch_Fire(GEExecuteBatch_CoClass GEExecuteBatch_CoClass1, int WhichEvent)
        {
            IGEPlugin_Events_eventGEExecuteBatch_FireEventHandler eventGEExecuteBatch_FireDelegate = this.m_eventGEExecuteBatch_FireDelegate;
            if (eventGEExecuteBatch_FireDelegate != null)
            {
                eventGEExecuteBatch_FireDelegate(GEExecuteBatch_CoClass1, WhichEvent);
            }
        }

        /// <summary>
        /// Forwards its three arguments, including Value, to the logged-in handler only.
        /// </summary>
        public void eventGESideDatabaseHelper_Loggedin(GESideDatabaseHelper_CoClass GESideDatabaseHelper_CoClass1, int WhichEvent, IKmlObject Value)
        {
            IGEPlugin_Events_eventGESideDatabaseHelper_LoggedinEventHandler eventGESideDatabaseHelper_LoggedinDelegate = this.m_eventGESideDatabaseHelper_LoggedinDelegate;
            if (eventGESideDatabaseHelper_LoggedinDelegate != null)
            {
                eventGESideDatabaseHelper_LoggedinDelegate(GESideDatabaseHelper_CoClass1, WhichEvent, Value);
            }
        }

        /// <summary>
        /// Unlike the logged-in method, this one has no Value parameter, so its handler receives
        /// only the helper object and the event code.
        /// </summary>
        public void eventGESideDatabaseHelper_Loginfail(GESideDatabaseHelper_CoClass GESideDatabaseHelper_CoClass1, int WhichEvent)
        {
            IGEPlugin_Events_eventGESideDatabaseHelper_LoginfailEventHandler eventGESideDatabaseHelper_LoginfailDelegate = this.m_eventGESideDatabaseHelper_LoginfailDelegate;
            if (eventGESideDatabaseHelper_LoginfailDelegate != null)
            {
                eventGESideDatabaseHelper_LoginfailDelegate(GESideDatabaseHelper_CoClass1, WhichEvent);
            }
        }

        /// <summary>
        /// Forwards the GETimeCoClass and the event code to the historical imagery handler, if one
        /// is stored.
        /// </summary>
        public void eventGETimeHistoricalimageryready(GETimeCoClass GETimeCoClass1, int WhichEvent)
        {
            IGEPlugin_Events_eventGETimeHistoricalimageryreadyEventHandler eventGETimeHistoricalimageryreadyDelegate = this.m_eventGETimeHistoricalimageryreadyDelegate;
            if (eventGETimeHistoricalimageryreadyDelegate != null)
            {
                eventGETimeHistoricalimageryreadyDelegate(GETimeCoClass1, WhichEvent);
            }
        }

        /// <summary>
        /// Like every method here, this one returns only after its handler returns, so all work
        /// done in the handler finishes before control goes back to the caller.
        /// </summary>
        public void eventGEPluginFrameend(GEPluginCoClass GEPluginCoClass1, int WhichEvent)
        {
            IGEPlugin_Events_eventGEPluginFrameendEventHandler eventGEPluginFrameendDelegate = this.m_eventGEPluginFrameendDelegate;
            if (eventGEPluginFrameendDelegate != null)
            {
                eventGEPluginFrameendDelegate(GEPluginCoClass1, WhichEvent);
            }
        }

        /// <summary>
        /// Forwards six arguments, the most of any method here, in the order received: the plugin
        /// object, the event code, ButtonState, ShiftState, MetaState and ModKeysBitMask. No value
        /// is checked or combined on the way through.
        /// </summary>
        public void eventGEPluginDefaultfeatureclick_(GEPluginCoClass GEPluginCoClass1, int WhichEvent, IKmlObject ButtonState, int ShiftState, int MetaState, int ModKeysBitMask)
        {
            IGEPlugin_Events_eventGEPluginDefaultfeatureclick_EventHandler eventGEPluginDefaultfeatureclick_Delegate = this.m_eventGEPluginDefaultfeatureclick_Delegate;
            if (eventGEPluginDefaultfeatureclick_Delegate != null)
            {
                eventGEPluginDefaultfeatureclick_Delegate(GEPluginCoClass1, WhichEvent, ButtonState, ShiftState, MetaState, ModKeysBitMask);
            }
        }

        /// <summary>
        /// Earth-ready and render-ready read separate fields, so storing a handler in one does not
        /// invoke it for the other.
        /// </summary>
        public void eventGEPluginEarthready_(GEPluginCoClass GEPluginCoClass1, int WhichEvent)
        {
            IGEPlugin_Events_eventGEPluginEarthready_EventHandler eventGEPluginEarthready_Delegate = this.m_eventGEPluginEarthready_Delegate;
            if (eventGEPluginEarthready_Delegate != null)
            {
                eventGEPluginEarthready_Delegate(GEPluginCoClass1, WhichEvent);
            }
        }

        public void eventGEPluginRenderready_(GEPluginCoClass GEPluginCoClass1, int WhichEvent)
        {
            IGEPlugin_Events_eventGEPluginRenderready_EventHandler eventGEPluginRenderready_Delegate = this.m_eventGEPluginRenderready_Delegate;
            if (eventGEPluginRenderready_Delegate != null)
            {
                eventGEPluginRenderready_Delegate(GEPluginCoClass1, WhichEvent);
            }
        }

        /// <summary>
        /// Passes the plugin object and the event code through to the KML-change handler.
        /// </summary>
        public void eventGEPluginKmlchange_(GEPluginCoClass GEPluginCoClass1, int WhichEvent)
        {
            IGEPlugin_Events_eventGEPluginKmlchange_EventHandler eventGEPluginKmlchange_Delegate = this.m_eventGEPluginKmlchange_Delegate;
            if (eventGEPluginKmlchange_Delegate != null)
            {
                eventGEPluginKmlchange_Delegate(GEPluginCoClass1, WhichEvent);
            }
        }

        /// <summary>
        /// Balloon close, open, opening, moved and change-notify each read their own field. Only
        /// the matching handler runs for each call.
        /// </summary>
        public void eventGEPluginBalloonclose(GEPluginCoClass GEPluginCoClass1, int WhichEvent)
        {
            IGEPlugin_Events_eventGEPluginBallooncloseEventHandler eventGEPluginBallooncloseDelegate = this.m_eventGEPluginBallooncloseDelegate;
            if (eventGEPluginBallooncloseDelegate != null)
            {
                eventGEPluginBallooncloseDelegate(GEPluginCoClass1, WhichEvent);
            }
        }

        public void eventGEPluginTermsofusemoved_(GEPluginCoClass GEPluginCoClass1, int WhichEvent)
        {
            IGEPlugin_Events_eventGEPluginTermsofusemoved_EventHandler eventGEPluginTermsofusemoved_Delegate = this.m_eventGEPluginTermsofusemoved_Delegate;
            if (eventGEPluginTermsofusemoved_Delegate != null)
            {
                eventGEPluginTermsofusemoved_Delegate(GEPluginCoClass1, WhichEvent);
            }
        }

        /// <summary>
        /// The terms-of-use click and moved methods take the same two arguments but invoke
        /// different fields.
        /// </summary>
        public void eventGEPluginTermsofuseclick_(GEPluginCoClass GEPluginCoClass1, int WhichEvent)
        {
            IGEPlugin_Events_eventGEPluginTermsofuseclick_EventHandler eventGEPluginTermsofuseclick_Delegate = this.m_eventGEPluginTermsofuseclick_Delegate;
            if (eventGEPluginTermsofuseclick_Delegate != null)
            {
                eventGEPluginTermsofuseclick_Delegate(GEPluginCoClass1, WhichEvent);
            }
        }

        public void eventGEPluginBalloonmoved_(GEPluginCoClass GEPluginCoClass1, int WhichEvent)
        {
            IGEPlugin_Events_eventGEPluginBalloonmoved_EventHandler eventGEPluginBalloonmoved_Delegate = this.m_eventGEPluginBalloonmoved_Delegate;
            if (eventGEPluginBalloonmoved_Delegate != null)
            {
                eventGEPluginBalloonmoved_Delegate(GEPluginCoClass1, WhichEvent);
            }
        }

        /// <summary>
        /// NewBalloon is forwarded exactly as received. This method does not test it for null, so
        /// the handler gets whatever value the caller supplied.
        /// </summary>
        public void eventGEPluginBalloonchangenotify_(GEPluginCoClass GEPluginCoClass1, int WhichEvent, IGEAbstractBalloon NewBalloon)
        {
            IGEPlugin_Events_eventGEPluginBalloonchangenotify_EventHandler eventGEPluginBalloonchangenotify_Delegate = this.m_eventGEPluginBalloonchangenotify_Delegate;
            if (eventGEPluginBalloonchangenotify_Delegate != null)
            {
                eventGEPluginBalloonchangenotify_Delegate(GEPluginCoClass1, WhichEvent, NewBalloon);
            }
        }

        /// <summary>
        /// The third argument, KmlBalloonOpeningEventCoClass1, is handed to the handler without
        /// being inspected.
        /// </summary>
        public void eventGEPluginBalloonopening(GEPluginCoClass GEPluginCoClass1, int WhichEvent, KmlBalloonOpeningEventCoClass KmlBalloonOpeningEventCoClass1)
        {
            IGEPlugin_Events_eventGEPluginBalloonopeningEventHandler eventGEPluginBalloonopeningDelegate = this.m_eventGEPluginBalloonopeningDelegate;
            if (eventGEPluginBalloonopeningDelegate != null)
            {
                eventGEPluginBalloonopeningDelegate(GEPluginCoClass1, WhichEvent, KmlBalloonOpeningEventCoClass1);
            }
        }

        /// <summary>
        /// The last forwarding method follows the same pattern: copy the field, skip if null,
        /// otherwise invoke with the plugin object and the event code.
        /// </summary>
        public void eventGEPluginBalloonopened_(GEPluginCoClass GEPluginCoClass1, int WhichEvent)
        {
            IGEPlugin_Events_eventGEPluginBalloonopened_EventHandler eventGEPluginBalloonopened_Delegate = this.m_eventGEPluginBalloonopened_Delegate;
            if (eventGEPluginBalloonopened_Delegate != null)
            {
                eventGEPluginBalloonopened_Delegate(GEPluginCoClass1, WhichEvent);
            }
        }
    }
}
