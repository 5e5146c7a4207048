// Example: the USB board through its wrapper AxMUSB2, with the board stand-in attached.
using System;
using AxCUSB2Lib;

static class Program
{
    static void Main()
    {
        CUSB2StandIn.Board board = new CUSB2StandIn.Board();
        using (AxMUSB2 usb = new AxMUSB2())
        {
            // This is done before the handler is added or any member is used, so each of them
            // finds the Board attached.
            AxStandIn.Host.Attach(usb, board);
            usb.OnINT += (sender, e) => Console.WriteLine("OnINT: {0}, {1}", e.p0, e.p1);
            Console.WriteLine("Version: {0}", usb.Version);
            Console.WriteLine("Write(0x12, 0x34): {0}", usb.Write(0x12, 0x34));
            short p0, p1;
            // Read gives a status as its return value and the two values through the out
            // parameters, which are printed in hex below.
            short status = usb.Read(out p0, out p1);
            Console.WriteLine("Read: {0} -> 0x{1:X}, 0x{2:X}", status, p0, p1);
            usb.E_INT = 1;
            usb.SetIntBit = 2;
            Console.WriteLine("E_INT: {0}, SetIntBit: {1}", usb.E_INT, usb.SetIntBit);
            // Raised from the board's side inside the using block, while the wrapper still exists,
            // for the OnINT handler above.
            board.Interrupt(7, 9);
        }
    }
}
