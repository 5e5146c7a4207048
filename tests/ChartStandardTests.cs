/*
 * Opens the chart's Windows Forms editors on a real display and drives them through their private
 * controls and handlers, then checks what they write back. Get and Call find fields and methods by
 * name, walking up the base types, so a test can set a control or invoke a handler directly. When
 * a call shows a modal popup, a Windows Forms timer started just before ticks inside that popup's
 * message loop, acts on it and closes it, which lets the blocking call return. EditInObjectForm is
 * the shared path for editors hosted in an ObjectForm. The remaining tests cover server event
 * parameters, a label's event description, the gradient gallery store and the color popup.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;
using Xunit;

// The editors of the chart's visual attributes, opened on their object as the chart editor opens
// them, driven through their own controls under the X display.
public class ChartStandardTests
{
	/// <summary>
	/// Both visibilities are searched, because the editors keep their controls and handlers
	/// private.
	/// </summary>
	const BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

	internal static T Get<T>(object o, string name)
	{
		Type type = o.GetType();
		// Private members of a base type cannot be found through a derived type, so the search
		// climbs from the runtime type until some type declares the name. If no type declares it,
		// type becomes null and the next lookup throws NullReferenceException.
		while (type.GetField(name, Members) == null)
			type = type.BaseType;
		return (T)type.GetField(name, Members).GetValue(o);
	}

	static void Call(object o, string name, params object[] args)
	{
		Type type = o.GetType();
		// Methods are found the same way, by walking up the base types.
		while (type.GetMethod(name, Members) == null)
			type = type.BaseType;
		type.GetMethod(name, Members).Invoke(o, args);
	}

	[Fact]
	public void ColorButtonTakesTheColorPickedInItsPopup()
	{
		using (Form owner = new Form())
		{
			ColorButton button = new ColorButton();
			owner.Controls.Add(button);
			owner.Show();

			// Once the popup is up, click its grid at (30, 5): the second preset, in 21 pixel cells.
			Timer timer = new Timer();
			timer.Interval = 100;
			// A Windows Forms timer ticks on the UI thread, so this runs while OnClick is still
			// showing the popup. The tick stops the timer first, so it fires only once.
			timer.Tick += delegate
			{
				timer.Stop();
				object popup = Get<object>(button, "m_Window");
				try
				{
					Call(Get<object>(popup, "m_Form"), "ColorSelectForm_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, 30, 5, 0));
				}
				finally
				{
					// The popup is hidden in finally, so OnClick returns even if the simulated
					// click throws.
					Call(popup, "HidePopupWindow");
				}
			};
			timer.Start();

			// The (object, EventArgs) overload is picked explicitly, because Control also has an
			// OnClick(EventArgs).
			button.GetType().GetMethod("OnClick", Members, null, new Type[] { typeof(object), typeof(EventArgs) }, null).Invoke(button, new object[] { null, EventArgs.Empty });

			Assert.Equal(Color.FromArgb(255, 255, 128), button.Color);
		}
	}

	[Fact]
	public void FillEffectDialogEditsTheGradient()
	{
		FillEffect fillEffect = new FillEffect();
		fillEffect.SetGradient(GradientStyle.Vertical, GradientVariant.Variant2, Color.Red, Color.Blue);

		// The dialog receives the fill effect by reference. Its result is read back through
		// dialog.FillEffect.
		using (FillEffectDialog dialog = new FillEffectDialog(ref fillEffect))
		{
			dialog.Show();
			Application.DoEvents();

			object editor = Get<object>(dialog, "nFillEffectUC1");
			// Colors are compared by ToArgb, because Color equality also compares whether a color
			// is a named one.
			Assert.Equal(Color.Blue.ToArgb(), Get<ColorButton>(editor, "nEndGradientColorButton").Color.ToArgb());

			Get<ColorButton>(editor, "nEndGradientColorButton").Color = Color.Green;
			// The OK handler is invoked directly, so the dialog commits without a real button
			// press.
			Call(dialog, "ButtonOK_Click", null, EventArgs.Empty);

			Assert.Equal(FillEffectType.Gradient, dialog.FillEffect.Type);
			Assert.Equal(GradientStyle.Vertical, dialog.FillEffect.GradientStyle);
			Assert.Equal(Color.Red.ToArgb(), dialog.FillEffect.BeginColor.ToArgb());
			Assert.Equal(Color.Green.ToArgb(), dialog.FillEffect.EndColor.ToArgb());
		}
	}

	[Fact]
	public void FillEffectDialogTabsChooseTheirFillType()
	{
		FillEffect fillEffect = new FillEffect();
		using (FillEffectDialog dialog = new FillEffectDialog(ref fillEffect))
		{
			dialog.Show();
			Application.DoEvents();
			object editor = Get<object>(dialog, "nFillEffectUC1");
			FillEffectType[] types = { FillEffectType.SolidColor, FillEffectType.Gradient, FillEffectType.Image, FillEffectType.Pattern, FillEffectType.AdvancedGradient };
			for (int tab = 0; tab < types.Length; tab++)
			{
				// The tabs are taken in the order of types, so tab 0 must give SolidColor, and so
				// on. The editor's fill effect is read after each update.
				Get<Xceed.Chart.UIControls.TabControl>(editor, "fillEffectType").SelectedIndex = tab;
				Call(editor, "UpdateFillEffectProperties");
				Assert.Equal(types[tab], Get<FillEffect>(editor, "m_FillEffect").Type);
			}
		}
	}

	// The editor the object names opens in the object form on a copy; an edit made in its
	// property grid reaches the form's result on OK and leaves the object as it was.
	static object EditInObjectForm(object objectIn, string sProperty, object value)
	{
		using (ObjectForm form = new ObjectForm(true))
		{
			// The input object is set before Show, so the form loads it when it opens.
			form.m_ObjectIn = objectIn;
			form.Show();
			Application.DoEvents();

			PropertyGrid grid = Get<PropertyGrid>(form.m_UserControl, "PropertyGrid");
			// The property is set through its descriptor on the grid's selected object, as an edit
			// in the grid would set it.
			TypeDescriptor.GetProperties(grid.SelectedObject)[sProperty].SetValue(grid.SelectedObject, value);
			// UpdateOutObject copies the edited object into m_ObjectOut before it is read.
			form.UpdateOutObject();

			return form.m_ObjectOut;
		}
	}

	[Fact]
	public void LinePropertiesDialogWritesTheColorBack()
	{
		using (LinePropertiesDialog dialog = new LinePropertiesDialog())
		{
			// The line properties are set before Show, so the editor's controls load their color
			// and width.
			dialog.LineProperties = new LineProperties(3, Color.Red);
			dialog.Show();
			Application.DoEvents();

			object editor = Get<object>(dialog, "nLinePropertiesUC1");
			Assert.Equal(Color.Red.ToArgb(), Get<ColorButton>(editor, "ColorButton").Color.ToArgb());

			Get<ColorButton>(editor, "ColorButton").Color = Color.Blue;
			Call(dialog, "ButtonOK_Click", null, EventArgs.Empty);

			Assert.Equal(Color.Blue.ToArgb(), dialog.LineProperties.Color.ToArgb());
			// The width was never edited, so it must pass through unchanged.
			Assert.Equal(3, dialog.LineProperties.Width);
		}
	}

	[Fact]
	public void BackgroundEditorWritesTheFrameTypeBack()
	{
		Background background = new Background();
		Background backgroundOut = (Background)EditInObjectForm(background, "FrameType", FrameType.ImageFrame);
		Assert.Equal(FrameType.ImageFrame, backgroundOut.FrameType);
		// The original is untouched, which shows the form edited a copy.
		Assert.NotEqual(FrameType.ImageFrame, background.FrameType);
	}

	[Fact]
	public void FrameEditorWritesTheBevelBack()
	{
		StandardFrame frame = new StandardFrame();
		int width = frame.BevelWidth;
		StandardFrame frameOut = (StandardFrame)EditInObjectForm(frame, "BevelWidth", width + 3);
		Assert.Equal(width + 3, frameOut.BevelWidth);
		Assert.Equal(width, frame.BevelWidth);
	}

	[Fact]
	public void WatermarkCollectionEditorAddsAWatermark()
	{
		WatermarkCollection watermarks = new WatermarkCollection();

		using (WatermarkCollectionForm form = new WatermarkCollectionForm(true))
		{
			form.m_CollectionIn = watermarks;
			form.Show();
			Application.DoEvents();

			ToolBar toolBar = Get<ToolBar>(form, "ToolBar");
			// The Add button's click is raised through the form's toolbar handler, as a real click
			// would raise it.
			Call(form, "ToolBar_ButtonClick", toolBar, new ToolBarButtonClickEventArgs(Get<ToolBarButton>(form, "AddButton")));
			Call(form, "ButtonOK_Click", null, EventArgs.Empty);

			// The input collection stays empty, and only the output collection receives the new
			// watermark.
			Assert.Empty(watermarks);
			Watermark watermark = Assert.IsType<Watermark>(Assert.Single(form.m_CollectionOut));
			Assert.NotNull(watermark.FillEffect);
			Assert.True(watermark.AlwaysOnTop);
		}
	}

	[Fact]
	public void LabelCollectionEditorAddsAHeader()
	{
		ChartLabelCollection labels = new ChartLabelCollection();

		using (ChartLabelCollectionForm form = new ChartLabelCollectionForm(true))
		{
			form.m_CollectionIn = labels;
			form.Show();
			Application.DoEvents();

			ToolBar toolBar = Get<ToolBar>(form, "ToolBar");
			// The second-to-last toolbar button adds a header.
			Call(form, "ToolBar_ButtonClick", toolBar, new ToolBarButtonClickEventArgs(toolBar.Buttons[toolBar.Buttons.Count - 2]));
			Call(form, "ButtonOK_Click", null, EventArgs.Empty);

			Assert.Empty(labels);
			Assert.Single(form.m_CollectionOut);
			Assert.Equal("Header", ((ChartLabel)form.m_CollectionOut[0]).Text);
		}
	}

	[Fact]
	public void LightModelEditorWritesTheModelBack()
	{
		LightModel lightModel = new LightModel();
		LightModel modelOut = (LightModel)EditInObjectForm(lightModel, "EnableLighting", false);
		Assert.False(modelOut.EnableLighting);
		Assert.True(lightModel.EnableLighting);
	}

	[Fact]
	public void ViewEditorWritesTheViewBack()
	{
		Xceed.Chart.Standard.View view = new Xceed.Chart.Standard.View();
		Xceed.Chart.Standard.View viewOut = (Xceed.Chart.Standard.View)EditInObjectForm(view, "Elevation", 35f);
		Assert.Equal(35f, viewOut.Elevation);
		Assert.NotEqual(35f, view.Elevation);
	}

	[Fact]
	public void ServerEventParametersReadBackAsInt()
	{
		// The server control passes chart, series and point indices; past 32767 they must survive.
		ParamMapEventArgs e = new ParamMapEventArgs();
		// 40000 is above the largest 16-bit signed value.
		e.Params.Add("dataPointIndex", 40000);

		Assert.Equal(40000, e.GetIntParamAt(0));
		Assert.Equal(40000, e.GetIntNamedParamAt("dataPointIndex"));
		// A name that is not present reads back as 0.
		Assert.Equal(0, e.GetIntNamedParamAt("chartIndex"));
	}

	[Fact]
	public void LabelDescribesItsServerEvent()
	{
		// The server control takes the tag as the event name and the parameters as the indices.
		ChartLabelCollection labels = new ChartLabelCollection();
		labels.AddHeader("first");
		ChartLabel label = labels.AddFooter("second");

		// The footer is the second label added, and the parameter value 1 in its description is
		// its position in the collection.
		Assert.Equal("<Label> <parameter value = \"1\"/> </Label>", label.Interactivity.GetServerEventDescription(0));
	}

	[Fact]
	public void FillEffectDialogKeepsTheMaterialOnCancelAndItsAdvancedOverrideOnOK()
	{
		FillEffect fillEffect = new FillEffect();
		fillEffect.SetSolidColor(Color.Blue);

		using (FillEffectDialog dialog = new FillEffectDialog(ref fillEffect))
		{
			dialog.Show();
			Application.DoEvents();
			// Picking green and then cancelling must leave the caller's fill effect blue.
			Get<Xceed.Chart.UIControls.ColorPicker>(Get<object>(dialog, "nFillEffectUC1"), "nColorPicker1").UpdateColor(Color.Green, true);
			Call(dialog, "ButtonCancel_Click", null, EventArgs.Empty);
		}
		Assert.Equal(Color.Blue.ToArgb(), fillEffect.Color.ToArgb());

		using (FillEffectDialog dialog = new FillEffectDialog(ref fillEffect))
		{
			dialog.Show();
			Application.DoEvents();

			// Once "Advanced..." is up, untick the default material, set Ambient red and press OK.
			Timer timer = new Timer();
			timer.Interval = 100;
			// This tick runs while AdvancedButton_Click is showing the advanced form modally. The
			// form is found by name among the open forms and closed with its own OK handler.
			timer.Tick += delegate
			{
				timer.Stop();
				Form advanced = Application.OpenForms["AdvancedFillEffectPropsForm"];
				Get<CheckBox>(advanced, "UseDefaultMaterialCheckBox").Checked = false;
				Get<ColorButton>(advanced, "AmbientColorButton").Color = Color.Red;
				Call(advanced, "ButtonOK_Click", null, EventArgs.Empty);
			};
			timer.Start();
			Call(Get<object>(dialog, "nFillEffectUC1"), "AdvancedButton_Click", null, EventArgs.Empty);
			Call(dialog, "ButtonOK_Click", null, EventArgs.Empty);

			Assert.Equal(Color.Red.ToArgb(), dialog.FillEffect.Ambient.ToArgb());
			// The ambient override is kept, while the fill color itself stays blue.
			Assert.Equal(Color.Blue.ToArgb(), dialog.FillEffect.Color.ToArgb());
		}
	}

	[Fact]
	public void AdvancedGradientEditorDeletesThePointItShows()
	{
		AdvancedGradientFill fill = new AdvancedGradientFill();
		// Two points are added. The editor opens on the last one, at index 1.
		fill.Points.Add(new AdvancedGradientPoint(Color.Red, 20, 20, 0, 50, AGPointShape.ELLIPTIC));
		fill.Points.Add(new AdvancedGradientPoint(Color.Blue, 70, 70, 0, 50, AGPointShape.ELLIPTIC));

		using (AdvancedGradientEditor editor = new AdvancedGradientEditor())
		{
			editor.AdvancedGradientDescription = fill;
			editor.Show();
			Application.DoEvents();

			// The editor opens on the last point, and its box names that point.
			Assert.Equal(1m, Get<NumericUpDown>(editor, "CurrrentPointNumericUpDown").Value);
			Get<Button>(editor, "DeleteButton").PerformClick();
			// Deleting the shown point leaves only the first, red one.
			Assert.Equal(Color.Red, ((AdvancedGradientPoint)Assert.Single(fill.Points)).Color);
		}
	}

	[Fact]
	public void AdvancedGradientGalleryKeepsItsOrder()
	{
		// The custom gradients go to the registry (a file store under Mono); the user's are put back after.
		AdvancedGradientGallery saved = new AdvancedGradientGallery();
		try
		{
			AdvancedGradientSelector selector = new AdvancedGradientSelector();
			selector.CustomAdvancedGradients.Clear();
			for (int i = 0; i < 5; i++)
			{
				// Each assignment adds one panel, so after Clear the new panel sits at index i.
				selector.SelectedAdvancedGradientDescription = new AdvancedGradientFill();
				AdvancedGradientPanel panel = (AdvancedGradientPanel)selector.CustomAdvancedGradients[i];
				// Only panels marked for the gallery are stored, so all five are marked.
				panel.StoreInGallery = true;
				panel.Alias = "Gradient" + i;
			}
			// The five are stored, and a fresh selector then reads them back. The aliases must
			// return in the order they were added.
			selector.StoreGallery();

			string aliases = "";
			foreach (AdvancedGradientPanel panel in new AdvancedGradientSelector().CustomAdvancedGradients)
				aliases += panel.Alias + " ";
			Assert.Equal("Gradient0 Gradient1 Gradient2 Gradient3 Gradient4 ", aliases);
		}
		finally
		{
			saved.WriteToRegistry();
		}
	}

	[Fact]
	public void ColorPopupHighlightsANamedColor()
	{
		using (ColorSelectForm form = new ColorSelectForm(Point.Empty, Color.Red))
		{
			form.Show();
			Application.DoEvents();
			// For Color.Red, the popup's selector opens with panel index 8 selected.
			Assert.Equal(8, Get<ColorImageSelector>(form, "nColorImageSelector1").SelectedPanelIndex);
		}
	}
}
