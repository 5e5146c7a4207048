// Example: the popup menu through its wrapper AxMenus, with the menu stand-in attached.
using System;
using AxGoodMenu;

static class Program
{
    static void Main()
    {
        GoodMenuStandIn.PopupMenu menu = new GoodMenuStandIn.PopupMenu();
        using (AxMenus popup = new AxMenus())
        {
            AxStandIn.Host.Attach(popup, menu);
            popup.ClickEvent += (sender, e) => Console.WriteLine("ClickEvent: index {0}", e.index);
            // Add takes every argument by ref, so the picture and colour are passed as variables,
            // and the same two are reused for every item.
            stdole.StdPicture none = null;
            string colour = "";
            foreach (string caption in new[] { "Open", "Save" })
            {
                // A foreach variable is read-only and cannot be passed by ref, so each caption is
                // first copied into a local.
                string cap = caption;
                popup.Add(ref cap, ref none, ref colour);
            }
            popup.AddLine();
            string quit = "Quit";
            popup.Add(ref quit, ref none, ref colour);
            int height = 20;
            popup.FixH(ref height);
            Console.WriteLine("Items: {0}", string.Join(" | ", menu.Items));
            bool auto = true;
            object x = null, y = null;
            menu.Choice = 3;
            popup.ShowMenu(ref auto, ref x, ref y);
            popup.UnloadMenu();
            // Counted on the PopupMenu after UnloadMenu, to show what unloading left of the
            // entries added above.
            Console.WriteLine("After UnloadMenu: {0} items", menu.Items.Count);
        }
    }
}
