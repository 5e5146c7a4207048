// Stand-in for the part of the COM runtime that Mono lacks: when a caller uses the events of a
// COM object through its *_Event interface, the runtime creates the event provider the interface
// names over the object. Components here are managed stand-ins (see ConnectionPoints); the
// ActiveX host's part (attaching a stand-in to an Ax* wrapper) is stubs/AxStandIn.
namespace ComHost
{
    using System;
    using System.Runtime.InteropServices;

    public static class Runtime
    {
        /// <summary>
        /// Creates the provider that the ComEventInterface attribute of T names, over the component.
        /// </summary>
        public static T Events<T>(object component)
        {
            ComEventInterfaceAttribute attribute = (ComEventInterfaceAttribute)Attribute.GetCustomAttribute(typeof(T), typeof(ComEventInterfaceAttribute));
            return (T)Activator.CreateInstance(attribute.EventProvider, new object[] { component });
        }
    }
}
