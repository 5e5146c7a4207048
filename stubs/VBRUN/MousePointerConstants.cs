// Stand-in for the one type of the Visual Basic runtime type library (VBRUN) that the interop assemblies name:
// the mouse pointer shapes of a control, with the values that are set here.
namespace VBRUN
{
    public enum MousePointerConstants
    {
        vbDefault = 0,
        vbArrow = 1,
        vbHourglass = 11,
    }
}
