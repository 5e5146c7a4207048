/*
 * Turns the picture-box component's event callbacks into managed events on AxQXPictureBox. Each
 * mouse and key callback copies its ref arguments into an event object and has the parent raise
 * the matching event with itself as sender. It then writes the object's fields back, so values set
 * by handlers return to the component. Click and DblClick carry no data and pass a new EventArgs.
 */
namespace AxTransPictureBox
{
    /// <summary>
    /// Multicasts the outgoing interface TransPictureBox.__QXPictureBox to the events of AxQXPictureBox; values a handler changes in
    /// the event's fields are handed back to the control through the ref parameters.
    /// </summary>
    public class AxQXPictureBoxEventMulticaster : TransPictureBox.__QXPictureBox
    {
        /// <summary>
        /// Set once by the constructor; every callback raises through it.
        /// </summary>
        private AxQXPictureBox parent;

        public AxQXPictureBoxEventMulticaster(AxQXPictureBox parent)
        {
            this.parent = parent;
        }

        public virtual void MouseUp(ref short button, ref short shift, ref float x, ref float y)
        {
            __QXPictureBox_MouseUpEvent e = new __QXPictureBox_MouseUpEvent(button, shift, x, y);
            parent.RaiseOnMouseUpEvent(parent, e);
            // The copy-back runs after all handlers have returned, so the component sees only the
            // last value written: a handler setting e.x from 12 to 0 makes the component receive x
            // = 0.
            button = e.button;
            shift = e.shift;
            x = e.x;
            y = e.y;
        }

        public virtual void MouseDown(ref short button, ref short shift, ref float x, ref float y)
        {
            __QXPictureBox_MouseDownEvent e = new __QXPictureBox_MouseDownEvent(button, shift, x, y);
            parent.RaiseOnMouseDownEvent(parent, e);
            button = e.button;
            shift = e.shift;
            x = e.x;
            y = e.y;
        }

        public virtual void MouseMove(ref short button, ref short shift, ref float x, ref float y)
        {
            __QXPictureBox_MouseMoveEvent e = new __QXPictureBox_MouseMoveEvent(button, shift, x, y);
            parent.RaiseOnMouseMoveEvent(parent, e);
            button = e.button;
            shift = e.shift;
            x = e.x;
            y = e.y;
        }

        public virtual void KeyDown(ref short keyCode, ref short shift)
        {
            __QXPictureBox_KeyDownEvent e = new __QXPictureBox_KeyDownEvent(keyCode, shift);
            parent.RaiseOnKeyDownEvent(parent, e);
            keyCode = e.keyCode;
            shift = e.shift;
        }

        public virtual void KeyUp(ref short keyCode, ref short shift)
        {
            __QXPictureBox_KeyUpEvent e = new __QXPictureBox_KeyUpEvent(keyCode, shift);
            parent.RaiseOnKeyUpEvent(parent, e);
            keyCode = e.keyCode;
            shift = e.shift;
        }

        public virtual void KeyPress(ref short keyAscii)
        {
            __QXPictureBox_KeyPressEvent e = new __QXPictureBox_KeyPressEvent(keyAscii);
            parent.RaiseOnKeyPressEvent(parent, e);
            // Likewise, a handler that sets e.keyAscii to 0 hands 0 back through keyAscii.
            keyAscii = e.keyAscii;
        }

        public virtual void DblClick()
        {
            // Nothing is returned to the component for clicks.
            parent.RaiseOnDblClick(parent, new System.EventArgs());
        }

        public virtual void Click()
        {
            parent.RaiseOnClickEvent(parent, new System.EventArgs());
        }
    }
}
