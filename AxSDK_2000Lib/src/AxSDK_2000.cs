/*
 * Wraps an ActiveX video-capture control in a Windows Forms AxHost so .NET code can place it on a
 * form, read and write its properties, call its methods and handle its CaptureError event. AxHost
 * drives the lifecycle. Once the native control exists, it calls AttachInterfaces, which stores
 * the typed COM interface in ocx, and CreateSink, which connects a multicaster object to the
 * control's event connection point; DetachSink later ends that link. Every property and method
 * forwards straight to ocx and throws InvalidActiveXStateException while ocx is null. Events flow
 * the other way: the COM object calls AxSDK_2000EventMulticaster.CaptureError, which wraps the
 * code in a _DSDK_2000Events_CaptureErrorEvent and passes it to RaiseOnCaptureError on the owning
 * control.
 */
namespace AxSDK_2000Lib {
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// This class id and the string passed to the base constructor name the same COM class, so if
    /// one changes the other must change with it.
    /// </summary>
    [System.Windows.Forms.AxHost.ClsidAttribute("{f4c784ef-de00-4722-a953-8e252d83e5ba}")]
    [System.ComponentModel.DesignTimeVisibleAttribute(true)]
    [System.ComponentModel.DefaultEventAttribute("CaptureError")]
    public class AxSDK_2000 : System.Windows.Forms.AxHost {
        
        /// <summary>
        /// Typed COM interface of the hosted control. It is null until AttachInterfaces succeeds,
        /// and every forwarding member checks it before making any call.
        /// </summary>
        private SDK_2000Lib._DSDK_2000 ocx;
        
        /// <summary>
        /// Sink object handed to the connection point. A new one is created on each CreateSink
        /// call, bound to this control.
        /// </summary>
        private AxSDK_2000EventMulticaster eventMulticaster;
        
        /// <summary>
        /// Handle to the connection-point subscription. DetachSink calls Disconnect on it to stop
        /// the control from calling the multicaster.
        /// </summary>
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;
        
        /// <summary>
        /// Backing delegate for the CaptureError event. It is null when no handler is attached,
        /// because Delegate.Remove of the last handler returns null, which is why
        /// RaiseOnCaptureError tests it first.
        /// </summary>
        private _DSDK_2000Events_CaptureErrorEventHandler CaptureErrorEvent;
        
        /// <summary>
        /// Only records the class id. AxHost creates the native control later in its own lifecycle,
        /// so ocx is still null when this constructor returns.
        /// </summary>
        public AxSDK_2000() : 
                base("f4c784ef-de00-4722-a953-8e252d83e5ba") {
            // Registers the wrapper's AboutBox method with AxHost, so an about-box request made
            // through AxHost reaches this class and is then forwarded to the control.
            this.SetAboutBoxDelegate(new System.Windows.Forms.AxHost.AboutBoxDelegate(AboutBox));
        }
        
        #region CaptureAudio
        /// <summary>
        /// Hidden keeps the designer from writing this property into generated form code. That
        /// matters because reading it before the native control exists throws. DispId 1 matches the
        /// member's dispatch id in the control's COM type.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispIdAttribute(1)]
        public virtual bool CaptureAudio {
            // Both accessors check ocx first. A call made before AttachInterfaces, or after its
            // cast failed, then raises InvalidActiveXStateException naming the property and
            // whether it was a get or a set, rather than a NullReferenceException.
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CaptureAudio", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.CaptureAudio;
            }
            // The value is forwarded unchanged. Any effect on a capture already in progress is
            // decided by the control, not by this wrapper.
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CaptureAudio", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.CaptureAudio = value;
            }
        }
        #endregion

        #region FrameRate
        /// <summary>
        /// The only double-typed property. It is passed through without a range check, so any limit
        /// on the rate is enforced, if at all, by the control.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispIdAttribute(2)]
        public virtual double FrameRate {
            // Returns whatever the control reports, which may differ from the last value set if
            // the control adjusts it.
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FrameRate", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.FrameRate;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FrameRate", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.FrameRate = value;
            }
        }
        #endregion

        #region ShowLogo
        /// <summary>
        /// Start of three show/x/y groups (Logo, Date, Time) that use consecutive dispatch ids from
        /// 3 to 11, each a bool flag followed by two int coordinates.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispIdAttribute(3)]
        public virtual bool ShowLogo {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ShowLogo", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ShowLogo;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ShowLogo", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ShowLogo = value;
            }
        }
        #endregion

        #region xLogo
        /// <summary>
        /// The int is passed through as is. The wrapper neither clamps it nor checks it against the
        /// control's size.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispIdAttribute(4)]
        public virtual int xLogo {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("xLogo", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.xLogo;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("xLogo", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.xLogo = value;
            }
        }
        #endregion

        #region yLogo
        /// <summary>
        /// Companion coordinate to xLogo with the same pass-through behaviour and the same null-ocx
        /// guard.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispIdAttribute(5)]
        public virtual int yLogo {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("yLogo", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.yLogo;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("yLogo", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.yLogo = value;
            }
        }
        #endregion

        #region ShowDate
        /// <summary>
        /// Second show/x/y group, dispatch ids 6 to 8, built the same way as the logo group.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispIdAttribute(6)]
        public virtual bool ShowDate {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ShowDate", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ShowDate;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ShowDate", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ShowDate = value;
            }
        }
        #endregion

        #region xDate
        /// <summary>
        /// Forwarded without validation, like every other coordinate property here.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispIdAttribute(7)]
        public virtual int xDate {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("xDate", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.xDate;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("xDate", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.xDate = value;
            }
        }
        #endregion

        #region yDate
        /// <summary>
        /// Companion to xDate, with dispatch id 8.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispIdAttribute(8)]
        public virtual int yDate {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("yDate", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.yDate;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("yDate", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.yDate = value;
            }
        }
        #endregion

        #region ShowTime
        /// <summary>
        /// Third show/x/y group, dispatch ids 9 to 11.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispIdAttribute(9)]
        public virtual bool ShowTime {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ShowTime", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ShowTime;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ShowTime", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ShowTime = value;
            }
        }
        #endregion

        #region xTime
        /// <summary>
        /// Int coordinate forwarded unchanged to the control.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispIdAttribute(10)]
        public virtual int xTime {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("xTime", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.xTime;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("xTime", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.xTime = value;
            }
        }
        #endregion

        #region yTime
        /// <summary>
        /// Last coordinate property, dispatch id 11.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispIdAttribute(11)]
        public virtual int yTime {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("yTime", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.yTime;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("yTime", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.yTime = value;
            }
        }
        #endregion

        #region VideoStandard
        /// <summary>
        /// A plain int with no enum in the wrapper. The meaning of each value is defined only by
        /// the control.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispIdAttribute(12)]
        public virtual int VideoStandard {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("VideoStandard", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.VideoStandard;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("VideoStandard", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.VideoStandard = value;
            }
        }
        #endregion

        #region Brightness
        /// <summary>
        /// A single-value property with no iWay argument, unlike the Get...WhenFour and
        /// Set...WhenFourWay methods further down, which take an iWay index.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispIdAttribute(13)]
        public virtual int Brightness {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Brightness", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Brightness;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Brightness", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Brightness = value;
            }
        }
        #endregion

        #region Contrast
        /// <summary>
        /// Same pass-through int pattern as Brightness, with dispatch id 14.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispIdAttribute(14)]
        public virtual int Contrast {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Contrast", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Contrast;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Contrast", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Contrast = value;
            }
        }
        #endregion

        #region Hue
        /// <summary>
        /// Same pass-through int pattern, with dispatch id 15.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispIdAttribute(15)]
        public virtual int Hue {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Hue", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Hue;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Hue", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Hue = value;
            }
        }
        #endregion

        #region VideoSource
        /// <summary>
        /// An int selector forwarded unchanged. The wrapper does not check it against any list of
        /// sources.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispIdAttribute(16)]
        public virtual int VideoSource {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("VideoSource", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.VideoSource;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("VideoSource", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.VideoSource = value;
            }
        }
        #endregion

        #region Saturation
        /// <summary>
        /// Last property, dispatch id 17. It follows the same guard-then-forward pattern as the
        /// others.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispIdAttribute(17)]
        public virtual int Saturation {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Saturation", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Saturation;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Saturation", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Saturation = value;
            }
        }
        #endregion

        #region CaptureError
        /// <summary>
        /// Custom add and remove accessors store handlers in CaptureErrorEvent. For example, adding
        /// handler h twice makes Combine produce the list [h, h], so one error calls h twice; a
        /// single remove then takes out only one copy.
        /// </summary>
        public event _DSDK_2000Events_CaptureErrorEventHandler CaptureError {
            // Synchronized locks on this instance for each accessor, so concurrent add and remove
            // calls cannot interleave their read-combine-write of CaptureErrorEvent and lose a
            // handler.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                this.CaptureErrorEvent = ((_DSDK_2000Events_CaptureErrorEventHandler)(System.Delegate.Combine(this.CaptureErrorEvent, value)));
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                this.CaptureErrorEvent = ((_DSDK_2000Events_CaptureErrorEventHandler)(System.Delegate.Remove(this.CaptureErrorEvent, value)));
            }
        }
        #endregion

        #region AboutBox
        /// <summary>
        /// The MethodInvoke kind in the exception tells a failed method call apart from a failed
        /// property get or set.
        /// </summary>
        public virtual void AboutBox() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AboutBox", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AboutBox();
        }
        #endregion

        #region IsVideoSignalLocked
        /// <summary>
        /// Returns the control's bool unchanged. The wrapper does not cache it, so each call
        /// queries the control again.
        /// </summary>
        public virtual bool IsVideoSignalLocked() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("IsVideoSignalLocked", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.IsVideoSignalLocked();
        }
        #endregion

        #region ChooseCamera
        /// <summary>
        /// iWay and iCamera are forwarded in that order without checks, and the bool result comes
        /// straight from the control.
        /// </summary>
        public virtual bool ChooseCamera(int iWay, int iCamera) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ChooseCamera", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ChooseCamera(iWay, iCamera);
        }
        #endregion

        #region Connect
        /// <summary>
        /// Returns a short, unlike the bool returned by Disconnect. The wrapper passes the value
        /// back without interpreting it.
        /// </summary>
        public virtual short Connect(bool bUseOverlay) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Connect", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.Connect(bUseOverlay);
        }
        #endregion

        #region GetCaptureType
        /// <summary>
        /// Returns the control's int as is. The wrapper keeps no record of what SetCaptureWHT last
        /// set.
        /// </summary>
        public virtual int GetCaptureType() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetCaptureType", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetCaptureType();
        }
        #endregion

        #region GetCaptureHeight
        /// <summary>
        /// Reports the height from the control itself, so it reflects any adjustment the control
        /// made to requested values.
        /// </summary>
        public virtual int GetCaptureHeight() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetCaptureHeight", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetCaptureHeight();
        }
        #endregion

        #region GetCaptureWidth
        /// <summary>
        /// Width counterpart of GetCaptureHeight, forwarded the same way.
        /// </summary>
        public virtual int GetCaptureWidth() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetCaptureWidth", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetCaptureWidth();
        }
        #endregion

        #region GetPreviewType
        /// <summary>
        /// Preview counterpart of GetCaptureType. Preview and capture settings are read through
        /// separate members.
        /// </summary>
        public virtual int GetPreviewType() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetPreviewType", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetPreviewType();
        }
        #endregion

        #region GetPreviewHeight
        /// <summary>
        /// Forwarded without caching, like the other preview getters.
        /// </summary>
        public virtual int GetPreviewHeight() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetPreviewHeight", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetPreviewHeight();
        }
        #endregion

        #region GetPreviewWidth
        /// <summary>
        /// Width counterpart of GetPreviewHeight.
        /// </summary>
        public virtual int GetPreviewWidth() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetPreviewWidth", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetPreviewWidth();
        }
        #endregion

        #region GetSaturationWhenFour
        /// <summary>
        /// The iWay index is forwarded unchecked. These wrapper names copy the interface member
        /// names exactly, including the uneven ...WhenFour and ...WhenFourWay endings, so callers
        /// must use these spellings.
        /// </summary>
        public virtual int GetSaturationWhenFour(int iWay) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetSaturationWhenFour", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetSaturationWhenFour(iWay);
        }
        #endregion

        #region GetHueWhenFour
        /// <summary>
        /// Same iWay pass-through as GetSaturationWhenFour.
        /// </summary>
        public virtual int GetHueWhenFour(int iWay) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetHueWhenFour", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetHueWhenFour(iWay);
        }
        #endregion

        #region GetContrastWhenFour
        /// <summary>
        /// Same iWay pass-through as GetSaturationWhenFour.
        /// </summary>
        public virtual int GetContrastWhenFour(int iWay) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetContrastWhenFour", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetContrastWhenFour(iWay);
        }
        #endregion

        #region GetBrightnessWhenFourWay
        /// <summary>
        /// Ends in WhenFourWay, unlike the three other getters, because it mirrors the interface
        /// member name.
        /// </summary>
        public virtual int GetBrightnessWhenFourWay(int iWay) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetBrightnessWhenFourWay", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetBrightnessWhenFourWay(iWay);
        }
        #endregion

        #region SetSaturationWhenFourWay
        /// <summary>
        /// Arguments go in the order iWay then iValue. The bool result is the control's own answer,
        /// and no range check happens here.
        /// </summary>
        public virtual bool SetSaturationWhenFourWay(int iWay, int iValue) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetSaturationWhenFourWay", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.SetSaturationWhenFourWay(iWay, iValue);
        }
        #endregion

        #region SetHueWhenFourWay
        /// <summary>
        /// Same argument order and pass-through result as SetSaturationWhenFourWay.
        /// </summary>
        public virtual bool SetHueWhenFourWay(int iWay, int iValue) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetHueWhenFourWay", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.SetHueWhenFourWay(iWay, iValue);
        }
        #endregion

        #region SetContrastWhenFourWay
        /// <summary>
        /// Same argument order and pass-through result as SetSaturationWhenFourWay.
        /// </summary>
        public virtual bool SetContrastWhenFourWay(int iWay, int iValue) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetContrastWhenFourWay", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.SetContrastWhenFourWay(iWay, iValue);
        }
        #endregion

        #region SetBrightnessWhenFourWay
        /// <summary>
        /// Last of the four per-iWay setters, forwarded the same way.
        /// </summary>
        public virtual bool SetBrightnessWhenFourWay(int iWay, int iValue) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetBrightnessWhenFourWay", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.SetBrightnessWhenFourWay(iWay, iValue);
        }
        #endregion

        #region Stop
        /// <summary>
        /// Returns nothing, so the wrapper gives no success signal beyond an exception from the COM
        /// call.
        /// </summary>
        public virtual void Stop() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Stop", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Stop();
        }
        #endregion

        #region Pause
        /// <summary>
        /// Void like Stop. Whether a paused state can be resumed by Run is up to the control.
        /// </summary>
        public virtual void Pause() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Pause", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Pause();
        }
        #endregion

        #region Run
        /// <summary>
        /// Void. Calling it before Connect is not blocked here; only a null ocx is rejected.
        /// </summary>
        public virtual void Run() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Run", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Run();
        }
        #endregion

        #region SetCaptureWHT
        /// <summary>
        /// Width, height and type are forwarded in that order. A false result means the control did
        /// not accept them.
        /// </summary>
        public virtual bool SetCaptureWHT(int iWidth, int iHeight, int iType) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetCaptureWHT", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.SetCaptureWHT(iWidth, iHeight, iType);
        }
        #endregion

        #region SetPreviewWHT
        /// <summary>
        /// Preview counterpart of SetCaptureWHT, with the same argument order.
        /// </summary>
        public virtual bool SetPreviewWHT(int iWidth, int iHeight, int iType) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetPreviewWHT", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.SetPreviewWHT(iWidth, iHeight, iType);
        }
        #endregion

        #region DlgCaptureFormat
        /// <summary>
        /// Asks the control to show its own dialog. Any settings chosen there stay inside the
        /// control.
        /// </summary>
        public virtual void DlgCaptureFormat() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DlgCaptureFormat", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.DlgCaptureFormat();
        }
        #endregion

        #region DlgPreviewFormat
        /// <summary>
        /// Preview counterpart of DlgCaptureFormat.
        /// </summary>
        public virtual void DlgPreviewFormat() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DlgPreviewFormat", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.DlgPreviewFormat();
        }
        #endregion

        #region DlgVideoSource
        /// <summary>
        /// Dialog shown by the control. The wrapper neither reads nor stores the result.
        /// </summary>
        public virtual void DlgVideoSource() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DlgVideoSource", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.DlgVideoSource();
        }
        #endregion

        #region DlgVideoProperty
        /// <summary>
        /// Last of the four dialog methods, forwarded the same way.
        /// </summary>
        public virtual void DlgVideoProperty() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DlgVideoProperty", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.DlgVideoProperty();
        }
        #endregion

        #region SetLogoFile
        /// <summary>
        /// The path string is forwarded without checks. The bool result comes from the control.
        /// </summary>
        public virtual bool SetLogoFile(string szFileName) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetLogoFile", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.SetLogoFile(szFileName);
        }
        #endregion

        #region GetCurrentVideoCompressor
        /// <summary>
        /// Returns the control's int for the current selection, without translation.
        /// </summary>
        public virtual int GetCurrentVideoCompressor() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetCurrentVideoCompressor", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetCurrentVideoCompressor();
        }
        #endregion

        #region ChooseVideoCompressor
        /// <summary>
        /// The argument is named iEventID here and in GetVideoCompressorName, and it is forwarded
        /// unchanged to the control.
        /// </summary>
        public virtual bool ChooseVideoCompressor(int iEventID) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ChooseVideoCompressor", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ChooseVideoCompressor(iEventID);
        }
        #endregion

        #region GetVideoCompressorName
        /// <summary>
        /// Returns the string produced by the control for the given iEventID.
        /// </summary>
        public virtual string GetVideoCompressorName(int iEventID) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetVideoCompressorName", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetVideoCompressorName(iEventID);
        }
        #endregion

        #region GetVideoCompressorNumber
        /// <summary>
        /// Returns the control's count as an int. The wrapper does not cross-check it against the
        /// other compressor calls.
        /// </summary>
        public virtual int GetVideoCompressorNumber() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetVideoCompressorNumber", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetVideoCompressorNumber();
        }
        #endregion

        #region SaveImageToJpg
        /// <summary>
        /// File name and quality are forwarded without validation, so any quality range is enforced
        /// by the control.
        /// </summary>
        public virtual bool SaveImageToJpg(string szFileName, int iQuality) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SaveImageToJpg", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.SaveImageToJpg(szFileName, iQuality);
        }
        #endregion

        #region SaveImageToBmp
        /// <summary>
        /// Like SaveImageToJpg but with no quality argument.
        /// </summary>
        public virtual bool SaveImageToBmp(string szFileName) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SaveImageToBmp", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.SaveImageToBmp(szFileName);
        }
        #endregion

        #region EditCopy
        /// <summary>
        /// Bool result forwarded from the control.
        /// </summary>
        public virtual bool EditCopy() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EditCopy", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.EditCopy();
        }
        #endregion

        #region SetCaptureTime
        /// <summary>
        /// lTimeMS is forwarded as an int. The method is void, so the control's handling of the
        /// value is not reported back.
        /// </summary>
        public virtual void SetCaptureTime(int lTimeMS) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetCaptureTime", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetCaptureTime(lTimeMS);
        }
        #endregion

        #region StopCapture
        /// <summary>
        /// Bool result forwarded from the control.
        /// </summary>
        public virtual bool StopCapture() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("StopCapture", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.StopCapture();
        }
        #endregion

        #region StartCapture
        /// <summary>
        /// The file name is forwarded unchanged. A false result is the control's refusal, not a
        /// wrapper check.
        /// </summary>
        public virtual bool StartCapture(string szFileName) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("StartCapture", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.StartCapture(szFileName);
        }
        #endregion

        #region Disconnect
        /// <summary>
        /// Bool result forwarded from the control. The event sink is detached separately through
        /// DetachSink.
        /// </summary>
        public virtual bool Disconnect() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Disconnect", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.Disconnect();
        }
        #endregion

        /// <summary>
        /// AxHost calls this to subscribe to the control's events. If either step throws, the
        /// exception is dropped, no connection is made, and CaptureError handlers receive nothing.
        /// </summary>
        protected override void CreateSink() {
            try {
                this.eventMulticaster = new AxSDK_2000EventMulticaster(this);
                // The multicaster must exist before this line because the cookie hands it to the
                // control's _DSDK_2000Events connection point.
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(SDK_2000Lib._DSDK_2000Events));
            }
            catch (System.Exception ) {
            }
        }

        /// <summary>
        /// Ends the event subscription. If cookie was never set because CreateSink failed, the
        /// resulting exception is caught as well, so detaching never raises.
        /// </summary>
        protected override void DetachSink() {
            try {
                this.cookie.Disconnect();
            }
            catch (System.Exception ) {
            }
        }

        /// <summary>
        /// Casts the object from GetOcx to the typed interface. If the cast throws, the exception
        /// is dropped and ocx keeps its earlier value (null the first time), so later members fail
        /// with InvalidActiveXStateException instead of failing here.
        /// </summary>
        protected override void AttachInterfaces() {
            try {
                this.ocx = ((SDK_2000Lib._DSDK_2000)(this.GetOcx()));
            }
            catch (System.Exception ) {
            }
        }

        /// <summary>
        /// Internal so that the multicaster in this assembly can reach it. The null test skips the
        /// call when no handler is attached.
        /// </summary>
        internal void RaiseOnCaptureError(object sender, _DSDK_2000Events_CaptureErrorEvent e) {
            if ((this.CaptureErrorEvent != null)) {
                this.CaptureErrorEvent(sender, e);
            }
        }
    }

    /// <summary>
    /// Carries the error code from the control to .NET handlers. It is a plain class, not an
    /// EventArgs subclass.
    /// </summary>
    public class _DSDK_2000Events_CaptureErrorEvent {

        /// <summary>
        /// A mutable public field. A single instance is passed to every handler in the invocation
        /// list, so a change made by one handler is visible to the handlers after it.
        /// </summary>
        public int errorCode;

        public _DSDK_2000Events_CaptureErrorEvent(int errorCode) {
            this.errorCode = errorCode;
        }
    }

    /// <summary>
    /// Handler signature for CaptureError. As raised by this code, sender is the AxSDK_2000
    /// control, not the COM object.
    /// </summary>
    public delegate void _DSDK_2000Events_CaptureErrorEventHandler(object sender, _DSDK_2000Events_CaptureErrorEvent e);

    /// <summary>
    /// Implements the control's COM event interface. After CreateSink connects it, the control
    /// calls its CaptureError method directly.
    /// </summary>
    public class AxSDK_2000EventMulticaster : SDK_2000Lib._DSDK_2000Events {

        /// <summary>
        /// The owning control. Events are forwarded to this control and it is used as the sender.
        /// </summary>
        private AxSDK_2000 parent;

        public AxSDK_2000EventMulticaster(AxSDK_2000 parent) {
            this.parent = parent;
        }

        /// <summary>
        /// For example, if the control calls CaptureError(5), this creates an event object whose
        /// errorCode is 5. RaiseOnCaptureError then calls each handler with sender set to the
        /// parent control and e.errorCode equal to 5.
        /// </summary>
        public virtual void CaptureError(int errorCode) {
            _DSDK_2000Events_CaptureErrorEvent e = new _DSDK_2000Events_CaptureErrorEvent(errorCode);
            parent.RaiseOnCaptureError(parent, e);
        }
    }
}
