// Stand-in for the parts of the Windows ActiveX host and of the COM runtime that Mono lacks:
// handing a created component to its Ax wrapper, connecting an event sink to the component's
// connection point (AxHost.ConnectionPointCookie), and creating the event provider of a
// coclass's *_Event interface. Components here are managed stand-ins (see ConnectionPoints).
namespace ComHost
{
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public static class Host
    {
        /// <summary>
        /// Does what AxHost does on Windows once it has created the control: GetOcx returns the
        /// component and the wrapper's own AttachInterfaces runs. The wrapper is not shown, so
        /// no window handle is made (Mono cannot host ActiveX controls).
        /// </summary>
        public static void Attach(AxHost host, object component)
        {
            FieldInfo instance = typeof(AxHost).GetField("instance", BindingFlags.NonPublic | BindingFlags.Instance);
            instance.SetValue(host, component);
            try
            {
                typeof(AxHost).GetMethod("AttachInterfaces", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(host, null);
            }
            finally
            {
                // AxHost would release it as a COM object on Dispose; a managed stand-in is not one.
                instance.SetValue(host, null);
            }
        }

        /// <summary>
        /// Connects a sink (e.g. a wrapper's event multicaster) to the component's connection point
        /// for the given events interface, as AxHost.ConnectionPointCookie does; returns the cookie.
        /// </summary>
        public static int Advise(object component, object sink, Type eventInterface)
        {
            Guid iid = eventInterface.GUID;
            UCOMIConnectionPoint point;
            ((UCOMIConnectionPointContainer)component).FindConnectionPoint(ref iid, out point);
            int cookie;
            point.Advise(sink, out cookie);
            return cookie;
        }

        /// <summary>
        /// Does what the runtime does when a caller uses the events of a COM object through an
        /// *_Event interface: creates the provider its ComEventInterface attribute names over the
        /// component.
        /// </summary>
        public static T Events<T>(object component)
        {
            ComEventInterfaceAttribute attribute = (ComEventInterfaceAttribute)Attribute.GetCustomAttribute(typeof(T), typeof(ComEventInterfaceAttribute));
            return (T)Activator.CreateInstance(attribute.EventProvider, new object[] { component });
        }
    }
}
