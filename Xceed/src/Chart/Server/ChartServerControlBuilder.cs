using System;
using System.Web.UI;
using System.ComponentModel;

namespace Xceed.Chart.Server
{
	// For private use, do not include this class in documentation
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class ChartServerControlBuilder : ControlBuilder
	{
		public override Type GetChildControlType( string tagName, System.Collections.IDictionary attribs )
		{
			// The longer suffix is tested first because any tag ending in "StringHolderCount"
			// would otherwise be taken as a StringHolder.
			if (tagName.EndsWith("StringHolderCount"))
				return typeof(StringHolderCount);

			if (tagName.EndsWith("StringHolder"))
				return typeof(StringHolder);
			
			// Returning null lets the base builder resolve any other child tag.
			return null;
		}

		// For private use, do not include this method in documentation
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool NeedsTagInnerText()
		{
			return true ;
		}
	}
}
