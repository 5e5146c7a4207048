namespace AxGoodMenu
{
    /// <summary>
    /// Multicasts event sets on behalf of the ActiveX control it parents.
    /// </summary>
    public class AxMenusEventMulticaster : GoodMenu.__Menus
    {
        private AxMenus parent;

        public AxMenusEventMulticaster(AxMenus parent)
        {
            this.parent = parent;
        }

        // Establish pass through for events
        public virtual void Click(ref int index)
        {
            __Menus_ClickEvent e = new __Menus_ClickEvent(index);
            parent.RaiseOnClickEvent(parent, e);
            // Copy the handler's index back through ref, so the legacy component receives any
            // change handlers made.
            index = e.index;
        }
    }
}
