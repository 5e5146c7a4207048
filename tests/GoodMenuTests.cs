using AxGoodMenu;
using Xunit;

public class GoodMenuTests
{
    [Fact]
    public void ShowsTheMenuAndHandsTheClickedIndexBack()
    {
        GoodMenuStandIn.PopupMenu menu = new GoodMenuStandIn.PopupMenu();
        using (AxMenus popup = new AxMenus())
        {
            AxStandIn.Host.Attach(popup, menu);
            stdole.StdPicture pic = null;
            string open = "Open", save = "Save", colour = "";
            popup.Add(ref open, ref pic, ref colour);
            popup.AddLine();
            popup.Add(ref save, ref pic, ref colour);
            Assert.Equal(new[] { "Open", "-", "Save" }, menu.Items);

            int clicked = -1;
            popup.ClickEvent += (sender, e) => { clicked = e.index; e.index = 0; };
            bool auto = true;
            object x = null, y = null;
            menu.Choice = 2;
            popup.ShowMenu(ref auto, ref x, ref y);
            Assert.Equal(2, clicked);
            Assert.Equal(0, menu.Chosen);

            popup.UnloadMenu();
            Assert.Empty(menu.Items);
        }
    }
}
