using System;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Standard
{
	/// <summary>
	/// An image filter of a fill effect; each kind tells its ImageFilterType.
	/// </summary>
	[Serializable]
	public abstract class Filter
	{
		public abstract ImageFilterType GetFilterType();
	}

	[Serializable]
	public class BlurFilter : Filter
	{
		public override ImageFilterType GetFilterType()
		{
			return ImageFilterType.Blur;
		}
	}

	[Serializable]
	public class GlowFilter : Filter
	{
		public override ImageFilterType GetFilterType()
		{
			return ImageFilterType.Glow;
		}
	}

	[Serializable]
	public class LightingFilter : Filter
	{
		public override ImageFilterType GetFilterType()
		{
			return ImageFilterType.Lighting;
		}
	}

	[Serializable]
	public class BevelAndEmbossFilter : Filter
	{
		public override ImageFilterType GetFilterType()
		{
			return ImageFilterType.BevelAndEmboss;
		}
	}
}
