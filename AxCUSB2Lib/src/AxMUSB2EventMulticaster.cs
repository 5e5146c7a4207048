/*
 * Forwards each OnINT callback from the _IMUSB2Events interface to the owning AxMUSB2, wrapping
 * its two bytes in an event object.
 */
namespace AxCUSB2Lib {
    /// <summary>
    /// Multicasts the outgoing interface CUSB2Lib._IMUSB2Events to consumers.
    /// </summary>
    public class AxMUSB2EventMulticaster : global::CUSB2Lib._IMUSB2Events {
        
        private AxMUSB2 parent;
        
        public AxMUSB2EventMulticaster(AxMUSB2 parent) {
            this.parent = parent;
        }
        
        public virtual void OnINT(byte p0, byte p1) {
            _IMUSB2Events_OnINTEvent e = new _IMUSB2Events_OnINTEvent(p0, p1);
            // Passes parent as the sender, so handlers see the control, not this multicaster.
            parent.RaiseOnOnINT(parent, e);
        }
    }
}
