/*
 * Wraps a COM video control for .NET. SDK_2000Class binds its extern methods to the COM object,
 * and _DSDK_2000 lists the same members under the same DispId values as a dispatch interface.
 * Events go the other way: the control calls CaptureError on an object that implements
 * _DSDK_2000Events, and _DSDK_2000Events_SinkHelper forwards that call to a stored delegate. The
 * class attributes name that event interface as the event source and mark the type as a creatable
 * control.
 */
namespace SDK_2000Lib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("SDK_2000Lib._DSDK_2000Events\0\0"), TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl), Guid("F4C784EF-DE00-4722-A953-8E252D83E5BA")]
    [ComImport]
    public partial class SDK_2000Class : _DSDK_2000, SDK_2000, _DSDK_2000Events_Event
    {
        /// <summary>
        /// None of these extern members has a managed body. The runtime forwards each call to the
        /// COM object. DispId -552 is the standard ActiveX about-box dispatch id.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(-552)]
        public virtual extern void AboutBox();

        /// <summary>
        /// Both int arguments go to the control unchanged. The bool result is whatever the control
        /// returns, and no managed code checks it.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(54)]
        public virtual extern bool ChooseCamera(int iWay, int iCamera);

        /// <summary>
        /// This takes an int named iEventID, the same parameter name and type that
        /// GetVideoCompressorName uses.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(27)]
        public virtual extern bool ChooseVideoCompressor(int iEventID);

        /// <summary>
        /// Connect returns a short, while Disconnect returns a bool, so callers must handle the two
        /// results differently. The bUseOverlay flag is passed straight through.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(53)]
        public virtual extern short Connect(bool bUseOverlay);

        /// <summary>
        /// Like most members here, this reports its outcome only as a bool result; no exception is
        /// raised for a false value.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(18)]
        public virtual extern bool Disconnect();

        /// <summary>
        /// The Dlg methods are void, so nothing in this wrapper tells the caller how the control
        /// handled the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(33)]
        public virtual extern void DlgCaptureFormat();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(32)]
        public virtual extern void DlgPreviewFormat();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(30)]
        public virtual extern void DlgVideoProperty();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(31)]
        public virtual extern void DlgVideoSource();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(22)]
        public virtual extern bool EditCopy();

        /// <summary>
        /// The Get...WhenFour getters each take one iWay argument and return a plain int. The
        /// matching setters take iWay first, followed by the value.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(43)]
        public virtual extern int GetBrightnessWhenFourWay(int iWay);

        /// <summary>
        /// The capture getters (width, height, type) have no arguments. They mirror the three int
        /// parameters of SetCaptureWHT, in the order iWidth, iHeight, iType.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(51)]
        public virtual extern int GetCaptureHeight();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(52)]
        public virtual extern int GetCaptureType();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(50)]
        public virtual extern int GetCaptureWidth();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(44)]
        public virtual extern int GetContrastWhenFour(int iWay);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(28)]
        public virtual extern int GetCurrentVideoCompressor();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(45)]
        public virtual extern int GetHueWhenFour(int iWay);

        /// <summary>
        /// The preview getters mirror SetPreviewWHT in the same way the capture getters mirror
        /// SetCaptureWHT.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(48)]
        public virtual extern int GetPreviewHeight();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(49)]
        public virtual extern int GetPreviewType();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(47)]
        public virtual extern int GetPreviewWidth();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(46)]
        public virtual extern int GetSaturationWhenFour(int iWay);

        /// <summary>
        /// The result comes back as a BSTR. The interop marshaler converts it to a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(26)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetVideoCompressorName(int iEventID);

        /// <summary>
        /// This returns an int with no arguments. It sits beside GetCurrentVideoCompressor and
        /// ChooseVideoCompressor in the compressor group.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(25)]
        public virtual extern int GetVideoCompressorNumber();

        /// <summary>
        /// This returns a bool with no arguments and changes nothing on the managed side.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(55)]
        public virtual extern bool IsVideoSignalLocked();

        /// <summary>
        /// Pause, Run and Stop are void, so their outcome can't be read from the call itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(37)]
        public virtual extern void Pause();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(36)]
        public virtual extern void Run();

        /// <summary>
        /// szFileName is marshalled as a BSTR, which is allocated for the call and freed after it
        /// returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(23)]
        public virtual extern bool SaveImageToBmp([MarshalAs(UnmanagedType.BStr)] string szFileName);

        /// <summary>
        /// The file name goes as a BSTR and iQuality as a plain int. No range check is done on the
        /// managed side.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(24)]
        public virtual extern bool SaveImageToJpg([MarshalAs(UnmanagedType.BStr)] string szFileName, int iQuality);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(39)]
        public virtual extern bool SetBrightnessWhenFourWay(int iWay, int iValue);

        /// <summary>
        /// Any int values can be passed, and the bool result is the only feedback. GetCaptureWidth,
        /// GetCaptureHeight and GetCaptureType read the three values back.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(35)]
        public virtual extern bool SetCaptureWHT(int iWidth, int iHeight, int iType);

        /// <summary>
        /// The argument is a 32-bit int despite its name, so values above Int32.MaxValue cannot be
        /// passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(21)]
        public virtual extern void SetCaptureTime(int lTimeMS);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(40)]
        public virtual extern bool SetContrastWhenFourWay(int iWay, int iValue);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(41)]
        public virtual extern bool SetHueWhenFourWay(int iWay, int iValue);

        /// <summary>
        /// The file name is passed as a BSTR, the same way as for the save and capture methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(29)]
        public virtual extern bool SetLogoFile([MarshalAs(UnmanagedType.BStr)] string szFileName);

        /// <summary>
        /// This is the preview counterpart of SetCaptureWHT, with the same three int parameters in
        /// the same order.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(34)]
        public virtual extern bool SetPreviewWHT(int iWidth, int iHeight, int iType);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(42)]
        public virtual extern bool SetSaturationWhenFourWay(int iWay, int iValue);

        /// <summary>
        /// The file name is marshalled as a BSTR. StopCapture takes no arguments, so it is not tied
        /// to a file name.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(19)]
        public virtual extern bool StartCapture([MarshalAs(UnmanagedType.BStr)] string szFileName);

        /// <summary>
        /// Stop takes nothing and returns nothing, unlike StopCapture, which returns a bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(38)]
        public virtual extern void Stop();

        /// <summary>
        /// This is the last member of the class. Its DispId, 20, matches the StopCapture entry in
        /// _DSDK_2000.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(20)]
        public virtual extern bool StopCapture();
    }

    [ComImport, Guid("A554A530-4EF2-4165-9EE4-B0452016D698"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    public partial interface _DSDK_2000
    {
        /// <summary>
        /// InterfaceIsIDispatch makes calls through this hidden interface go through
        /// IDispatch::Invoke with the listed DispId. The DispId, not the method name or declaration
        /// order, selects the COM member.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(-552)]
        void AboutBox();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(54)]
        bool ChooseCamera(int iWay, int iCamera);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(27)]
        bool ChooseVideoCompressor(int iEventID);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(53)]
        short Connect(bool bUseOverlay);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(18)]
        bool Disconnect();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(33)]
        void DlgCaptureFormat();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(32)]
        void DlgPreviewFormat();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(30)]
        void DlgVideoProperty();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(31)]
        void DlgVideoSource();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(22)]
        bool EditCopy();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(43)]
        int GetBrightnessWhenFourWay(int iWay);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(51)]
        int GetCaptureHeight();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(52)]
        int GetCaptureType();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(50)]
        int GetCaptureWidth();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(44)]
        int GetContrastWhenFour(int iWay);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(28)]
        int GetCurrentVideoCompressor();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(45)]
        int GetHueWhenFour(int iWay);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(48)]
        int GetPreviewHeight();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(49)]
        int GetPreviewType();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(47)]
        int GetPreviewWidth();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(46)]
        int GetSaturationWhenFour(int iWay);
        /// <summary>
        /// The return attribute must stay on this declaration as well as on the class method, so
        /// both paths marshal the result as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(26)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetVideoCompressorName(int iEventID);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(25)]
        int GetVideoCompressorNumber();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(55)]
        bool IsVideoSignalLocked();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(37)]
        void Pause();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(36)]
        void Run();
        /// <summary>
        /// String parameters here carry the same BStr marshalling as the class methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(23)]
        bool SaveImageToBmp([MarshalAs(UnmanagedType.BStr)] string szFileName);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(24)]
        bool SaveImageToJpg([MarshalAs(UnmanagedType.BStr)] string szFileName, int iQuality);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(39)]
        bool SetBrightnessWhenFourWay(int iWay, int iValue);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(35)]
        bool SetCaptureWHT(int iWidth, int iHeight, int iType);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(21)]
        void SetCaptureTime(int lTimeMS);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(40)]
        bool SetContrastWhenFourWay(int iWay, int iValue);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(41)]
        bool SetHueWhenFourWay(int iWay, int iValue);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(29)]
        bool SetLogoFile([MarshalAs(UnmanagedType.BStr)] string szFileName);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(34)]
        bool SetPreviewWHT(int iWidth, int iHeight, int iType);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(42)]
        bool SetSaturationWhenFourWay(int iWay, int iValue);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(19)]
        bool StartCapture([MarshalAs(UnmanagedType.BStr)] string szFileName);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(38)]
        void Stop();
        /// <summary>
        /// Each DispId in this interface matches the one on the SDK_2000Class method with the same
        /// name.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(20)]
        bool StopCapture();
    }

    /// <summary>
    /// The control calls into this event interface through IDispatch. DispId 1 is the id it uses to
    /// raise CaptureError.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("B9B79078-B818-4617-9C6A-B8DBEC63AA52"), TypeLibType(TypeLibTypeFlags.FDispatchable), ComImport]
    public interface _DSDK_2000Events
    {
        /// <summary>
        /// ErrorCode is an int supplied by the control. Its meaning is set on the COM side.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(1)]
        void CaptureError(int ErrorCode);
    }

    /// <summary>
    /// ComVisible(false) keeps this delegate type out of what COM sees. It only carries the event
    /// handler on the managed side.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DSDK_2000Events_CaptureErrorEventHandler(int ErrorCode);

    /// <summary>
    /// ClassInterfaceType.None means COM sees only _DSDK_2000Events on this object, so the event
    /// source can reach CaptureError and nothing else.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _DSDK_2000Events_SinkHelper : _DSDK_2000Events
    {
        /// <summary>
        /// This field is public and is the single handler slot. Several subscribers must be
        /// combined into one multicast delegate here.
        /// </summary>
        public _DSDK_2000Events_CaptureErrorEventHandler m_CaptureErrorDelegate;
        /// <summary>
        /// The constructor sets this int to zero, and nothing in this class reads it.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// The constructor is internal, so only code in this assembly can create a sink.
        /// </summary>
        internal _DSDK_2000Events_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_CaptureErrorDelegate = null;
        }

        public void CaptureError(int a)
        {
            // When no handler is set, the null check drops the event silently instead of throwing
            // NullReferenceException.
            if (this.m_CaptureErrorDelegate != null)
            {
                // The error code reaches the handler unchanged. A combined delegate calls each of
                // its handlers in the order they were added.
                this.m_CaptureErrorDelegate(a);
            }
        }
    }
}
