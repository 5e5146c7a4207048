/*
 * Bridges the write_readini component's event callbacks to managed events on Axwrite_readini. For
 * each mouse and key callback it wraps the ref arguments in an event object and raises the
 * matching event on the parent. It then copies the fields back so handler changes reach the
 * component. Click and DblClick raise with an empty EventArgs.
 */
namespace Axwrite_readini1 {
    /// <summary>
    /// Multicasts the outgoing interface write_readini1.__write_readini to the events of
    /// Axwrite_readini; values a handler changes in the event's fields are handed back to the control
    /// through the ref parameters.
    /// </summary>
    public class Axwrite_readiniEventMulticaster : write_readini1.__write_readini {
        /// <summary>
        /// The control whose Raise methods are called; it is also the sender of every event.
        /// </summary>
        private Axwrite_readini parent;

        public Axwrite_readiniEventMulticaster(Axwrite_readini parent) {
            this.parent = parent;
        }

        public virtual void MouseUp(ref short button, ref short shift, ref float x, ref float y) {
            __write_readini_MouseUpEvent e = new __write_readini_MouseUpEvent(button, shift, x, y);
            parent.RaiseOnMouseUpEvent(parent, e);
            // Fields are read back only after the parent has raised the event; if no handler
            // changes them, the component gets its own values again, so button 1 stays 1.
            button = e.button;
            shift = e.shift;
            x = e.x;
            y = e.y;
        }

        public virtual void MouseDown(ref short button, ref short shift, ref float x, ref float y) {
            __write_readini_MouseDownEvent e = new __write_readini_MouseDownEvent(button, shift, x, y);
            parent.RaiseOnMouseDownEvent(parent, e);
            button = e.button;
            shift = e.shift;
            x = e.x;
            y = e.y;
        }

        public virtual void MouseMove(ref short button, ref short shift, ref float x, ref float y) {
            __write_readini_MouseMoveEvent e = new __write_readini_MouseMoveEvent(button, shift, x, y);
            parent.RaiseOnMouseMoveEvent(parent, e);
            button = e.button;
            shift = e.shift;
            x = e.x;
            y = e.y;
        }

        public virtual void KeyDown(ref short keyCode, ref short shift) {
            __write_readini_KeyDownEvent e = new __write_readini_KeyDownEvent(keyCode, shift);
            parent.RaiseOnKeyDownEvent(parent, e);
            // Both key values are handed back, so a handler may rewrite keyCode as well as shift.
            keyCode = e.keyCode;
            shift = e.shift;
        }

        public virtual void KeyUp(ref short keyCode, ref short shift) {
            __write_readini_KeyUpEvent e = new __write_readini_KeyUpEvent(keyCode, shift);
            parent.RaiseOnKeyUpEvent(parent, e);
            keyCode = e.keyCode;
            shift = e.shift;
        }

        public virtual void KeyPress(ref short keyAscii) {
            __write_readini_KeyPressEvent e = new __write_readini_KeyPressEvent(keyAscii);
            parent.RaiseOnKeyPressEvent(parent, e);
            keyAscii = e.keyAscii;
        }

        public virtual void DblClick() {
            // A new EventArgs on each call; no data flows either way.
            parent.RaiseOnDblClick(parent, new System.EventArgs());
        }

        public virtual void Click() {
            parent.RaiseOnClickEvent(parent, new System.EventArgs());
        }
    }
}
