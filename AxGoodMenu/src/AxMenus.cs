/*
 * Hosts the menu component as a Windows Forms control and forwards calls and events between the
 * two. AttachInterfaces stores the component's interface in ocx, and every public method forwards
 * to it, throwing InvalidActiveXStateException while ocx is still null. CreateSink connects an
 * AxMenusEventMulticaster, given this control, to the component's __Menus connection point.
 * DetachSink ends that connection through the saved cookie. RaiseOnClickEvent is the internal
 * entry that raises ClickEvent with a __Menus_ClickEvent whose index a handler may change.
 */
namespace AxGoodMenu
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// Wrapper class for the ActiveX control GoodMenu.Menus.
    /// </summary>
    [AxHost.ClsidAttribute("{8bf98707-26c1-43e6-8b1a-6844e8f71e7b}")]
    [DesignTimeVisible(true)]
    [DefaultEvent("ClickEvent")]
    public class AxMenus : AxHost
    {
        /// <summary>
        /// Null until AttachInterfaces succeeds; a failed cast there is swallowed, so this check in
        /// each method is what reports the component as unavailable.
        /// </summary>
        private GoodMenu._Menus ocx;
        private AxMenusEventMulticaster eventMulticaster;
        /// <summary>
        /// Set by CreateSink and used only by DetachSink to end that same connection.
        /// </summary>
        private AxHost.ConnectionPointCookie cookie;

        /// <summary>
        /// The same CLSID as the class attribute, without braces; AxHost creates the component from
        /// it.
        /// </summary>
        public AxMenus() : base("8bf98707-26c1-43e6-8b1a-6844e8f71e7b")
        {
        }

        /// <summary>
        /// Named ClickEvent because Control.Click exists; raised with the index of the chosen item.
        /// </summary>
        public event __Menus_ClickEventHandler ClickEvent;

        public virtual void FixH(ref int c)
        {
            if (ocx == null)
                throw new AxHost.InvalidActiveXStateException("FixH", AxHost.ActiveXInvokeKind.MethodInvoke);
            // Passed by reference, so a value the component writes into c is visible in the
            // caller's variable after the call.
            ocx.FixH(ref c);
        }

        public virtual void Add(ref string cap, ref stdole.StdPicture pic, ref string col)
        {
            if (ocx == null)
                throw new AxHost.InvalidActiveXStateException("Add", AxHost.ActiveXInvokeKind.MethodInvoke);
            ocx.Add(ref cap, ref pic, ref col);
        }

        public virtual void AddLine()
        {
            if (ocx == null)
                throw new AxHost.InvalidActiveXStateException("AddLine", AxHost.ActiveXInvokeKind.MethodInvoke);
            ocx.AddLine();
        }

        public virtual void ShowMenu(ref bool auto, ref object x, ref object y)
        {
            if (ocx == null)
                throw new AxHost.InvalidActiveXStateException("ShowMenu", AxHost.ActiveXInvokeKind.MethodInvoke);
            ocx.ShowMenu(ref auto, ref x, ref y);
        }

        public virtual void UnloadMenu()
        {
            if (ocx == null)
                throw new AxHost.InvalidActiveXStateException("UnloadMenu", AxHost.ActiveXInvokeKind.MethodInvoke);
            ocx.UnloadMenu();
        }

        public virtual void SetNoOut()
        {
            if (ocx == null)
                throw new AxHost.InvalidActiveXStateException("SetNoOut", AxHost.ActiveXInvokeKind.MethodInvoke);
            ocx.SetNoOut();
        }

        public virtual void SetTouM(ref int t)
        {
            if (ocx == null)
                throw new AxHost.InvalidActiveXStateException("SetTouM", AxHost.ActiveXInvokeKind.MethodInvoke);
            ocx.SetTouM(ref t);
        }

        protected override void CreateSink()
        {
            try
            {
                eventMulticaster = new AxMenusEventMulticaster(this);
                // The multicaster is built first because the cookie connects it; if either step
                // throws, the exception is swallowed and no events arrive from the component.
                cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(GoodMenu.__Menus));
            }
            catch (Exception)
            {
            }
        }

        protected override void DetachSink()
        {
            try
            {
                // cookie is null if CreateSink failed; the resulting exception is swallowed like
                // any other disconnect failure.
                cookie.Disconnect();
            }
            catch (Exception)
            {
            }
        }

        protected override void AttachInterfaces()
        {
            try
            {
                ocx = (GoodMenu._Menus)GetOcx();
            }
            catch (Exception)
            {
            }
        }

        internal void RaiseOnClickEvent(object sender, __Menus_ClickEvent e)
        {
            // With no subscribers nothing runs, and e keeps the index it was created with.
            if (ClickEvent != null)
            {
                ClickEvent(sender, e);
            }
        }
    }

    public delegate void __Menus_ClickEventHandler(object sender, __Menus_ClickEvent e);

    /// <summary>
    /// A handler may change index; the multicaster hands it back to the component.
    /// </summary>
    public class __Menus_ClickEvent
    {
        /// <summary>
        /// A public field, so a handler can assign it directly.
        /// </summary>
        public int index;

        public __Menus_ClickEvent(int index)
        {
            this.index = index;
        }
    }
}
