// Stand-in for the one type of the Visual Basic runtime type library (VBRUN) that the interop assemblies name:
// the mouse pointer shape of a control. Only the shape a control starts with is named here.
namespace VBRUN
{
    public enum MousePointerConstants
    {
        vbDefault = 0,
    }
}
