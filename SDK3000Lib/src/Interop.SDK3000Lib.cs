/*
 * Wraps a COM control for managed code. SDK3000Class is an imported COM class whose extern methods
 * the runtime forwards to the native object, and most of them report their outcome through their
 * own return value. _DSDK3000Events_SinkHelper is a managed sink that the native object calls back
 * through the _DSDK3000Events interface. When the control raises DblClick, the sink calls whatever
 * delegate is stored in m_DblClickDelegate, so a handler must be placed there for the event to
 * reach managed code.
 */
namespace SDK3000Lib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// With no class interface generated, COM can reach this sink only through the _DSDK3000Events
    /// interface it implements.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _DSDK3000Events_SinkHelper : _DSDK3000Events
    {
        /// <summary>
        /// Target for DblClick. While it is null the event is dropped without error. As a single
        /// delegate field it can hold a multicast delegate, and then every attached target runs for
        /// one event.
        /// </summary>
        public _DSDK3000Events_DblClickEventHandler m_DblClickDelegate;
        /// <summary>
        /// Holds an integer tied to this sink. This class only sets it to zero in the constructor
        /// and never reads it.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Called from the COM side when the control fires its double-click event. It takes no
        /// arguments and returns nothing, so handlers receive no event data.
        /// </summary>
        public void DblClick()
        {
            // Testing for null first means a sink with no handler attached returns quietly instead
            // of throwing a NullReferenceException.
            if (this.m_DblClickDelegate != null)
            {
                this.m_DblClickDelegate();
            }
        }

        /// <summary>
        /// Internal, so only code in this assembly can create sinks, and each one starts with no
        /// handler.
        /// </summary>
        internal _DSDK3000Events_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_DblClickDelegate = null;
        }
    }

    [Guid("A20F99E2-E241-43A8-A4B5-1ECBE40D507A"), ComSourceInterfaces("SDK3000Lib._DSDK3000Events\0\0"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
    [ComImport]
    public partial class SDK3000Class : _DSDK3000, SDK3000, _DSDK3000Events_Event
    {
        /// <summary>
        /// No member below has a managed body. Extern with InternalCall and the Runtime code type
        /// means the runtime routes the call to the COM object behind this instance. PreserveSig
        /// means the bool comes back as the method's own return value rather than being turned into
        /// an exception, so callers must test it. cx and cy are pixel sizes, going by their
        /// OLE_XSIZE and OLE_YSIZE aliases.
        /// </summary>
        [DispId(38), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig]
        public virtual extern bool Connect(int nCards, bool bOverlay, [In, ComAliasName("stdole.OLE_XSIZE_PIXELS")] int cx, [ComAliasName("stdole.OLE_YSIZE_PIXELS"), In] int cy);
        [DispId(68), PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool DisableCapSourceStream();
        [DispId(64), PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool DisableMotionDetect();
        /// <summary>
        /// 0x27 is 39, which places Disconnect directly after Connect at 38.
        /// </summary>
        [DispId(0x27), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig]
        public virtual extern bool Disconnect();
        [PreserveSig, DispId(65), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool DisplayPropertyDialogs(int id, [MarshalAs(UnmanagedType.BStr), In] string szCaption);
        /// <summary>
        /// procCallBack is handed over as a plain int. No delegate marshalling happens here, so its
        /// value reaches the native side unchanged.
        /// </summary>
        [PreserveSig, DispId(69), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool EnableCapSourceStream(int nVideoFieldType, int procCallBack);
        /// <summary>
        /// pAreaMap travels as a BSTR, and its length goes separately in nSizeOfMap.
        /// </summary>
        [PreserveSig, DispId(63), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool EnableMotionDetect([In, MarshalAs(UnmanagedType.BStr)] string pAreaMap, int nSizeOfMap, int nPersistTime, int procCallBack);
        [DispId(77), PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool EnablePicMessage(bool bPicMessage, int ProcPicMessage);
        [DispId(72), PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetAudioCaptureDevCount(ref int pnAudioDevNum);
        /// <summary>
        /// The count comes back through the ref parameter. Read it only when the method returns
        /// true, because otherwise the passed-in value may be left as it was.
        /// </summary>
        [PreserveSig, DispId(53), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetCardCount(ref int pnDev);
        /// <summary>
        /// Unlike its neighbours, this returns its value directly as an int rather than through a
        /// ref parameter with a bool result.
        /// </summary>
        [DispId(66), PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetCurCard();
        /// <summary>
        /// 0x33 is 51 and 0x31 below is 49, so the compressor members occupy DispIds 49 to 52
        /// despite the mix of hex and decimal spellings.
        /// </summary>
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x33)]
        public virtual extern bool GetCurVideoCompressor(ref int pnCurComp);
        /// <summary>
        /// The ref BSTR lets the native side hand back a string, which marshalling copies into
        /// bstrAudioDev when the call returns. nIndex is not range-checked on this side.
        /// </summary>
        [PreserveSig, DispId(73), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetOneAudioCaptureDev(int nIndex, [MarshalAs(UnmanagedType.BStr)] ref string bstrAudioDev);
        [PreserveSig, DispId(50), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetOneVideoCompressor(int nIndex, [MarshalAs(UnmanagedType.BStr)] ref string bstrComp);
        [DispId(0x31), PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetVideoCompressorCount(ref int pnCompNum);
        [DispId(70), PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetVideoFieldFrq(ref int pnFieldFrequency);
        [DispId(67), PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetVideoStandard(ref int pVideoStandard);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig, DispId(60)]
        public virtual extern bool InitIOAlertIn(int procCallBack);
        [PreserveSig, DispId(59), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool IOAlertOut(bool bHighLevel);
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(78)]
        public virtual extern bool IsOverlay();
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(43)]
        public virtual extern bool Pause();
        /// <summary>
        /// nSubAddr and the data are plain ints, passed without any managed-side range check. The
        /// value read lands in pnData.
        /// </summary>
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(57)]
        public virtual extern bool ReadE2C(int nSubAddr, ref int pnData);
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(42)]
        public virtual extern bool Run();
        /// <summary>
        /// szFileName is marshalled In only, so the native side cannot change the caller's string.
        /// </summary>
        [DispId(45), PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SaveImageToBmp([In, MarshalAs(UnmanagedType.BStr)] string szFileName, int nCapCount, bool bCapFast);
        [DispId(46), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig]
        public virtual extern bool SaveImageToJpg([MarshalAs(UnmanagedType.BStr), In] string szFileName, int nQuality, int nCapCount, bool bCapFast);
        /// <summary>
        /// x and y carry pixel-position aliases and cx and cy carry pixel-size aliases, so together
        /// they describe a rectangle in pixels. For example, x=10, y=20, cx=100, cy=50 spans
        /// columns 10 to 109 and rows 20 to 69.
        /// </summary>
        [PreserveSig, DispId(54), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SaveRangeToBmp([In, MarshalAs(UnmanagedType.BStr)] string szFileName, [In, ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS"), In] int y, [In, ComAliasName("stdole.OLE_XSIZE_PIXELS")] int cx, [ComAliasName("stdole.OLE_YSIZE_PIXELS"), In] int cy);
        /// <summary>
        /// Same rectangle parameters as SaveRangeToBmp, with nQuality placed between the file name
        /// and x.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig, DispId(55)]
        public virtual extern bool SaveRangeToJpg([In, MarshalAs(UnmanagedType.BStr)] string szFileName, int nQuality, [ComAliasName("stdole.OLE_XPOS_PIXELS"), In] int x, [In, ComAliasName("stdole.OLE_YPOS_PIXELS")] int y, [ComAliasName("stdole.OLE_XSIZE_PIXELS"), In] int cx, [In, ComAliasName("stdole.OLE_YSIZE_PIXELS")] int cy);
        [DispId(74), PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SetCurrentAudioCompressorName([MarshalAs(UnmanagedType.BStr), In] string strAudDevName);
        [PreserveSig, DispId(75), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SetCurrentAudioCompressorNum(int nAudDevIndex);
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(52)]
        public virtual extern bool SetCurVideoCompressor(int nComp);
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(56)]
        public virtual extern bool SetFullScreen(bool bFull);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig, DispId(40)]
        public virtual extern bool StartCapture([MarshalAs(UnmanagedType.BStr), In] string szFileName, int nTime);
        [PreserveSig, DispId(61), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool StartIOAlertIn(bool bHigh);
        [PreserveSig, DispId(44), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool Stop();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig, DispId(41)]
        public virtual extern bool StopCapture();
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(62)]
        public virtual extern bool StopIOAlertIn();
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(48)]
        public virtual extern bool UpdateDateTimeOsd();
        [PreserveSig, DispId(47), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool UpdateTextOsd();
        [DispId(71), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig]
        public virtual extern bool UpdateVideoRect();
        /// <summary>
        /// Write counterpart of ReadE2C with the same addressing. The data is passed by value, so
        /// nothing comes back except the bool.
        /// </summary>
        [DispId(58), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig]
        public virtual extern bool WriteE2C(int nSubAddr, int nData);
        [DispId(76), PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool CopyToClipBoard();
        /// <summary>
        /// -552 is the standard OLE DISPID_ABOUTBOX. This method returns void, so the caller gets
        /// no success flag.
        /// </summary>
        [DispId(-552), PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AboutBox();
    }
}
