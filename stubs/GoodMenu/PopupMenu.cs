// Stand-in for the popup menu control (COM coclass GoodMenu.Menus, CLSID 8BF98707-26C1-43E6-8B1A-6844E8F71E7B).
// It keeps the items and separators added and the settings made; ShowMenu draws nothing: it takes the item
// set in Choice as the user's pick, raises Click with its index and keeps the index the handlers hand back.
namespace GoodMenuStandIn
{
    using System.Collections.Generic;
    using AxStandIn;
    using GoodMenu;

    public class PopupMenu : EventSource<__Menus>, _Menus
    {
        public const string Separator = "-";

        private readonly List<string> items = new List<string>();

        /// <summary>
        /// Captions in the order added, a separator as "-"; the index of an entry is its position here.
        /// </summary>
        public IList<string> Items
        {
            get { return items.AsReadOnly(); }
        }

        public int ItemHeight { get; private set; }

        public int Transparency { get; private set; }

        public bool NoOut { get; private set; }

        /// <summary>
        /// The entry the user picks at the next ShowMenu; -1 closes the menu without a pick.
        /// </summary>
        public int Choice { get; set; } = -1;

        /// <summary>
        /// The index the Click handlers handed back, -1 when nothing was picked.
        /// </summary>
        public int Chosen { get; private set; } = -1;

        /// <summary>
        /// Virtual, so that the runtime binds the interface's gap slot to it by name (the compiler does not).
        /// </summary>
        public virtual void _VtblGap7_482()
        {
        }

        public void FixH(ref int C)
        {
            ItemHeight = C;
        }

        public void Add(ref string Cap, ref stdole.StdPicture pic, ref string Col)
        {
            items.Add(Cap);
        }

        public void AddLine()
        {
            items.Add(Separator);
        }

        public void ShowMenu(ref bool auto, ref object X, ref object Y)
        {
            int index = Choice;
            Chosen = -1;
            if (index < 0 || index >= items.Count || items[index] == Separator)
            {
                return;
            }
            Raise(sink => sink.Click(ref index));
            Chosen = index;
        }

        public void UnloadMenu()
        {
            items.Clear();
        }

        public void SetNoOut()
        {
            NoOut = true;
        }

        public void SetTouM(ref int T)
        {
            Transparency = T;
        }
    }
}
