/*
 * Drives an AxMUSB2 control attached to a CUSB2StandIn.Board through AxStandIn.Host. A Write is
 * read back as the same two values, and Version reads 1. SetIntBit passes through to the board,
 * and a board Interrupt arrives as an OnINT event whose sender is the control and whose bytes are
 * the board's. Reading or setting members before Attach throws InvalidActiveXStateException.
 */
using AxCUSB2Lib;
using System.Windows.Forms;
using Xunit;

public class CUSB2LibTests
{
    [Fact]
    public void WritesReadsAndReceivesTheInterrupt()
    {
        CUSB2StandIn.Board board = new CUSB2StandIn.Board();
        using (AxMUSB2 usb = new AxMUSB2())
        {
            AxStandIn.Host.Attach(usb, board);
            _IMUSB2Events_OnINTEvent got = null;
            object from = null;
            usb.OnINT += (sender, e) => { from = sender; got = e; };

            Assert.Equal(0, usb.Write(3, 200));
            short p0, p1;
            usb.Read(out p0, out p1);
            Assert.Equal(new short[] { 3, 200 }, new[] { p0, p1 });
            Assert.Equal(1, usb.Version);

            usb.E_INT = 1;
            usb.SetIntBit = 4;
            Assert.Equal(4, board.SetIntBit);
            board.Interrupt(5, 6);
            Assert.Same(usb, from);
            Assert.Equal(new byte[] { 5, 6 }, new[] { got.p0, got.p1 });
        }
    }

    [Fact]
    public void MembersBeforeTheBoardIsAttachedThrow()
    {
        using (AxMUSB2 usb = new AxMUSB2())
        {
            short p0, p1;
            Assert.Throws<AxHost.InvalidActiveXStateException>(() => usb.Read(out p0, out p1));
            Assert.Throws<AxHost.InvalidActiveXStateException>(() => usb.E_INT = 1);
        }
    }
}
