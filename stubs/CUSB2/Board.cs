// Stand-in for the USB I/O board's driver object (COM coclass MUSB2, CLSID D7A8CA5E-756C-11D7-8329-00055D724431).
// There is no board here: it keeps the two bytes last written and reads them back, keeps the interrupt
// settings, and raises OnINT when Interrupt is called while the interrupt is enabled.
namespace CUSB2StandIn
{
    using AxStandIn;
    using CUSB2Lib;

    public class Board : EventSource<_IMUSB2Events>, IMUSB2
    {
        private short p0;
        private short p1;

        public short Version
        {
            get { return 1; }
        }

        public int E_INT { get; set; }

        public int SetIntBit { get; set; }

        public short Write(byte P0, byte P1)
        {
            p0 = P0;
            p1 = P1;
            return 0;
        }

        public short Read(ref short P0, ref short P1)
        {
            P0 = p0;
            P1 = p1;
            return 0;
        }

        /// <summary>
        /// The board signalling an interrupt with two bytes.
        /// </summary>
        public void Interrupt(byte P0, byte P1)
        {
            if (E_INT != 0)
            {
                Raise(sink => sink.OnINT(P0, P1));
            }
        }
    }
}
