using System;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Xceed.Chart;
using Xceed.Chart.Samples.Explorer;

// Tests only: the explorer's tests begin behind the licence check, so the Licenser is handed a
// licence object made without its constructor; the licence test takes it away while it runs.
// Show hands an example a chart control as MainForm does.
static class ExplorerHost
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

	// Shows the example beside its chart; showing it raises Load, where each example sets up
	// m_ChartControl.Charts[0].
	internal static Form Show(ExampleBaseUC uc)
	{
		Application.ThreadException += Rethrow;
		Form form = new Form();
		ChartControl chart = new ChartControl();
		uc.m_ChartControl = chart;
		form.Controls.Add(chart);
		form.Controls.Add(uc);
		try
		{
			form.Show();
			Application.DoEvents();
		}
		finally
		{
			Application.ThreadException -= Rethrow;
		}
		return form;
	}

	// Mono reports an exception thrown in a Load handler to ThreadException and goes on.
	internal static void Rethrow(object sender, System.Threading.ThreadExceptionEventArgs e)
	{
		throw new Exception(e.Exception.Message, e.Exception);
	}
}
