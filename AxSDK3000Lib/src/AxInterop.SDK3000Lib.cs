/*
 * Relays double-click notifications from the events interface to the owning wrapper's own event.
 */
namespace AxSDK3000Lib
{
    public class AxSDK3000EventMulticaster : SDK3000Lib._DSDK3000Events
    {
        private AxSDK3000 parent;

        public AxSDK3000EventMulticaster(AxSDK3000 parent)
        {
            this.parent = parent;
        }

        virtual public void DblClick()
        {
            // The wrapper is the sender, with fresh empty arguments.
            parent.RaiseOnDblClick(parent, new System.EventArgs());
        }
    }
}
