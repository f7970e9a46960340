/*
 * Declares COM interop interfaces that let .NET code call a native KML time-primitive object
 * model: a base time primitive and two derived interfaces, a span with begin and end values and a
 * stamp with one when value. Nothing here is implemented in managed code. Each method is marked
 * InternalCall, so the runtime forwards every call to the COM object behind the interface. Each
 * interface is ComImport with a fixed Guid, so the runtime matches it to the native interface by
 * that identifier. Declaration order inside each interface is the native vtable order, so members
 * must not be reordered, inserted or removed.
 */
namespace GEPlugin {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// FDual with FDispatchable means the native object can be called through its vtable and
    /// through IDispatch. Early-bound calls from C# use the vtable, so each member's position must
    /// match the native slot. The DispId on each member serves IDispatch callers.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("7974C67E-E5D6-430B-9A02-E382E81D02AB")]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IKmlTimePrimitive : IKmlObject {
        
        /// <summary>
        /// The twelve arguments are four 16-bit values followed by eight bytes, 16 bytes in all,
        /// passed as separate scalars rather than as one struct. The result comes back as an
        /// IDispatch pointer typed as object, so the caller must cast it to the interface it wants.
        /// </summary>
        [DispIdAttribute(1610743808)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        object CastObject__([In()] ushort iid1a, [In()] ushort iid1b, [In()] ushort iid2, [In()] ushort iid3, [In()] byte iid4, [In()] byte iid5, [In()] byte iid6, [In()] byte iid7, [In()] byte iid8, [In()] byte iid9, [In()] byte iid10, [In()] byte iid11);
        
        /// <summary>
        /// The string is marshaled as a COM BSTR. The runtime converts it to a managed string and
        /// frees the native copy.
        /// </summary>
        [DispIdAttribute(1610743809)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        string getType();
        
        /// <summary>
        /// Plain int results like this need no MarshalAs, because a 32-bit integer crosses the COM
        /// boundary unchanged.
        /// </summary>
        [DispIdAttribute(1610743810)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int getRefCount_();
        
        [DispIdAttribute(1610743811)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int getEventHandlersId();
        
        /// <summary>
        /// Like CastObject__, this returns a late-bound IDispatch object rather than a typed
        /// interface, so callers cast it before use.
        /// </summary>
        [DispIdAttribute(1610743812)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        object getRootObject();
        
        /// <summary>
        /// This is a native call on the object with no return value. It is separate from the
        /// runtime's own reference handling for the managed wrapper.
        /// </summary>
        [DispIdAttribute(1610809344)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void release();
        
        [DispIdAttribute(1610809345)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int getRemoteRefCount_();
        
        /// <summary>
        /// This and the six methods after it take the same int state argument, one per mouse event
        /// kind. Their DispIds run consecutively, matching their vtable order.
        /// </summary>
        [DispIdAttribute(1610874880)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void onClickEventEnabled([In()] int state);
        
        [DispIdAttribute(1610874881)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void onDblclickEventEnabled([In()] int state);
        
        [DispIdAttribute(1610874882)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void onMouseoverEventEnabled([In()] int state);
        
        [DispIdAttribute(1610874883)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void onMousedownEventEnabled([In()] int state);
        
        [DispIdAttribute(1610874884)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void onMouseupEventEnabled([In()] int state);
        
        [DispIdAttribute(1610874885)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void onMouseoutEventEnabled([In()] int state);
        
        [DispIdAttribute(1610874886)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void onMousemoveEventEnabled([In()] int state);
        
        /// <summary>
        /// The argument is marshaled as a VARIANT (UnmanagedType.Struct on object), so any value
        /// the marshaler can wrap may be passed. The result is an int, not a bool, so callers
        /// compare it with zero themselves.
        /// </summary>
        [DispIdAttribute(1610940416)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int equals([In()] [MarshalAs(UnmanagedType.Struct)] object compareToVARIANT);
        
        [DispIdAttribute(1610940417)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        string getId();
        
        [DispIdAttribute(1610940418)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        string getUrl();
        
        /// <summary>
        /// The parent comes back typed as the base IKmlObject interface. A caller that needs a more
        /// specific type must cast it or use CastObject__.
        /// </summary>
        [DispIdAttribute(1610940419)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        IKmlObject getParentNode();
        
        /// <summary>
        /// A coclass type is the declared return type here, but it is marshaled as an interface
        /// pointer. The runtime wraps whatever interface the native side returns.
        /// </summary>
        [DispIdAttribute(1610940420)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        KmlDocumentCoClass getOwnerDocument();
        
        /// <summary>
        /// This is the only member IKmlTimePrimitive declares beyond the members it inherits. It
        /// still occupies a vtable slot, so removing it would shift every slot after it, including
        /// getBegin, getEnd and getWhen in the derived interfaces.
        /// </summary>
        [DispIdAttribute(1611005952)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int getTimeprimitive_stub__();
    }
    
    /// <summary>
    /// Every inherited member is declared again here in the same order with the same DispIds. COM
    /// interop lays out an interface's vtable only from the members that interface itself declares.
    /// Without these repeats, getBegin would land in slot zero and call the wrong native method.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("2249F717-236B-49C4-B241-ACD31A1CE8A0")]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IKmlTimeSpan : IKmlTimePrimitive {
        
        /// <summary>
        /// The signature, attributes and DispId are identical to the base declaration. Any change
        /// to one copy has to be made in the base and in both derived interfaces, or the vtables
        /// drift apart.
        /// </summary>
        [DispIdAttribute(1610743808)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        object CastObject__([In()] ushort iid1a, [In()] ushort iid1b, [In()] ushort iid2, [In()] ushort iid3, [In()] byte iid4, [In()] byte iid5, [In()] byte iid6, [In()] byte iid7, [In()] byte iid8, [In()] byte iid9, [In()] byte iid10, [In()] byte iid11);
        
        [DispIdAttribute(1610743809)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        string getType();
        
        [DispIdAttribute(1610743810)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int getRefCount_();
        
        [DispIdAttribute(1610743811)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int getEventHandlersId();
        
        [DispIdAttribute(1610743812)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        object getRootObject();
        
        [DispIdAttribute(1610809344)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void release();
        
        [DispIdAttribute(1610809345)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int getRemoteRefCount_();
        
        [DispIdAttribute(1610874880)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void onClickEventEnabled([In()] int state);
        
        [DispIdAttribute(1610874881)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void onDblclickEventEnabled([In()] int state);
        
        [DispIdAttribute(1610874882)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void onMouseoverEventEnabled([In()] int state);
        
        [DispIdAttribute(1610874883)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void onMousedownEventEnabled([In()] int state);
        
        [DispIdAttribute(1610874884)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void onMouseupEventEnabled([In()] int state);
        
        [DispIdAttribute(1610874885)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void onMouseoutEventEnabled([In()] int state);
        
        [DispIdAttribute(1610874886)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void onMousemoveEventEnabled([In()] int state);
        
        /// <summary>
        /// The VARIANT marshaling and int result must match the base copy exactly. A different
        /// MarshalAs here would change how this slot is called on a span.
        /// </summary>
        [DispIdAttribute(1610940416)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int equals([In()] [MarshalAs(UnmanagedType.Struct)] object compareToVARIANT);
        
        [DispIdAttribute(1610940417)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        string getId();
        
        [DispIdAttribute(1610940418)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        string getUrl();
        
        [DispIdAttribute(1610940419)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        IKmlObject getParentNode();
        
        [DispIdAttribute(1610940420)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        KmlDocumentCoClass getOwnerDocument();
        
        /// <summary>
        /// This repeat of the base stub is what pushes getBegin and getEnd past the base
        /// interface's slots.
        /// </summary>
        [DispIdAttribute(1611005952)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int getTimeprimitive_stub__();
        
        /// <summary>
        /// This is the first member IKmlTimeSpan adds beyond its base. Its DispId starts a new
        /// range above every inherited one, and the begin value comes back as a date-time coclass
        /// marshaled as an interface pointer.
        /// </summary>
        [DispIdAttribute(1611071488)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        KmlDateTimeCoClass getBegin();
        
        /// <summary>
        /// The end value follows begin in both vtable order and DispId. Swapping the two
        /// declarations would make getEnd call the native begin slot.
        /// </summary>
        [DispIdAttribute(1611071489)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        KmlDateTimeCoClass getEnd();
    }
    
    /// <summary>
    /// This follows the same rule as IKmlTimeSpan: it repeats all inherited members in base order
    /// before adding its own single member.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("C44C6A8F-98E4-49F1-8889-4EF7B51DA0F5")]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IKmlTimeStamp : IKmlTimePrimitive {
        
        [DispIdAttribute(1610743808)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        object CastObject__([In()] ushort iid1a, [In()] ushort iid1b, [In()] ushort iid2, [In()] ushort iid3, [In()] byte iid4, [In()] byte iid5, [In()] byte iid6, [In()] byte iid7, [In()] byte iid8, [In()] byte iid9, [In()] byte iid10, [In()] byte iid11);
        
        [DispIdAttribute(1610743809)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        string getType();
        
        [DispIdAttribute(1610743810)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int getRefCount_();
        
        [DispIdAttribute(1610743811)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int getEventHandlersId();
        
        [DispIdAttribute(1610743812)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        object getRootObject();
        
        [DispIdAttribute(1610809344)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void release();
        
        [DispIdAttribute(1610809345)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int getRemoteRefCount_();
        
        [DispIdAttribute(1610874880)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void onClickEventEnabled([In()] int state);
        
        [DispIdAttribute(1610874881)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void onDblclickEventEnabled([In()] int state);
        
        [DispIdAttribute(1610874882)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void onMouseoverEventEnabled([In()] int state);
        
        [DispIdAttribute(1610874883)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void onMousedownEventEnabled([In()] int state);
        
        [DispIdAttribute(1610874884)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void onMouseupEventEnabled([In()] int state);
        
        [DispIdAttribute(1610874885)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void onMouseoutEventEnabled([In()] int state);
        
        [DispIdAttribute(1610874886)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void onMousemoveEventEnabled([In()] int state);
        
        /// <summary>
        /// This equality slot must keep the same VARIANT marshaling as the base, because a stamp is
        /// called through the same native slot layout.
        /// </summary>
        [DispIdAttribute(1610940416)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int equals([In()] [MarshalAs(UnmanagedType.Struct)] object compareToVARIANT);
        
        [DispIdAttribute(1610940417)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        string getId();
        
        [DispIdAttribute(1610940418)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        string getUrl();
        
        [DispIdAttribute(1610940419)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        IKmlObject getParentNode();
        
        [DispIdAttribute(1610940420)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        KmlDocumentCoClass getOwnerDocument();
        
        /// <summary>
        /// Keeping this stub in place ensures getWhen takes the slot directly after the inherited
        /// members.
        /// </summary>
        [DispIdAttribute(1611005952)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int getTimeprimitive_stub__();
        
        /// <summary>
        /// getWhen reuses the DispId that getBegin has on IKmlTimeSpan. That causes no conflict,
        /// because each interface resolves DispIds independently.
        /// </summary>
        [DispIdAttribute(1611071488)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        KmlDateTimeCoClass getWhen();
    }
}
