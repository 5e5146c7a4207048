// Stand-in for the serial communications control (NETCommOCX._NETComm, a device): it keeps the
// line Settings and ParityReplace the caller sets; FireOnComm raises OnComm to the advised sinks,
// as the control does when something happens on the line. Like the interop, it has no members
// to open a port or move bytes.
namespace StandIns
{
    using ComHost;
    using NETCommOCX;

    public class NETCommPort : ConnectionPoints, _NETComm
    {
        string settings = "", parityReplace = "";

        public NETCommPort() : base(typeof(__NETComm)) { }

        public void FireOnComm()
        {
            foreach (__NETComm sink in Sinks<__NETComm>())
                sink.OnComm();
        }

        // The interface's placeholder for vtable slots; the runtime matches it by name.
        public virtual void _VtblGap7_482() { }

        public string get_ParityReplace() { return parityReplace; }
        public void set_ParityReplace(ref string p0) { parityReplace = p0; }
        public string get_Settings() { return settings; }
        public void set_Settings(ref string p0) { settings = p0; }
        public void About() { }
    }
}
