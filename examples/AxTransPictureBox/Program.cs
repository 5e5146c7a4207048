// Example: the transparent picture box through its wrapper AxQXPictureBox, with the control stand-in attached.
using System;
using System.Drawing;
using AxTransPictureBox;
using TransPictureBox;

static class Program
{
    static void Main()
    {
        TransPictureBoxStandIn.PictureBox control = new TransPictureBoxStandIn.PictureBox();
        using (AxQXPictureBox box = new AxQXPictureBox())
        {
            AxStandIn.Host.Attach(box, control);
            box.ClickEvent += (sender, e) => Console.WriteLine("ClickEvent");
            box.MouseDownEvent += (sender, e) => Console.WriteLine("MouseDownEvent: button {0} at {1}, {2}", e.button, e.x, e.y);
            // keyAscii carries the character code, so the cast prints the key itself; the KeyPress
            // raised below sends 'a'.
            box.KeyPressEvent += (sender, e) => Console.WriteLine("KeyPressEvent: {0}", (char)e.keyAscii);
            box.Style = STYLES.Stretch;
            box.BorderStyle = BORDER.Solid;
            box.TransparentColor = Color.Magenta;
            box.SyncTransparentColor = true;
            Console.WriteLine("Style: {0}, BorderStyle: {1}", box.Style, box.BorderStyle);
            // Prints the Color read back through the wrapper beside the value the PictureBox
            // object holds, formatted as six hex digits, so both sides of the conversion show.
            Console.WriteLine("TransparentColor: {0} (OLE 0x{1:X6})", box.TransparentColor, control.TransparentColor);
            try
            {
                Console.WriteLine("Picture: {0}", box.get_PictureFile());
            }
            catch (NotImplementedException e)
            {
                Console.WriteLine("Picture: not read here ({0})", e.Message);
            }
            control.Raise(c => c.Click());
            // MouseDown and KeyPress take their arguments by ref, so these are locals that the
            // lambdas below capture.
            short button = 1, shift = 0, key = (short)'a';
            float x = 12, y = 34;
            control.Raise(c => c.MouseDown(ref button, ref shift, ref x, ref y));
            control.Raise(c => c.KeyPress(ref key));
        }
    }
}
