using System.Drawing;
using AxTransPictureBox;
using TransPictureBox;
using Xunit;

public class TransPictureBoxTests
{
    [Fact]
    public void SetsLayoutAndTransparentColour()
    {
        TransPictureBoxStandIn.PictureBox control = new TransPictureBoxStandIn.PictureBox();
        using (AxQXPictureBox box = new AxQXPictureBox())
        {
            AxStandIn.Host.Attach(box, control);
            box.Style = STYLES.Repeat;
            box.BorderStyle = BORDER.Solid;
            box.TransparentColor = Color.FromArgb(0x12, 0x34, 0x56);
            box.CtlBackColor = Color.Blue;

            Assert.Equal(STYLES.Repeat, control.Style);
            Assert.Equal(BORDER.Solid, box.BorderStyle);
            Assert.Equal(0x563412u, control.TransparentColor);
            Assert.Equal(Color.FromArgb(0x12, 0x34, 0x56).ToArgb(), box.TransparentColor.ToArgb());
            Assert.Equal(0xFF0000u, control.BackColor);
        }
    }

    [Fact]
    public void RaisesClickMouseAndKeyEventsAndHandsChangesBack()
    {
        TransPictureBoxStandIn.PictureBox control = new TransPictureBoxStandIn.PictureBox();
        using (AxQXPictureBox box = new AxQXPictureBox())
        {
            AxStandIn.Host.Attach(box, control);
            int clicks = 0;
            __QXPictureBox_MouseUpEvent up = null;
            box.ClickEvent += (sender, e) => clicks++;
            box.DblClick += (sender, e) => clicks += 10;
            box.MouseUpEvent += (sender, e) => up = e;
            box.KeyDownEvent += (sender, e) => e.shift = 0;
            box.KeyPressEvent += (sender, e) => e.keyAscii = (short)char.ToUpper((char)e.keyAscii);

            control.Raise(c => c.Click());
            control.Raise(c => c.DblClick());
            short button = 2, shift = 1, code = 65, key = (short)'q';
            float x = 3.5f, y = 7;
            control.Raise(c => c.MouseUp(ref button, ref shift, ref x, ref y));
            control.Raise(c => c.KeyDown(ref code, ref shift));
            control.Raise(c => c.KeyPress(ref key));

            Assert.Equal(11, clicks);
            Assert.Equal(new object[] { (short)2, (short)1, 3.5f, 7f }, new object[] { up.button, up.shift, up.x, up.y });
            Assert.Equal(0, shift);
            Assert.Equal('Q', (char)key);
        }
    }
}
