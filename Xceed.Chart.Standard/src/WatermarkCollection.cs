/*
 * A list restricted to Watermark items that draws its members in one of two passes selected by
 * AlwaysOnTop.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using Xceed.Chart.Utilities;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Standard
{
	/// <summary>WatermarkCollection</summary>
	[ClassInterface( ClassInterfaceType.AutoDual )]
	[Serializable]
  [Editor(typeof(WatermarkCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
  public class WatermarkCollection : RebindableArrayList
	{	
		#region Public Members
		public WatermarkCollection() : base( typeof(Watermark) )
		{
		}
		#endregion

    #region Internal Members
		/// <summary>
		/// Only watermarks whose AlwaysOnTop equals bTopOnly are drawn, in list order. Calling once
		/// with false and once with true therefore draws each watermark exactly once.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void Render( GraphicsDeviceBase device, bool bTopOnly )
		{
			foreach (Watermark watermark in this)
			{
				if (bTopOnly == watermark.AlwaysOnTop)
					watermark.Render(device);
			}
		}

		#endregion

    #region Properties

    /// <summary>
    /// Hides the base indexer so callers get a Watermark without casting.
    /// </summary>
    public new Watermark this[int index]
    {
      get { return (Watermark)base[index]; }
      set { base[index] = value; }
    }

    #endregion
	}
}
