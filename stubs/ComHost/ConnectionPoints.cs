// Stand-in for the connection points a COM component keeps for its event interfaces
// (IConnectionPointContainer / IConnectionPoint): a stand-in component derives from
// ConnectionPoints and raises an event by calling each advised sink. Event providers connect
// through FindConnectionPoint; AxStandIn.Host connects a wrapper's multicaster through IEventSource.
namespace ComHost
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    public class ConnectionPoints : UCOMIConnectionPointContainer, AxStandIn.IEventSource
    {
        const int CONNECT_E_NOCONNECTION = unchecked((int)0x80040200);
        const int CONNECT_E_CANNOTCONNECT = unchecked((int)0x80040202);

        readonly Dictionary<Guid, Point> points = new Dictionary<Guid, Point>();

        public ConnectionPoints(params Type[] eventInterfaces)
        {
            foreach (Type type in eventInterfaces)
                points[type.GUID] = new Point(this, type);
        }

        /// <summary>
        /// The sinks now advised on the connection point of T, to raise an event on.
        /// </summary>
        protected IEnumerable<T> Sinks<T>()
        {
            foreach (object sink in new List<object>(points[typeof(T).GUID].Sinks.Values))
                yield return (T)sink;
        }

        void AxStandIn.IEventSource.Advise(object sink)
        {
            foreach (Point point in points.Values)
            {
                int cookie;
                if (point.Type.IsInstanceOfType(sink))
                    point.Advise(sink, out cookie);
            }
        }

        public void FindConnectionPoint(ref Guid riid, out UCOMIConnectionPoint ppCP)
        {
            Point point;
            if (!points.TryGetValue(riid, out point))
                throw new COMException("No connection point for " + riid, CONNECT_E_NOCONNECTION);
            ppCP = point;
        }

        /// <summary>
        /// Enumerating the connection points throws NotImplementedException in this stub, unlike a
        /// COM IConnectionPointContainer, which hands back an enumerator over all of its connection
        /// points.
        /// </summary>
        public void EnumConnectionPoints(out UCOMIEnumConnectionPoints ppEnum)
        {
            throw new NotImplementedException();
        }

        class Point : UCOMIConnectionPoint
        {
            readonly ConnectionPoints container;
            internal readonly Type Type;
            int lastCookie;
            internal readonly Dictionary<int, object> Sinks = new Dictionary<int, object>();

            internal Point(ConnectionPoints container, Type type)
            {
                this.container = container;
                this.Type = type;
            }

            public void Advise(object pUnkSink, out int pdwCookie)
            {
                if (!Type.IsInstanceOfType(pUnkSink))
                    throw new COMException("The sink does not implement " + Type.Name, CONNECT_E_CANNOTCONNECT);
                pdwCookie = ++lastCookie;
                Sinks.Add(pdwCookie, pUnkSink);
            }

            public void Unadvise(int dwCookie)
            {
                if (!Sinks.Remove(dwCookie))
                    throw new COMException("No connection " + dwCookie, CONNECT_E_NOCONNECTION);
            }

            public void GetConnectionInterface(out Guid pIID)
            {
                pIID = Type.GUID;
            }

            public void GetConnectionPointContainer(out UCOMIConnectionPointContainer ppCPC)
            {
                ppCPC = container;
            }

            /// <summary>
            /// Enumerating the current connections throws NotImplementedException in this stub,
            /// unlike a COM IConnectionPoint, which hands back an enumerator over the advised sinks
            /// and their cookies.
            /// </summary>
            public void EnumConnections(out UCOMIEnumConnections ppEnum)
            {
                throw new NotImplementedException();
            }
        }
    }
}
