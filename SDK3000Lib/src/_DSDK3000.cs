/*
 * Declares the method half of the SDK3000 control's IDispatch interface and its outgoing event
 * interface. Each method is invoked on the component by its DispId, 38 to 78 after the properties,
 * plus AboutBox. Nearly all return a bool from the control, and values the control hands back come
 * through ref parameters. _DSDK3000Events is the source interface whose DblClick the event
 * provider maps to the managed delegate declared last.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace SDK3000Lib
{
    using System.Runtime.InteropServices.ComTypes;
    
    
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [Guid("8C228E93-79DA-48D1-B4BF-C11836F00200")]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public partial interface _DSDK3000
    {
        /// <summary>
        /// Connect takes a card count, an overlay flag and a size; the ComAliasName attributes only
        /// record the type library's pixel aliases, and the values marshal as plain int.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(38)]
        bool Connect(int nCards, bool bOverlay, [ComAliasName("stdole.OLE_XSIZE_PIXELS")] int cx, [ComAliasName("stdole.OLE_YSIZE_PIXELS")] int cy);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(39)]
        bool Disconnect();

        /// <summary>
        /// szFileName goes to the control as a BSTR; nTime is passed as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(40)]
        bool StartCapture([MarshalAs(UnmanagedType.BStr)] string szFileName, int nTime);

        /// <summary>
        /// StopCapture, Run, Pause and Stop take no arguments and report only through their bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(41)]
        bool StopCapture();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(42)]
        bool Run();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(43)]
        bool Pause();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(44)]
        bool Stop();

        /// <summary>
        /// nCapCount and bCapFast are passed straight through; the same pair follows nQuality in
        /// SaveImageToJpg.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(45)]
        bool SaveImageToBmp([MarshalAs(UnmanagedType.BStr)] string szFileName, int nCapCount, bool bCapFast);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(46)]
        bool SaveImageToJpg([MarshalAs(UnmanagedType.BStr)] string szFileName, int nQuality, int nCapCount, bool bCapFast);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(47)]
        bool UpdateTextOsd();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(48)]
        bool UpdateDateTimeOsd();

        /// <summary>
        /// The count arrives in pnCompNum, separate from the bool the method returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(49)]
        bool GetVideoCompressorCount(ref int pnCompNum);

        /// <summary>
        /// ref string lets the control replace bstrComp with a new BSTR, which is read back after
        /// the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(50)]
        bool GetOneVideoCompressor(int nIndex, [MarshalAs(UnmanagedType.BStr)] ref string bstrComp);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(51)]
        bool GetCurVideoCompressor(ref int pnCurComp);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(52)]
        bool SetCurVideoCompressor(int nComp);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(53)]
        bool GetCardCount(ref int pnDev);

        /// <summary>
        /// Range saves take position x, y and size cx, cy, each under the matching pixel alias.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(54)]
        bool SaveRangeToBmp([MarshalAs(UnmanagedType.BStr)] string szFileName, [ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int y, [ComAliasName("stdole.OLE_XSIZE_PIXELS")] int cx, [ComAliasName("stdole.OLE_YSIZE_PIXELS")] int cy);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(55)]
        bool SaveRangeToJpg([MarshalAs(UnmanagedType.BStr)] string szFileName, int nQuality, [ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int y, [ComAliasName("stdole.OLE_XSIZE_PIXELS")] int cx, [ComAliasName("stdole.OLE_YSIZE_PIXELS")] int cy);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(56)]
        bool SetFullScreen(bool bFull);

        /// <summary>
        /// ReadE2C returns its data through pnData; WriteE2C takes the same kind of sub-address
        /// together with a value.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(57)]
        bool ReadE2C(int nSubAddr, ref int pnData);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(58)]
        bool WriteE2C(int nSubAddr, int nData);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(59)]
        bool IOAlertOut(bool bHighLevel);

        /// <summary>
        /// Callback parameters here and below are plain ints, so the marshaller performs no
        /// delegate conversion for them.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(60)]
        bool InitIOAlertIn(int procCallBack);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(61)]
        bool StartIOAlertIn(bool bHigh);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(62)]
        bool StopIOAlertIn();

        /// <summary>
        /// The area map goes as a BSTR with its size in nSizeOfMap; nPersistTime and procCallBack
        /// follow.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(63)]
        bool EnableMotionDetect([MarshalAs(UnmanagedType.BStr)] string pAreaMap, int nSizeOfMap, int nPersistTime, int procCallBack);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(64)]
        bool DisableMotionDetect();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(65)]
        bool DisplayPropertyDialogs(int id, [MarshalAs(UnmanagedType.BStr)] string szCaption);

        /// <summary>
        /// GetCurCard is the only method here that returns an int instead of a bool; AboutBox
        /// returns nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(66)]
        int GetCurCard();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(67)]
        bool GetVideoStandard(ref int pVideoStandard);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(68)]
        bool DisableCapSourceStream();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(69)]
        bool EnableCapSourceStream(int nVideoFieldType, int procCallBack);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(70)]
        bool GetVideoFieldFrq(ref int pnFieldFrequency);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(71)]
        bool UpdateVideoRect();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(72)]
        bool GetAudioCaptureDevCount(ref int pnAudioDevNum);

        /// <summary>
        /// Pairs with GetAudioCaptureDevCount, whose count comes back in pnAudioDevNum; the name at
        /// nIndex returns through bstrAudioDev.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(73)]
        bool GetOneAudioCaptureDev(int nIndex, [MarshalAs(UnmanagedType.BStr)] ref string bstrAudioDev);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(74)]
        bool SetCurrentAudioCompressorName([MarshalAs(UnmanagedType.BStr)] string strAudDevName);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(75)]
        bool SetCurrentAudioCompressorNum(int nAudDevIndex);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(76)]
        bool CopyToClipBoard();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(77)]
        bool EnablePicMessage(bool bPicMessage, int ProcPicMessage);

        /// <summary>
        /// IsOverlay answers through its bool return value rather than a ref parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(78)]
        bool IsOverlay();

        /// <summary>
        /// -552 is the standard OLE DispId for AboutBox.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(-552)]
        void AboutBox();
    }
    
    /// <summary>
    /// Its GUID differs from the one on _DSDK3000: this is the interface the control calls, not the
    /// one called on it.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [Guid("69E191F8-B882-47E8-86CB-C42D73E64685")]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DSDK3000Events
    {
        /// <summary>
        /// -601 is the standard OLE DispId for a double-click event.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(-601)]
        void DblClick();
    }

    /// <summary>
    /// No parameters, so subscribers learn that a double-click happened but not where.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DSDK3000Events_DblClickEventHandler();
}
