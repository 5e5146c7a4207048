using System.Reflection;
using System.Runtime.Serialization;
using Xceed.Chart;

// Tests only: the explorer's tests begin behind the licence check, so the Licenser is handed a
// licence object made without its constructor; the licence test takes it away while it runs.
static class ExplorerLicence
{
	static readonly FieldInfo License = typeof(Licenser).GetField("_license", BindingFlags.NonPublic | BindingFlags.Static);

	internal static void Give()
	{
		License.SetValue(null, FormatterServices.GetUninitializedObject(typeof(Licenser).Assembly.GetType("Xceed.Chart.ChartLicense")));
	}

	internal static object Take()
	{
		object license = License.GetValue(null);
		License.SetValue(null, null);
		return license;
	}

	internal static void Restore(object license)
	{
		License.SetValue(null, license);
	}
}
