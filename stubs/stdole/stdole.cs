// Stand-in for the two types of the Windows OLE Automation type library (stdole) that the interop assemblies
// name: the picture and the font objects that COM controls hand over. No member of them is called here.
namespace stdole
{
    public interface StdPicture
    {
    }

    public interface StdFont
    {
    }
}
