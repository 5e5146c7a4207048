// Stand-in for the part the ActiveX host plays on Windows (ole32 creates the control, AxHost attaches it and
// connects its events). Where there is no COM, it hands a managed stand-in of the component to an Ax* wrapper,
// so that the wrapper's own AttachInterfaces sets its ocx, and connects the wrapper's public event multicaster
// to the stand-in. The wrapper itself is not changed; its CreateSink is never called.
namespace AxStandIn
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Windows.Forms;

    public static class Host
    {
        private const BindingFlags Members = BindingFlags.NonPublic | BindingFlags.Instance;

        public static void Attach(AxHost wrapper, object component)
        {
            FieldInfo instance = typeof(AxHost).GetField("instance", Members);
            instance.SetValue(wrapper, component);
            typeof(AxHost).GetMethod("AttachInterfaces", Members).Invoke(wrapper, null);
            // Cleared again, so that AxHost.Dispose does not hand a managed object to ReleaseComObject.
            instance.SetValue(wrapper, null);
            IEventSource source = component as IEventSource;
            FieldInfo sink = wrapper.GetType().GetField("eventMulticaster", Members);
            if (source != null && sink != null)
            {
                object multicaster = Activator.CreateInstance(sink.FieldType, wrapper);
                sink.SetValue(wrapper, multicaster);
                source.Advise(multicaster);
            }
        }
    }

    public interface IEventSource
    {
        void Advise(object sink);
    }

    /// <summary>
    /// The connection point of a stand-in: keeps the sinks the host connects and calls each of them when the
    /// component raises an event.
    /// </summary>
    public class EventSource<TSink> : IEventSource where TSink : class
    {
        private readonly List<TSink> sinks = new List<TSink>();

        void IEventSource.Advise(object sink)
        {
            sinks.Add((TSink)sink);
        }

        public void Raise(Action<TSink> call)
        {
            foreach (TSink sink in sinks.ToArray())
            {
                call(sink);
            }
        }
    }
}
