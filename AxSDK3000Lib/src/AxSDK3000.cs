/*
 * Hosts an ActiveX control in Windows Forms and exposes its dispatch interface as .NET properties,
 * methods and a DblClick event. AxHost creates the COM object from the class id. AttachInterfaces
 * then casts that object to _DSDK3000 and stores it in ocx, which every property and method reads.
 * Each of those members checks that ocx is set and then forwards the call unchanged; only the
 * color properties are converted, between System.Drawing.Color and OLE color values. CreateSink
 * uses ocx to connect an event multicaster to the control's event interface. Double clicks then
 * come back through RaiseOnDblClick to the DblClick subscribers until DetachSink disconnects the
 * cookie.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using SDK3000Lib;

namespace AxSDK3000Lib
{
    /// <summary>
    /// Wrapper class for the OCX SDK3000 control. This class wraps the OCX control's properties and methods
    /// and maps its events.
    /// </summary>
    [DesignTimeVisible(true)]
    [AxHost.Clsid("{a20f99e2-e241-43a8-a4b5-1ecbe40d507a}")]
    public class AxSDK3000 : AxHost
    {
        /// <summary>
        /// Interface to the running control; stays null until AttachInterfaces runs and also if the
        /// cast there fails. Every wrapper member checks it first and throws
        /// InvalidActiveXStateException instead of calling into a null reference.
        /// </summary>
        private SDK3000Lib._DSDK3000 ocx = null;

        /// <summary>
        /// Wrapper for _DSDK3000Events interface
        /// </summary>
        private AxSDK3000EventMulticaster eventMulticaster = null;

        /// <summary>
        /// Cookie for _DSDK3000Events event connection point
        /// </summary>
        private AxHost.ConnectionPointCookie cookie = null;

        /// <summary>
        /// Member for storing DblClick delegates
        /// </summary>
        private EventHandler DblClickEvent;

        #region Constructor
        /// <summary>
        /// The GUID passed to the base constructor must match the Clsid attribute on the class;
        /// AxHost uses it to create the COM control.
        /// </summary>
        public AxSDK3000()
            : base("a20f99e2-e241-43a8-a4b5-1ecbe40d507a")
        {
            // Registering AboutBox lets the designer's "About" verb call the control's own about
            // box through the wrapper.
            SetAboutBoxDelegate(new AboutBoxDelegate(AboutBox));
        }
        #endregion

        #region Property handlers

        /// <summary>
        /// Hidden keeps the designer from writing this value into InitializeComponent. It is read
        /// live from the control and is reachable only after the handle exists and ocx has been
        /// attached.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(30)]
        public virtual int Brightness
        {
            // Each read is a fresh call into the control and the wrapper caches nothing. Two reads
            // can differ if the control changes the value between them, and every read costs one
            // COM call.
            get
            {
                if (ocx == null)
                {
                    // The designer or an early caller may read this before the control is created;
                    // an InvalidActiveXStateException names the member and access kind, where a
                    // null reference would not.
                    throw new AxHost.InvalidActiveXStateException("Brightness", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // The value comes back as whatever int the control reports. A COMException raised
                // by the control reaches the caller unchanged, because no wrapper member catches
                // errors from the control.
                return ocx.Brightness;
            }
            // Writes are forwarded at once with no comparison to the current value, so setting the
            // same number twice makes two calls to the control.
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Brightness", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // The int goes over as given, negative or large alike; any limit on it is applied,
                // or not, inside the control.
                ocx.Brightness = value;
            }
        }

        /// <summary>
        /// Same live read-and-write pattern as Brightness. DispId records the dispatch id for the
        /// property, while the call itself is made through the typed _DSDK3000 member of the same
        /// name.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(31)]
        public virtual int Contrast
        {
            // Code that reads Contrast before the interface has been attached fails here with an
            // exception rather than getting a default value.
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Contrast", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Contrast;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Contrast", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.Contrast = value;
            }
        }

        /// <summary>
        /// Hue is forwarded as a signed int with no wrap-around or clamping in the wrapper; for
        /// example, -10 reaches the control as -10.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(32)]
        public virtual int Hue
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Hue", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Hue;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Hue", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.Hue = value;
            }
        }

        /// <summary>
        /// A read before attach throws with the PropertyGet kind and a write throws with
        /// PropertySet, so the exception itself tells which direction of access was attempted.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(33)]
        public virtual int Saturation
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Saturation", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Saturation;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Saturation", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.Saturation = value;
            }
        }

        /// <summary>
        /// Like every member of this class it is virtual. Because ocx is private, an override that
        /// still needs the control's value has to go through base.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(34)]
        public virtual int Sharpness
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Sharpness", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Sharpness;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Sharpness", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.Sharpness = value;
            }
        }

        /// <summary>
        /// FrameRate crosses as a plain int, and the wrapper gives it no unit and converts nothing.
        /// A fractional rate therefore cannot be expressed through this property.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(35)]
        public virtual int FrameRate
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("FrameRate", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.FrameRate;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("FrameRate", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.FrameRate = value;
            }
        }

        /// <summary>
        /// Writing VideoSource only forwards the number; the wrapper does not consult
        /// FastSwitchSource or any other property when it does so.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(36)]
        public virtual int VideoSource
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("VideoSource", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.VideoSource;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("VideoSource", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.VideoSource = value;
            }
        }

        /// <summary>
        /// The To* members (dispatch ids 1 to 10 and 21 to 25) and the Do* members (ids 11 to 20
        /// and 26 to 29) form two parallel groups, and Do* repeats every To* setting except ToText.
        /// Each member forwards to the control property of the same name.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(1)]
        public virtual int ToHeight
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ToHeight", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ToHeight;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ToHeight", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.ToHeight = value;
            }
        }

        /// <summary>
        /// Height and width are separate properties, so changing both takes two calls. Between
        /// those calls the control holds the new height together with the old width.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(2)]
        public virtual int ToWidth
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ToWidth", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ToWidth;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ToWidth", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.ToWidth = value;
            }
        }

        /// <summary>
        /// Passed as an int with no mapping to named weight constants, and the wrapper never checks
        /// it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(3)]
        public virtual int ToWeight
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ToWeight", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ToWeight;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ToWeight", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.ToWeight = value;
            }
        }

        /// <summary>
        /// ToSpacing is forwarded without any unit conversion, the same as every other numeric
        /// property here.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(4)]
        public virtual int ToSpacing
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ToSpacing", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ToSpacing;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ToSpacing", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.ToSpacing = value;
            }
        }

        /// <summary>
        /// The interop interface declares this property as bool, so the conversion to the COM
        /// boolean form happens in runtime marshalling, not in this wrapper.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(5)]
        public virtual bool ToItalic
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ToItalic", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ToItalic;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ToItalic", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.ToItalic = value;
            }
        }

        /// <summary>
        /// Italic, underline and strikeout are separate flags, so combining them takes one write
        /// per flag. Each write sends only the flag it names.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(6)]
        public virtual bool ToUnderline
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ToUnderline", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ToUnderline;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ToUnderline", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.ToUnderline = value;
            }
        }

        /// <summary>
        /// Reads return only what the control reports for this one flag; the wrapper has no
        /// combined style property.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(7)]
        public virtual bool ToStrikeOut
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ToStrikeOut", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ToStrikeOut;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ToStrikeOut", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.ToStrikeOut = value;
            }
        }

        /// <summary>
        /// Worked example: Color.FromArgb(255, 0, 0) is sent as 0x000000FF and Color.FromArgb(0, 0,
        /// 255) as 0x00FF0000. This is because an OLE color keeps red in the low byte, then green,
        /// then blue.
        /// </summary>
        [System.Runtime.InteropServices.ComAliasName("System.UInt32")]
        [DispId(8)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual Color ToBkColor
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ToBkColor", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // The control stores colors as OLE COLORREF values in a uint. The conversion maps
                // them to System.Drawing.Color, and the setter goes the other way, so colors pass
                // through both directions.
                return ColorTranslator.FromOle((int)ocx.ToBkColor);
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ToBkColor", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // ToOle returns the COLORREF as an int, and the cast matches the
                // ComAliasName System.UInt32 declared on this property. Named colors are reduced
                // to their RGB value, so reading the property back may not return the same named
                // Color.
                ocx.ToBkColor = (uint)ColorTranslator.ToOle(value);
            }
        }

        /// <summary>
        /// Alpha does not survive the OLE value. Color.FromArgb(128, 255, 0, 0) is sent as 255 and
        /// reads back as opaque red. Color.Empty is sent as 0, which reads back as black.
        /// </summary>
        [System.Runtime.InteropServices.ComAliasName("System.UInt32")]
        [DispId(9)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual Color ToTextColor
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ToTextColor", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // The uint is cast to int because FromOle takes an int; a value with the high bit
                // set becomes a negative int with the same bits.
                return ColorTranslator.FromOle((int)ocx.ToTextColor);
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ToTextColor", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // SystemColors.WindowText converts to 0x80000008, an OLE system-color value with
                // the high bit set, which ToOle returns as a negative int. The uint cast keeps the
                // same bits under unchecked arithmetic, the C# default, and the getter's int cast
                // restores them for FromOle.
                ocx.ToTextColor = (uint)ColorTranslator.ToOle(value);
            }
        }

        /// <summary>
        /// The string is forwarded as given; the wrapper checks neither for null or emptiness nor
        /// whether such a font face exists.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(10)]
        public virtual string ToFaceName
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ToFaceName", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ToFaceName;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ToFaceName", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.ToFaceName = value;
            }
        }

        /// <summary>
        /// Start of the Do* settings. Writing a Do* property touches only that property on the
        /// control, and the wrapper never copies values between the Do* and To* groups.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(11)]
        public virtual int DoHeight
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("DoHeight", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.DoHeight;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("DoHeight", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.DoHeight = value;
            }
        }

        /// <summary>
        /// Same two-call caveat as ToHeight and ToWidth: the Do* size is written one dimension at a
        /// time, so the control briefly holds a mixed pair.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(12)]
        public virtual int DoWidth
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("DoWidth", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.DoWidth;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("DoWidth", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.DoWidth = value;
            }
        }

        /// <summary>
        /// Forwarded unchanged as an int, like ToWeight, with no mapping to named weights.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(13)]
        public virtual int DoWeight
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("DoWeight", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.DoWeight;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("DoWeight", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.DoWeight = value;
            }
        }

        /// <summary>
        /// Forwarded unchanged, like ToSpacing, with no unit conversion.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(14)]
        public virtual int DoSpacing
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("DoSpacing", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.DoSpacing;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("DoSpacing", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.DoSpacing = value;
            }
        }

        /// <summary>
        /// The bool flags in the Do* group behave like their To* counterparts: one call per flag
        /// and no combined setter.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(15)]
        public virtual bool DoItalic
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("DoItalic", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.DoItalic;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("DoItalic", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.DoItalic = value;
            }
        }

        /// <summary>
        /// A read returns the control's current flag; the wrapper remembers nothing from the last
        /// write.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(16)]
        public virtual bool DoUnderline
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("DoUnderline", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.DoUnderline;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("DoUnderline", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.DoUnderline = value;
            }
        }

        [DispId(17)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool DoStrikeOut
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("DoStrikeOut", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.DoStrikeOut;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("DoStrikeOut", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.DoStrikeOut = value;
            }
        }

        /// <summary>
        /// The Do* colors carry the same attributes as the To* colors, including ComAliasName
        /// System.UInt32, which names the unsigned 32-bit type of the underlying COM property.
        /// </summary>
        [System.Runtime.InteropServices.ComAliasName("System.UInt32")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(18)]
        public virtual Color DoBkColor
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("DoBkColor", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Same OLE color mapping as the To* color properties, applied to the Do*
                // background color.
                return ColorTranslator.FromOle((int)ocx.DoBkColor);
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("DoBkColor", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.DoBkColor = (uint)ColorTranslator.ToOle(value);
            }
        }

        /// <summary>
        /// Alpha is dropped here too, so a translucent text color reaches the control as its opaque
        /// RGB value.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(19)]
        [System.Runtime.InteropServices.ComAliasName("System.UInt32")]
        public virtual Color DoTextColor
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("DoTextColor", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Same OLE color mapping as the To* color properties, applied to the Do* text
                // color.
                return ColorTranslator.FromOle((int)ocx.DoTextColor);
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("DoTextColor", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.DoTextColor = (uint)ColorTranslator.ToOle(value);
            }
        }

        /// <summary>
        /// As with ToFaceName, any string, including null, is handed on without a check.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(20)]
        public virtual string DoFaceName
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("DoFaceName", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.DoFaceName;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("DoFaceName", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.DoFaceName = value;
            }
        }

        /// <summary>
        /// Visibility of the To* text is a single flag on the control, and the wrapper changes
        /// nothing else when it is toggled.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(21)]
        public virtual bool ToShow
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ToShow", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ToShow;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ToShow", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.ToShow = value;
            }
        }

        /// <summary>
        /// Position values are ints forwarded without coordinate conversion. The wrapper does not
        /// relate them to the control's own Size or Location.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(22)]
        public virtual int ToLeft
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ToLeft", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ToLeft;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ToLeft", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.ToLeft = value;
            }
        }

        /// <summary>
        /// ToLeft and ToTop are separate writes, so moving the text takes two calls and the control
        /// briefly holds the new left with the old top.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(23)]
        public virtual int ToTop
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ToTop", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ToTop;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ToTop", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.ToTop = value;
            }
        }

        /// <summary>
        /// Forwarded as a single flag; the wrapper does not combine it with ToBkColor or any other
        /// property.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(24)]
        public virtual bool ToTransparent
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ToTransparent", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ToTransparent;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ToTransparent", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.ToTransparent = value;
            }
        }

        /// <summary>
        /// The wrapper calls neither UpdateTextOsd nor UpdateDateTimeOsd after this write or any
        /// other. If the control needs a refresh, the caller has to ask for it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(25)]
        public virtual string ToText
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ToText", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ToText;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ToText", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.ToText = value;
            }
        }

        /// <summary>
        /// Do* counterpart of ToShow, with the same single-flag behaviour.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(26)]
        public virtual bool DoShow
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("DoShow", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.DoShow;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("DoShow", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.DoShow = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(27)]
        public virtual int DoLeft
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("DoLeft", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.DoLeft;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("DoLeft", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.DoLeft = value;
            }
        }

        /// <summary>
        /// As with ToLeft and ToTop, DoLeft and DoTop are two separate writes, so a move passes
        /// through an intermediate position.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(28)]
        public virtual int DoTop
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("DoTop", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.DoTop;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("DoTop", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.DoTop = value;
            }
        }

        /// <summary>
        /// Last of the Do* group; forwarded like ToTransparent with no link to the Do* colors.
        /// </summary>
        [DispId(29)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool DoTransparent
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("DoTransparent", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.DoTransparent;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("DoTransparent", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.DoTransparent = value;
            }
        }

        /// <summary>
        /// Read and written live like the rest. The wrapper never links this flag to VideoSource,
        /// so the order in which the two are set is left to the caller.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(37)]
        public virtual bool FastSwitchSource
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("FastSwitchSource", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.FastSwitchSource;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("FastSwitchSource", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.FastSwitchSource = value;
            }
        }


        #endregion

        #region Custom Events

        /// <summary>
        /// Event for mouse double click in the active area
        /// </summary>
        public event EventHandler DblClick
        {
            // Synchronized locks on this instance, so adding and removing handlers from several
            // threads cannot lose a subscription in the delegate combine.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { DblClickEvent += value;}
            // Removing a handler that was never added leaves the delegate unchanged. Removing the
            // last handler sets DblClickEvent to null, which is why raising checks for null first.
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { DblClickEvent -= value; }
        }
        #endregion


        #region Method Wrappers
        /// <summary>
        /// Also used as the designer's about-box delegate, so calling it before attach throws the
        /// same state exception.
        /// </summary>
        public virtual void AboutBox()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("AboutBox", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The dialog is shown by the control itself; the wrapper passes no owner window and no
            // arguments.
            ocx.AboutBox();
        }

        /// <summary>
        /// Returns the control's answer on each call; the wrapper stores no overlay flag, even
        /// though Connect takes one.
        /// </summary>
        public virtual bool IsOverlay()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("IsOverlay", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.IsOverlay();
        }

        /// <summary>
        /// procPicMessage is passed as an int, so any callback address must fit in 32 bits. Results
        /// depend on the process bitness the control was built for.
        /// </summary>
        public virtual bool EnablePicMessage(bool bPicMessage, int procPicMessage)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("EnablePicMessage", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The flag and the callback go together in one call. The wrapper records neither, so
            // it cannot tell whether a callback is currently enabled.
            return ocx.EnablePicMessage(bPicMessage, procPicMessage);
        }

        /// <summary>
        /// The control writes the clipboard itself; this wrapper uses neither the Clipboard class
        /// nor a data object, and the bool is the control's own report.
        /// </summary>
        public virtual bool CopyToClipBoard()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("CopyToClipBoard", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.CopyToClipBoard();
        }

        /// <summary>
        /// Selects by index, while SetCurrentAudioCompressorName selects by name. The wrapper
        /// forwards each one separately and does not reconcile the two.
        /// </summary>
        public virtual bool SetCurrentAudioCompressorNum(int nAudDevIndex)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetCurrentAudioCompressorNum", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.SetCurrentAudioCompressorNum(nAudDevIndex);
        }

        /// <summary>
        /// The name is passed unchanged, so matching rules such as letter case are the control's.
        /// </summary>
        public virtual bool SetCurrentAudioCompressorName(string strAudDevName)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetCurrentAudioCompressorName", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.SetCurrentAudioCompressorName(strAudDevName);
        }

        /// <summary>
        /// bstrAudioDev receives the name by reference; nIndex is not range-checked here.
        /// </summary>
        public virtual bool GetOneAudioCaptureDev(int nIndex, ref string bstrAudioDev)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetOneAudioCaptureDev", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // C# requires a ref string to be assigned before the call. Read it only when the call
            // returns true, because the wrapper does not reset it on failure.
            return ocx.GetOneAudioCaptureDev(nIndex, ref bstrAudioDev);
        }

        /// <summary>
        /// The count comes back through the ref parameter; the bool result tells whether it was
        /// filled.
        /// </summary>
        public virtual bool GetAudioCaptureDevCount(ref int pnAudioDevNum)
        {
            // pnAudioDevNum must also be assigned before the call; after a false result it holds
            // whatever comes back from the control.
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetAudioCaptureDevCount", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.GetAudioCaptureDevCount(ref pnAudioDevNum);
        }

        /// <summary>
        /// A bare request to the control with no rectangle argument; the wrapper does not pass its
        /// own Bounds or ClientRectangle.
        /// </summary>
        public virtual bool UpdateVideoRect()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("UpdateVideoRect", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.UpdateVideoRect();
        }

        /// <summary>
        /// Another bool-plus-ref getter: test the result before trusting pnFieldFrequency.
        /// </summary>
        public virtual bool GetVideoFieldFrq(ref int pnFieldFrequency)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetVideoFieldFrq", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.GetVideoFieldFrq(ref pnFieldFrequency);
        }

        /// <summary>
        /// procCallBack is an int-sized callback value handed straight to the control, with the
        /// same 32-bit limit as the other callback parameters.
        /// </summary>
        public virtual bool EnableCapSourceStream(int nVideoFieldType, int procCallBack)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("EnableCapSourceStream", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.EnableCapSourceStream(nVideoFieldType, procCallBack);
        }

        /// <summary>
        /// Pairs with EnableCapSourceStream, but the wrapper keeps no flag, so calling this without
        /// an earlier enable still reaches the control.
        /// </summary>
        public virtual bool DisableCapSourceStream()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("DisableCapSourceStream", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.DisableCapSourceStream();
        }

        /// <summary>
        /// The standard arrives through the ref parameter, and the wrapper does not translate the
        /// int into any named standard.
        /// </summary>
        public virtual bool GetVideoStandard(ref int pVideoStandard)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetVideoStandard", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.GetVideoStandard(ref pVideoStandard);
        }

        /// <summary>
        /// Unlike most getters here, it returns the value directly instead of a bool plus a ref
        /// parameter, so no separate success flag comes with it.
        /// </summary>
        public virtual int GetCurCard()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetCurCard", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.GetCurCard();
        }

        /// <summary>
        /// id and szCaption are forwarded as is; which dialog an id selects is up to the control.
        /// </summary>
        public virtual bool DisplayPropertyDialogs(int id, string szCaption)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("DisplayPropertyDialogs", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.DisplayPropertyDialogs(id, szCaption);
        }

        /// <summary>
        /// Forwarded even if EnableMotionDetect was never called, because the wrapper keeps no
        /// detection state.
        /// </summary>
        public virtual bool DisableMotionDetect()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("DisableMotionDetect", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.DisableMotionDetect();
        }

        /// <summary>
        /// All arguments go to the control unchanged. The wrapper does not check that nSizeOfMap
        /// matches pAreaMap, and procCallBack is an int-sized value.
        /// </summary>
        public virtual bool EnableMotionDetect(string pAreaMap, int nSizeOfMap, int nPersistTime, int procCallBack)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("EnableMotionDetect", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The area map travels as a string, and its format and length rules belong to the
            // control.
            return ocx.EnableMotionDetect(pAreaMap, nSizeOfMap, nPersistTime, procCallBack);
        }

        /// <summary>
        /// Forwarded with no wrapper-side state about whether input alerts are running.
        /// </summary>
        public virtual bool StopIOAlertIn()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("StopIOAlertIn", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.StopIOAlertIn();
        }

        /// <summary>
        /// bHigh is forwarded as given; which level it selects is decided by the control.
        /// </summary>
        public virtual bool StartIOAlertIn(bool bHigh)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("StartIOAlertIn", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.StartIOAlertIn(bHigh);
        }

        /// <summary>
        /// The callback is passed as an int. Order of use with StartIOAlertIn and StopIOAlertIn is
        /// left to the control; the wrapper enforces none.
        /// </summary>
        public virtual bool InitIOAlertIn(int procCallBack)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("InitIOAlertIn", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.InitIOAlertIn(procCallBack);
        }

        /// <summary>
        /// Sets the output level in one call; the wrapper does not remember the last level it set.
        /// </summary>
        public virtual bool IOAlertOut(bool bHighLevel)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("IOAlertOut", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.IOAlertOut(bHighLevel);
        }

        /// <summary>
        /// nSubAddr and nData are passed unchecked; any range limits belong to the control.
        /// </summary>
        public virtual bool WriteE2C(int nSubAddr, int nData)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("WriteE2C", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.WriteE2C(nSubAddr, nData);
        }

        /// <summary>
        /// pnData is filled by reference; check the bool result before using it.
        /// </summary>
        public virtual bool ReadE2C(int nSubAddr, ref int pnData)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("ReadE2C", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.ReadE2C(nSubAddr, ref pnData);
        }

        /// <summary>
        /// Forwards the full-screen request; the bool reports the control's result.
        /// </summary>
        public virtual bool SetFullScreen(bool bFull)
        {
            // The wrapper does not resize the form or itself; any full-screen change is carried
            // out by the control.
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetFullScreen", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.SetFullScreen(bFull);
        }

        /// <summary>
        /// Quality and the x, y, cx, cy rectangle are passed to the control without checks.
        /// </summary>
        public virtual bool SaveRangeToJpg(string szFileName, int nQuality, int x, int y, int cx, int cy)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SaveRangeToJpg", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.SaveRangeToJpg(szFileName, nQuality, x, y, cx, cy);
        }

        /// <summary>
        /// The rectangle is passed through unchecked, as in SaveRangeToJpg.
        /// </summary>
        public virtual bool SaveRangeToBmp(string szFileName, int x, int y, int cx, int cy)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SaveRangeToBmp", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.SaveRangeToBmp(szFileName, x, y, cx, cy);
        }

        /// <summary>
        /// pnDev returns the count by reference, and the nCards argument of Connect is never
        /// checked against it.
        /// </summary>
        public virtual bool GetCardCount(ref int pnDev)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetCardCount", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.GetCardCount(ref pnDev);
        }

        /// <summary>
        /// Selects a compressor by index; GetCurVideoCompressor reads the selection back through
        /// its ref parameter.
        /// </summary>
        public virtual bool SetCurVideoCompressor(int nComp)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetCurVideoCompressor", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.SetCurVideoCompressor(nComp);
        }

        public virtual bool GetCurVideoCompressor(ref int pnCurComp)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetCurVideoCompressor", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.GetCurVideoCompressor(ref pnCurComp);
        }

        /// <summary>
        /// bstrComp is filled by reference; nIndex is not range-checked by the wrapper.
        /// </summary>
        public virtual bool GetOneVideoCompressor(int nIndex, ref string bstrComp)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetOneVideoCompressor", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.GetOneVideoCompressor(nIndex, ref bstrComp);
        }

        /// <summary>
        /// The count comes back through the ref parameter; the wrapper does not store it for later
        /// checks on GetOneVideoCompressor.
        /// </summary>
        public virtual bool GetVideoCompressorCount(ref int pnCompNum)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetVideoCompressorCount", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.GetVideoCompressorCount(ref pnCompNum);
        }

        /// <summary>
        /// Asks the control to refresh its date and time text; the wrapper supplies no time value
        /// of its own.
        /// </summary>
        public virtual bool UpdateDateTimeOsd()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("UpdateDateTimeOsd", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.UpdateDateTimeOsd();
        }

        /// <summary>
        /// The wrapper never calls this on its own, not even after a ToText write, so refreshing
        /// the text is the caller's step.
        /// </summary>
        public virtual bool UpdateTextOsd()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("UpdateTextOsd", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.UpdateTextOsd();
        }

        /// <summary>
        /// nCapCount and bCapFast go to the control unchanged.
        /// </summary>
        public virtual bool SaveImageToJpg(string szFileName, int nQuality, int nCapCount, bool bCapFast)
        {
            // nQuality is also forwarded with no clamping, and the wrapper neither checks the path
            // in szFileName nor creates it.
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SaveImageToJpg", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.SaveImageToJpg(szFileName, nQuality, nCapCount, bCapFast);
        }

        /// <summary>
        /// The BMP form has no quality argument; otherwise it forwards the same way as
        /// SaveImageToJpg.
        /// </summary>
        public virtual bool SaveImageToBmp(string szFileName, int nCapCount, bool bCapFast)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SaveImageToBmp", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.SaveImageToBmp(szFileName, nCapCount, bCapFast);
        }

        /// <summary>
        /// Stop, Pause and Run each forward one call, and the wrapper tracks no playing state, so
        /// calls in any order reach the control.
        /// </summary>
        public virtual bool Stop()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("Stop", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.Stop();
        }

        public virtual bool Pause()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("Pause", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.Pause();
        }

        /// <summary>
        /// The bool is the control's own result, and a COM error raised by the control is not
        /// caught here.
        /// </summary>
        public virtual bool Run()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("Run", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.Run();
        }

        /// <summary>
        /// StopCapture and StartCapture share no state in the wrapper, so stopping without a prior
        /// start still makes the call.
        /// </summary>
        public virtual bool StopCapture()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("StopCapture", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.StopCapture();
        }

        /// <summary>
        /// nTime is passed as given; its unit and meaning are the control's.
        /// </summary>
        public virtual bool StartCapture(string szFileName, int nTime)
        {
            // The file name goes to the control unchecked; the wrapper neither validates the path
            // nor creates its folder.
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("StartCapture", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.StartCapture(szFileName, nTime);
        }

        /// <summary>
        /// Disconnect does not clear ocx or the event connection, so the wrapper stays attached and
        /// later calls still reach the control.
        /// </summary>
        public virtual bool Disconnect()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("Disconnect", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.Disconnect();
        }

        /// <summary>
        /// nCards, bOverlay and the cx, cy size go straight to the control. Like every method here,
        /// this throws if the control's interface was never attached.
        /// </summary>
        public virtual bool Connect(int nCards, bool bOverlay, int cx, int cy)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("Connect", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The result of Connect is returned as the control reports it, and nothing in the
            // wrapper changes on success or failure.
            return ocx.Connect(nCards, bOverlay, cx, cy);
        }
        #endregion

        #region Activity
        /// <summary>
        /// AxHost calls this once the control is in place so events can flow. The multicaster
        /// receives the control's COM events and passes them back to this wrapper through its Raise
        /// methods.
        /// </summary>
        protected override void CreateSink()
        {
            // The multicaster is built before the cookie because the cookie registers it with the
            // control as the event sink. This step reads ocx, so it depends on AttachInterfaces
            // having set it. If the cookie constructor throws, eventMulticaster stays set and
            // cookie stays null, and the empty catch leaves DblClick silent without reporting
            // anything.
            try
            {
                //Create wrapper for event interface
                eventMulticaster = new AxSDK3000EventMulticaster(this);
                //Associate wrapper with the OCX's event interface
                cookie = new AxHost.ConnectionPointCookie(this.ocx, eventMulticaster, typeof(SDK3000Lib._DSDK3000Events));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Detaching stops COM events from reaching the multicaster, so DblClick handlers are no
        /// longer invoked even if they are still subscribed.
        /// </summary>
        protected override void DetachSink()
        {
            // Disconnecting the cookie ends the connection made in CreateSink, but
            // eventMulticaster itself is left assigned.
            try
            {
                // If CreateSink failed, cookie is null and this throws a NullReferenceException,
                // which the empty catch absorbs. Teardown therefore goes on whether or not a
                // connection was ever made.
                cookie.Disconnect();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// GetOcx returns the control's COM object, and the cast to _DSDK3000 is the step that
        /// either succeeds or fails. On success, ocx becomes usable by every property and method.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                // Any exception here is swallowed and ocx stays null. Afterwards every property
                // and method throws InvalidActiveXStateException, so a failed attach shows up
                // later, at the first call, not here.
                ocx = (SDK3000Lib._DSDK3000)GetOcx();
            }
            catch (Exception)
            {
            }
        }
        #endregion
        #region Mapped event wrappers

        /// <summary>
        /// Raises an event for mouse double click in the active area
        /// </summary>
        internal void RaiseOnDblClick(object sender, EventArgs e)
        {
            // Checking for null keeps a double click with no subscribers from throwing. The
            // delegate is read from the field twice, so a handler removed on another thread
            // between the check and the call could leave it null. The synchronized add and remove
            // accessors do not cover this read.
            if (DblClickEvent != null)
                DblClickEvent(sender, e);
        }

        #endregion
    }
}
