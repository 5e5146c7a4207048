/*
 * Hosts a COM ActiveX control on Windows Forms and forwards calls to it from managed code.
 * AttachInterfaces casts the hosted object to IMUSB2 and stores it in ocx. Each property and
 * method then forwards to ocx, and throws InvalidActiveXStateException while ocx is null.
 * CreateSink connects a multicaster to the control's event interface and keeps the cookie that
 * DetachSink uses to disconnect. RaiseOnOnINT passes incoming events on to OnINT subscribers.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Windows.Forms;

namespace AxCUSB2Lib
{
	[DefaultEvent("OnINT")]
	[AxHost.ClsidAttribute("{d7a8ca5e-756c-11d7-8329-00055d724431}")]
	[DesignTimeVisible(true)]
	public class AxMUSB2 : AxHost
	{
		/// <summary>
		/// Set only by AttachInterfaces; if the cast there fails, it stays null and every member
		/// throws.
		/// </summary>
		private CUSB2Lib.IMUSB2 ocx;
		private AxMUSB2EventMulticaster eventMulticaster = null;
		private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;
		private _IMUSB2Events_OnINTEventHandler onINT;

		/// <summary>
		/// The class ID string must match the ClsidAttribute above so the base class creates that
		/// control.
		/// </summary>
		public AxMUSB2() : base("d7a8ca5e-756c-11d7-8329-00055d724431")
		{
		}

		[DispId(1)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual short Version 
		{
			get 
			{
				if (ocx == null)
					throw new AxHost.InvalidActiveXStateException("Version", AxHost.ActiveXInvokeKind.PropertyGet);
				return this.ocx.Version ;
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(4)]
		public virtual System.Int32 E_INT 
		{
			get 
			{
				if (ocx == null)
					throw new AxHost.InvalidActiveXStateException("E_INT", AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.E_INT ;
			}
			set 
			{
				if (ocx == null)
					throw new AxHost.InvalidActiveXStateException("E_INT", AxHost.ActiveXInvokeKind.PropertySet);
				ocx.E_INT = value;
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(5)]
		public virtual System.Int32 SetIntBit 
		{
			get 
			{
				if (ocx == null)
					throw new AxHost.InvalidActiveXStateException("SetIntBit", AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.SetIntBit ;
			}
			set 
			{
				if (ocx == null)
					throw new AxHost.InvalidActiveXStateException("SetIntBit", AxHost.ActiveXInvokeKind.PropertySet);
				ocx.SetIntBit = value;
			}
		}
		
		/// <summary>
		///built-in Event handling
		///</summary>
		public event _IMUSB2Events_OnINTEventHandler OnINT
		{
			// Synchronized locks the instance, so concurrent add and remove calls cannot lose a
			// handler.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { onINT += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { onINT -= value;}
		}

		public virtual short Read(
						out short p0, 
						out short p1)
		{
			if (ocx == null)
				throw new AxHost.InvalidActiveXStateException("Read", AxHost.ActiveXInvokeKind.MethodInvoke);
			// Out parameters must be assigned before they can be passed by ref; the caller
			// receives whatever the control writes into them.
			p0 = 0;
			p1 = 0;
			return this.ocx.Read(
						ref p0, 
						ref p1);
		}
		
		public virtual short Write(
						byte p0, 
						byte p1)
		{
			if (ocx == null)
				throw new AxHost.InvalidActiveXStateException("Write", AxHost.ActiveXInvokeKind.MethodInvoke);
			return this.ocx.Write(
						p0, 
						p1);
		}


		protected override void CreateSink()
		{
			// If connecting fails, the exception is caught and the control runs with no events
			// delivered.
			try
			{
				eventMulticaster = new AxMUSB2EventMulticaster(this);
				// The cookie links the multicaster to the _IMUSB2Events connection point of ocx.
				cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(CUSB2Lib._IMUSB2Events));
			}
			catch (System.Exception)
			{
			}
		}

		protected override void DetachSink()
		{
			try
			{
				// If CreateSink failed, cookie may be null; that exception is caught as well.
				cookie.Disconnect();
			}
			catch (System.Exception)
			{
			}
		}

		protected override void AttachInterfaces()
		{
			try
			{
				ocx = (CUSB2Lib.IMUSB2) this.GetOcx();
			}
			catch (System.Exception)
			{
			}
		}

		/// <summary>
		///Raises the wrapper's own event, triggered from an underlying control's event.
		///</summary>
		internal void RaiseOnOnINT(object sender, _IMUSB2Events_OnINTEvent e)
		{
			// With no subscribers, the event is dropped.
			if (onINT != null) 
			{
				onINT(sender, e);
			}
		}
	}

	/// <summary>
	///Delegate declaration.
	///</summary>
	public delegate void _IMUSB2Events_OnINTEventHandler(object sender, _IMUSB2Events_OnINTEvent e);

	/// <summary>
	///Event class.
	///</summary>
	public class _IMUSB2Events_OnINTEvent
	{
		
		public System.Byte p0;
		
		public System.Byte p1;

		/// <summary>
		/// Copies the two bytes unchanged into the public fields for handlers to read.
		/// </summary>
		public _IMUSB2Events_OnINTEvent(System.Byte p0, System.Byte p1)
		{
			this.p0 = p0;
			this.p1 = p1;
		}
	}
	
}
