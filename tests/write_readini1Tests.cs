/*
 * Writes INI entries through an Axwrite_readini wrapper into a temporary file and reads them back.
 * One test also checks the exact lines left on disk, and the other checks that a missing key,
 * section or file reads as an empty string.
 */
using System.IO;
using Axwrite_readini1;
using Xunit;

public class write_readini1Tests
{
    [Fact]
    public void WritesValuesAndReadsThemBack()
    {
        string file = Path.Combine(Path.GetTempPath(), "write_readini1Tests.ini");
        File.WriteAllLines(file, new[] { "[A]", "x=1", "", "[B]", "y=2" });
        using (Axwrite_readini ini = new Axwrite_readini())
        {
            // Attach runs on the new wrapper before any PutINI or ReadINI call.
            AxStandIn.Host.Attach(ini, new write_readiniStandIn.IniControl());
            string a = "A", b = "b", c = "C", x = "X", z = "z", one = "one", three = "3", four = "4";
            // Names match without regard to case. "X" replaces x=1 in [A] and the saved key takes
            // the new spelling, "b" adds z=3 to [B], and "C" is appended as a new section. Each
            // write returns 1.
            Assert.Equal(1, ini.PutINI(ref a, ref x, ref one, ref file));
            Assert.Equal(1, ini.PutINI(ref b, ref z, ref three, ref file));
            Assert.Equal(1, ini.PutINI(ref c, ref z, ref four, ref file));
            string noName = "";
            // An empty file name makes PutINI return 0.
            Assert.Equal(0, ini.PutINI(ref c, ref z, ref four, ref noName));

            Assert.Equal("one", ini.ReadINI(ref a, ref x, ref file));
            Assert.Equal("3", ini.ReadINI(ref b, ref z, ref file));
            Assert.Equal("4", ini.ReadINI(ref c, ref z, ref file));
            string y = "y";
            Assert.Equal("2", ini.ReadINI(ref b, ref y, ref file));
            // The blank line after [A] and the untouched y=2 survive every write.
            Assert.Equal(new[] { "[A]", "X=one", "", "[B]", "y=2", "z=3", "[C]", "z=4" }, File.ReadAllLines(file));
        }
        File.Delete(file);
    }

    [Fact]
    public void AbsentKeySectionOrFileReadsEmpty()
    {
        string file = Path.Combine(Path.GetTempPath(), "write_readini1Tests.absent.ini");
        File.WriteAllLines(file, new[] { "[A]", "x=1", "[B]", "y=2" });
        using (Axwrite_readini ini = new Axwrite_readini())
        {
            AxStandIn.Host.Attach(ini, new write_readiniStandIn.IniControl());
            string a = "A", c = "C", x = "x", y = "y", none = Path.Combine(Path.GetTempPath(), "no-such.ini");
            Assert.Equal("", ini.ReadINI(ref a, ref y, ref file));
            Assert.Equal("", ini.ReadINI(ref c, ref x, ref file));
            Assert.Equal("", ini.ReadINI(ref a, ref x, ref none));
        }
        File.Delete(file);
    }
}
