using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Xml;
using System.Configuration;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.IO;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.WebControls;
using System.Reflection;
using System.Text;

#region HTMLImageMapPostback (inherits HTMLImageMap)
namespace Xceed.Chart.Server
{
	/// <summary>
	/// Class derived from HTMLImageMap that writes all HTML tags required to enable postback events in 
	/// client side image maps.
	/// </summary>
	public sealed class HTMLImageMapPostback : HTMLImageMap
	{
		#region Constructors / Destructor
		/// <summary>
		/// HTMLImageMapPostback class constructor. Initializes the client side script type to JScript.
		/// </summary>
		public HTMLImageMapPostback()
		{
			m_nClientSideScript = ClientSideScript.JScript;  //Default ClientSide script = JScript.
		}
		#endregion


		#region Public Methods
		/// <summary>
		/// The users should call this method to create deep-copies of the response type.  Changes made to a clone will not affect the original
		/// and vice-versa, since they are fully separate objects.
		/// </summary>
		/// <returns>Returns a deep copy of the response type.</returns>
		public object Clone()
		{
			HTMLImageMapPostback  clonedResponse = (HTMLImageMapPostback) MemberwiseClone();
			// MemberwiseClone shares references, so the image description is cloned separately to
			// keep the copy independent.
			clonedResponse.m_ImageDescription = (ImageDescription) m_ImageDescription.Clone();

			return(clonedResponse);
		}
		#endregion

		#region Public Overriden Methods
		/// <summary>
		/// Returns the interface for the class.
		/// </summary>
		public override NResponseType GetResponseType()
		{
			return(NResponseType.HTMLImageMapPostback);
		}
		#endregion

		#region Custom Business Methods

		/// <summary>
		/// Saves the response type into, or loads it from, a configuration section.
		/// </summary>
		/// <param name="document">The Document object required to create attributes and child nodes.</param>
		/// <param name="section">The configuration section to serialize the node from or to.</param>
		/// <param name="bSave">
		/// A boolean that specifies whether to save the state of the response type into the configuration section (true)
		/// or to set the response type's state from the configuration section (false).</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void Serialize(XmlDocument document, XmlNode section, bool bSave)
		{
			XmlAttributeCollection attributes = section.Attributes;
			if(bSave)
			{
				// The type attribute is written before the base data so that loading can tell
				// which response type to rebuild.
				SetStringAttribute("type", Response.StringFromResponseType(GetResponseType()), attributes, document);
			}
			base.Serialize(document, section, bSave);
		}

		/// <summary>
		/// Creates an event info for a map area in case of a postback event.
		/// The subclasses may redefine this method to create another type of event info if required.
		/// </summary>
		/// <param name="nColorIndex">The color index for the map area.</param>
		/// <param name="sEventHandler">The name of the mouse event handler for the map area.</param>
		/// <param name="pObjectEventSink">An object that processes events.</param>
		/// <param name="nID">The object ID from the source event info.</param>
		/// <returns>The constructed event info instance.</returns>
		protected override EventInfo CreateEventInfo(int nColorIndex,
			string sEventHandler, Xceed.Chart.GraphicsCore.IObjectEventSink pObjectEventSink, int nID)
		{
			return new NEventInfoPostback(
				nColorIndex, sEventHandler, pObjectEventSink, nID);
		}

		/// <summary>
		/// Writes the description of the On_MouseClick client event
		/// </summary>
		/// <param name="newEventInfo">The event info.</param>
		protected override void WriteOnMouseClickEvent(EventInfo newEventInfo)
		{
			if(!newEventInfo.HasOnMouseClick)
				return;

			m_HtmlOutput.Write("function ");
			m_HtmlOutput.Write(newEventInfo.GetEventHandlerForMouseEvent(MouseAction.LButtonClick));
			m_HtmlOutput.Write("()\r\n{\r\n");

			// HTML-encode the description before passing it as the postback argument

			string sDescription = newEventInfo.ServerEventDescription;
			// The description is HTML-encoded before it becomes the postback argument written into
			// the page script.
			sDescription = HttpContext.Current.Server.HtmlEncode(sDescription);

			// The generated client function body is the page's postback call for the chart
			// control, carrying the description as its argument.
			m_HtmlOutput.Write(m_Chart.Page.GetPostBackEventReference(m_Chart, sDescription));
			m_HtmlOutput.Write(";\r\n}\r\n");
		}
		#endregion
	}

}
#endregion

#region JPEGDescription
namespace Xceed.Chart.Server
{
	/// <summary>
	///		Describes JPEG image output with a configurable quality.
	/// </summary>
	[Serializable]
	public class JPEGDescription : ImageDescription
	{
		/// <summary>
		/// The constructor of the JPEGDescription class. Initializes the private members.
		/// </summary>
		public JPEGDescription(): base()
		{
			// Quality defaults to 100 here and also when the attribute is missing on load.
			m_nQuality = 100;
		}

		/// <summary>
		/// Get and set the Image quality.
		/// </summary>
		/// <value>The JPEG quality of the Image.</value>
		public int Quality
		{
			get
			{
				return m_nQuality;
			}
			set
			{
				m_nQuality = value;
			}
		}

		/// <summary>
		/// Get the mime type of the Image.
		/// </summary>
		/// <returns>The mime type of the Image (image/jpeg).</returns>
		public override String GetMimeType()
		{
			return("image/jpeg");
		}

		/// <summary>
		/// Get the extension of the Image.
		/// </summary>
		/// <value>The extension of the Image (".JPG").</value>
		/// <returns>The extension of the Image (".JPG")..</returns>
		public override String GetExtension()
		{
			return (".jpg");
		}


		/// <summary>
		/// Get the image type of the Image.
		/// </summary>
		/// <value>The type of the Image.</value>
		/// <returns>The type of the Image.</returns>
		public override ImageType GetImageType()
		{
			return ImageType.JPEG;
		}

		/// <summary>
		///	Save the image to a file.
		/// </summary>
		/// <param name="bitmap">The Bitmap to save.</param>
		/// <param name="sFullFileName">THe destination file.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void SaveImage(Bitmap bitmap, String sFullFileName)
		{
			ImageCodecInfo imageCodecInfo = this.GetImageCodecInfo();
			EncoderParameters encoderParameters =
				this.GetEncoderParameters(imageCodecInfo);

			// The codec and parameters come from this description, so the saved file uses the
			// configured JPEG quality.
			bitmap.Save(sFullFileName, imageCodecInfo, encoderParameters);

			// EncoderParameters holds unmanaged memory and is released once the image has been
			// saved.
			if (encoderParameters != null)
				encoderParameters.Dispose();
		}

		/// <summary>
		/// Send the image to an output stream.
		/// </summary>
		/// <param name="bitmap">The bitmap containing the Image.</param>
		/// <param name="outputStream">The output stream.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void StreamImage(Bitmap bitmap, Stream outputStream)
		{
			ImageCodecInfo imageCodecInfo = this.GetImageCodecInfo();
			EncoderParameters encoderParameters =
				this.GetEncoderParameters(imageCodecInfo);

			bitmap.Save(outputStream, imageCodecInfo, encoderParameters);

			if (encoderParameters != null)
				encoderParameters.Dispose();
		}

		/// <summary>
		/// Get the Encoder Parameters.
		/// </summary>
		/// <param name="imageCodecInfo">The Codec object of the Image.</param>
		/// <returns>The EncoderParameter.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override EncoderParameters GetEncoderParameters(
			ImageCodecInfo imageCodecInfo)
		{
			EncoderParameter encoderParameterQuality;
			EncoderParameters encoderParameters = new EncoderParameters(1);

			encoderParameterQuality =
				new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long) m_nQuality);

			encoderParameters.Param[0] = encoderParameterQuality;

			return encoderParameters;
		}

		/// <summary>
		/// Serialize the object (Load and Save). If bSave is True, saves the properties of the object in the configuration section.
		/// If bSave is False, loads the properties of the object from the configuration section.
		/// </summary>
		/// <param name="document">The Document object required to create attributes and child nodes.</param>
		/// <param name="section">The configuration section to serialize the node from or to.</param>
		/// <param name="bSave">True to store the value, false to retrieve the value.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void Serialize(XmlDocument document, XmlNode section, bool bSave)
		{
			XmlAttributeCollection attributes = section.Attributes;

			if(bSave)
			{
				SetStringAttribute("imageType", "JPG", attributes, document);
				SetIntAttribute("quality", m_nQuality, attributes, document);
			}
			else
			{
				m_nQuality = GetIntAttribute("quality", 100, attributes);
			}

			base.Serialize(document, section, bSave);
		}

		// Member variables
		protected int m_nQuality;
	}

}
#endregion

#region NEdge
namespace Xceed.Chart.Server
{
	/// <summary>
	/// Struct representing a polygon edge.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal struct NEdge
	{
		/// <summary>
		/// NEdge class constructor.
		/// </summary>
		/// <param name="ptStart"> point where the edge of the polygon starts.</param>
		/// <param name="ptEnd"> point where the edge of the polygon ends.</param>
		public NEdge(Point ptStart, Point ptEnd)
		{
			m_ptStart = ptStart;
			m_ptEnd = ptEnd;
		}

		/// <summary>
		/// Boolean that represents whether the current edge is horizontal.
		/// </summary>
		/// <value>Returns true if the edge is horizontal.</value>
		/// <returns>Returns true if the edge is horizontal.</returns>
		public bool IsEdgeHorizontal()
		{
			return (m_ptStart.Y == m_ptEnd.Y);

		}

		/// <summary>
		/// Boolean which represents whether the current edge is vertical.
		/// </summary>
		/// <value>Returns true if the edge is vertical.</value>
		/// <returns>Returns true if the edge is vertical.</returns>
		public bool IsEdgeVertical()
		{
			return (m_ptStart.X == m_ptEnd.X);
		}

		/// <summary>
		/// Swaps the start and end points of the edge.
		/// </summary>
		/// <returns>Void.</returns>
		public void Reverse()
		{
			Point ptTemp = new Point();
			ptTemp = m_ptStart;
			m_ptStart = m_ptEnd;
			m_ptEnd = ptTemp;
		}

		/// <summary>
		/// Method to normalize the coordinates of the polygon edge.
		/// Makes sure end coordinate is always greater than or the same as the start point.
		/// </summary>
		/// <returns>Void.</returns>
		public void Normalize()
		{
			// Ensure the end coordinate is always greater that the start point.
			if ((m_ptStart.X > m_ptEnd.X) || (m_ptStart.Y > m_ptEnd.Y))
				this.Reverse();
		}

		/// <summary>
		/// Method to set and receive the starting point of the polygon.
		/// </summary>
		/// <value>Returns the starting point of the current polygon edge.</value>
		/// <returns>Returns the starting point of the current polygon edge.</returns>
		public Point Start
		{
			get { return m_ptStart; }
			set { m_ptStart = value; }
		}

		/// <summary>
		/// Method to set and receive the ending point of the current edge.
		/// </summary>
		/// <value>Returns the ending point of the current polygon edge.</value>
		/// <returns>Returns the ending point of the current polygon edge.</returns>
		public Point End
		{
			get { return m_ptEnd; }
			set { m_ptEnd = value; }
		}

		private Point m_ptStart;
		private Point m_ptEnd;
	}
}
#endregion

#region NEventInfoPostback (inherits EventInfo)
namespace Xceed.Chart.Server
{
	/// <summary>
	/// Event info that represents a postback event.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal class NEventInfoPostback : EventInfo
	{
		/// <summary>
		/// Constructs an event info.
		/// </summary>
		/// <param name="nColorIndex">The color index for the map area.</param>
		/// <param name="sEventHandler">The name of the mouse event handler for the map area.</param>
		/// <param name="pObjectEventSink">An object that processes events.</param>
		/// <param name="nID">The object ID from the source event info.</param>
		public NEventInfoPostback(int nColorIndex,
			string sEventHandler, Xceed.Chart.GraphicsCore.IObjectEventSink pObjectEventSink, int nID)
			: base(nColorIndex, sEventHandler, pObjectEventSink, nID)
		{
			XmlDocument document = new XmlDocument();
			// The server event description must be well-formed XML. Its first child node's name
			// becomes the event name, which is used to look up whether the chart subscribes to
			// that event.
			document.LoadXml(pObjectEventSink.GetServerEventDescription(nID));
			m_sEventName = document.FirstChild.Name;
		}

		/// <summary>
		/// The name of the server event, taken from the server event description.
		/// </summary>
		public string EventName
		{
			get { return m_sEventName; }
		}

		/// <summary>
		/// Returns whether the event info is empty.
		/// A postback server event is empty if it has no custom map area attributes, no URL
		/// and no subscriber for its event.
		/// </summary>
		/// <returns>True if the event info is empty, false otherwise.</returns>
		public override bool IsEmpty()
		{
			if( CustomMapAreaAttributes.Length != 0 )
				return false;

			// Custom attributes alone make the info non-empty, even without a URL or a subscriber.
			return IsEmptyDiscardURL() && !m_bEventSubscribed;
		}

		/// <summary>
		/// Caches whether the event is subscribed on the chart.
		/// </summary>
		/// <param name="chart">The chart server control instance.</param>
		public override void CacheValues(ChartServerControl chart)
		{
			m_bEventSubscribed = chart.IsEventSubscribed(m_sEventName);

			base.CacheValues(chart);
		}

		/// <summary>
		/// Whether the map area gets a mouse click postback event.
		/// </summary>
		/// <param name="chart">The chart to check.</param>
		/// <returns>True if the map area posts back on a mouse click.</returns>
		protected override bool GetHasOnMouseClickEvent(ChartServerControl chart)
		{
			string sAttributes = CustomMapAreaAttributes;
			// Without custom attributes only the subscription matters.
			if( sAttributes.Length == 0 )
				return m_bEventSubscribed;
		
            // With custom attributes present, a click posts back only if the attributes contain
            // the default click marker and the event is subscribed.
            return ( sAttributes.IndexOf(HTMLImageMap.c_sDefaultMouseClick) != -1 && m_bEventSubscribed );
		}

		protected bool m_bEventSubscribed;
		protected string m_sEventName;
	}
}
#endregion

#region NPolygon (inherits ArrayList)
namespace Xceed.Chart.Server
{
	/// <summary>
	/// Class that represents a polygon for image mapping.  Each polygon is an array of edges.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal partial class NPolygon : ArrayList
	{
		/// <summary>
		/// Constructor for a Polygon.
		/// </summary>
		/// <param name="rcRect">The bounding rectangle.</param>
		internal NPolygon(Rectangle rcRect)
		{
			this.Clear();
			// The four edges run clockwise in screen coordinates: top, right, bottom, left. Each
			// edge ends where the next one starts, and the merge code relies on this.
			this.Add( new NEdge( new Point(rcRect.Left, rcRect.Top), new Point(rcRect.Right, rcRect.Top) ) );
			this.Add( new NEdge( new Point(rcRect.Right, rcRect.Top), new Point(rcRect.Right, rcRect.Bottom) ) );
			this.Add( new NEdge( new Point(rcRect.Right, rcRect.Bottom), new Point(rcRect.Left, rcRect.Bottom) ) );
			this.Add( new NEdge( new Point(rcRect.Left, rcRect.Bottom), new Point(rcRect.Left, rcRect.Top) ) );

			m_rcBound = rcRect;
		}

		/// <summary>
		/// Inserts an edge to the polygon.
		/// </summary>
		/// <param name="nEdgeIndex">The Index where the edge is to be inserted.</param>
		/// <param name="startPoint">The starting point of the edge.</param>
		/// <param name="endPoint">The ending point of the edge.</param>
		/// <value>Void.</value>
		/// <returns>Void.</returns>
		internal void InsertEdge(int nEdgeIndex, Point startPoint, Point endPoint)
		{
			NEdge newEdge = new NEdge(startPoint, endPoint);
			this.Insert(nEdgeIndex, newEdge);
		}

		/// <summary>
		/// This method allows negative or values greater than the count of instances in the arraylist.
		/// Values requested for negative or greater than count instances in the arraylist
		/// result in a modulo count.
		/// </summary>
		/// <param name="nEdgeIndex">The index of the edge to get.</param>
		/// <returns>The polygon edge.</returns>
		internal NEdge GetVirtualEdge(int nEdgeIndex)
		{
			if (nEdgeIndex >= 0)
			{
				// Indices wrap around the edge count. With 4 edges, index 5 gives edge 1 and index
				// -1 gives edge 3. The negative branch only handles values down to -Count; below
				// that the modulo stays negative.
				return (NEdge)this[nEdgeIndex % this.Count];
			}
			else
			{
				return (NEdge)this[(nEdgeIndex + this.Count) % this.Count];
			}
		}

		/// <summary>
		/// Moves the initial edges of the polygon to the end of the arraylist that represents
		/// the polygon, rotating the edge list.
		/// </summary>
		/// <param name="nIndex">Forces shifting to occur only from position zero to nIndex.</param>
		internal void SetLeadingEdge(int nIndex)
		{
			for (int nCount=0; nCount < nIndex; nCount++)
			{
				// Rotates left one place per step: Add copies the head to the tail before RemoveAt
				// drops it. For edges A,B,C,D and nIndex 2 the list becomes C,D,A,B. The edge that
				// was at nIndex ends up at position 0.
				this.Add(this[0]);
				this.RemoveAt(0);
			}
		}

		/// <summary>
		/// Inserts the edges of another polygon into this polygon, ordered to run from the start point.
		/// </summary>
		/// <param name="nStartEdge">Starting edge where the new polygon is going to be inserted.</param>
		/// <param name="newPolygon">Polygon to be inserted.</param>
		/// <param name="ptStartPoint">The start Point of the new polygon.</param>
		/// <param name="ptEndPoint">The end Point of the new polygon.</param>
		internal void InsertPolygon(int nStartEdge, NPolygon newPolygon, Point ptStartPoint, Point ptEndPoint)
		{
			NEdge newEdge;
			Direction direct;
			Point curPoint;
			int nInitIndex = 0;

			// The inserted chain must run from ptStartPoint to ptEndPoint. If the first edge
			// starts at ptStartPoint and the last edge ends at ptEndPoint, the list is walked
			// forward; otherwise it is walked backward from its last element.
			if (((NEdge)newPolygon[0]).Start == ptStartPoint)
			{
				if (((NEdge)newPolygon[newPolygon.Count - 1]).End == ptEndPoint)
				{
					direct = Direction.LeftToRight;
					nInitIndex = 0;
				}
				else
				{
					direct = Direction.RightToLeft;
					nInitIndex = newPolygon.Count - 1;
				}
			}
			else
			{
				direct = Direction.RightToLeft;
				nInitIndex = newPolygon.Count - 1;
			}

			curPoint = ptStartPoint;

			for (int n = 0; n < newPolygon.Count; n++)
			{
				// Backward walks index nInitIndex - n, running from Count - 1 down to 0. Negative
				// indices cannot occur.
				newEdge = (NEdge)newPolygon[ nInitIndex + (direct == Direction.LeftToRight ? n : -n) ];

				// Make sure each edge starts where the previous one ended
				if (newEdge.Start != curPoint) newEdge.Reverse();

				// The post-increment keeps the inserted edges contiguous and in walk order,
				// starting at nStartEdge.
				this.Insert(nStartEdge++, newEdge);
				curPoint = newEdge.End;
			}
		}

		/// <summary>
		/// Method to compare two different polygons for merging.
		/// </summary>
		/// <param name="newPolygon">Polygon to be compared to this one.</param>
		/// <returns>Returns true is the polygons overlap, false otherwise.</returns>
		internal bool CheckBoundRect(NPolygon newPolygon)
		{
			// The comparisons are inclusive, so rectangles that merely touch, with Right equal to
			// Left, still count as overlapping. This lets polygons that share an edge go on to the
			// edge test.
			if (m_rcBound.Right < newPolygon.m_rcBound.Left) return false;
			if (m_rcBound.Left > newPolygon.m_rcBound.Right) return false;
			if (m_rcBound.Top > newPolygon.m_rcBound.Bottom) return false;
			if (m_rcBound.Bottom < newPolygon.m_rcBound.Top) return false;

			return true;
		}

		/// <summary>
		/// Method to merge another polygon into this one when they share an overlapping edge.
		/// </summary>
		/// <param name="newPolygon">Polygon to be merged.</param>
		/// <returns>True if the polygons were merged, false otherwise.</returns>
		internal bool MergeWithPolygon(NPolygon newPolygon)
		{
			NPolygon new3rdPolygon;
			NEdge currentEdge, newEdge;
			IntersectCase nResult;
			bool bIsHorizontal;

			if (CheckBoundRect(newPolygon) == false) return false;

			for (int nCount = 0; nCount < this.Count; nCount++)
			{
				currentEdge = (NEdge) this[nCount];
				bIsHorizontal = currentEdge.IsEdgeHorizontal();

				for (int nCount2 = 0; nCount2 < newPolygon.Count; nCount2++)
				{
					newEdge = (NEdge)newPolygon[nCount2];
					// Only edges of the same orientation can be collinear. A horizontal edge is
					// never compared against a vertical one.
					if (bIsHorizontal != newEdge.IsEdgeHorizontal() ) continue;

					if (bIsHorizontal == true)
					{
						// The edges must lie on the same line
						if (currentEdge.Start.Y != newEdge.Start.Y) continue;
						nResult = this.GetIntersectCase(currentEdge.Start.X,
							currentEdge.End.X, newEdge.Start.X, newEdge.End.X);
					}
					else
					{
						// The edges must lie on the same line
						if (currentEdge.Start.X != newEdge.Start.X) continue;
						nResult = this.GetIntersectCase(currentEdge.Start.Y,
							currentEdge.End.Y, newEdge.Start.Y, newEdge.End.Y);
					}

					if (nResult != IntersectCase.None)
					{
						new3rdPolygon = new NPolygon();

						// Rotating the matched edge of newPolygon to the front and then dropping
						// it leaves the rest of its outline as an open chain. The removed edge is
						// the one shared with this polygon, so it must not survive into the
						// result.
						newPolygon.SetLeadingEdge(nCount2);
						newPolygon.RemoveAt(0);

						// Normalizing both edges makes Start the lower coordinate on their common
						// line. The connecting edges below then run from the low end of
						// currentEdge to the low end of newEdge, and from the high end of newEdge
						// to the high end of currentEdge.
						newEdge.Normalize();
						currentEdge.Normalize();

						// new3rdPolygon becomes the detour: a short edge onto newPolygon's
						// outline, newPolygon's remaining edges, then a short edge back. It
						// replaces currentEdge in this polygon.
						new3rdPolygon.InsertEdge(0, currentEdge.Start, newEdge.Start);

						new3rdPolygon.InsertPolygon(1, newPolygon,
							newEdge.Start, newEdge.End);

						// newPolygon.Count has already dropped by one through RemoveAt(0). Index
						// Count + 1 is therefore just after the first connector and the inserted
						// chain.
						new3rdPolygon.InsertEdge(newPolygon.Count + 1, newEdge.End, currentEdge.End);

						// currentEdge was normalized as a copy of the struct. The unnormalized
						// edge is read back from the list so InsertPolygon gets its original
						// direction and keeps the outline's winding order.
						currentEdge = (NEdge)this[nCount];

						// The shared edge of this polygon is removed before the detour goes in at
						// the same index. Without this the outline would keep both the old edge
						// and its replacement.
						this.RemoveAt(nCount);

						this.InsertPolygon(nCount, new3rdPolygon,
							currentEdge.Start, currentEdge.End);

						// The splice leaves zero-length connectors and collinear neighbours where
						// the two rectangles touched. These are collapsed here.
						this.RemoveOverlappingEdges();

						// The bound must grow to cover the absorbed polygon, or later
						// CheckBoundRect tests would reject neighbours that only touch the merged
						// part.
						InflateBoundRect(newPolygon.m_rcBound);

						this.CheckEdgeIntegrity();

						return true;
					}
				}
			}

			// there was nothing to do
			return false;
		}

		/// <summary>
		/// Method to find whether two collinear edges overlap.
		/// </summary>
		/// <param name="nFirstEdgeStart">First edge start point.</param>
		/// <param name="nFirstEdgeEnd">First edge end point.</param>
		/// <param name="nSecondEdgeStart">second edge start point.</param>
		/// <param name="nSecondEdgeEnd">Second edge end point.</param>
		/// <returns>The Type of intersection where the IntersectCase is an enumeration with None or Merge values.
		///  IntersectCase.None if no intersection and IntersectCase.Merge if there is an intersection.</returns>
		internal IntersectCase GetIntersectCase(int nFirstEdgeStart, int nFirstEdgeEnd, int nSecondEdgeStart, int nSecondEdgeEnd)
		{
			int nTmp;

			// order the bounds of each edge:
			if (nFirstEdgeEnd < nFirstEdgeStart)
			{
				nTmp = nFirstEdgeEnd;
				nFirstEdgeEnd = nFirstEdgeStart;
				nFirstEdgeStart = nTmp;
			}

			if (nSecondEdgeEnd < nSecondEdgeStart)
			{
				nTmp = nSecondEdgeEnd;
				nSecondEdgeEnd = nSecondEdgeStart;
				nSecondEdgeStart = nTmp;
			}

			// check the degenerate cases:
			if (nFirstEdgeStart >= nSecondEdgeEnd) return IntersectCase.None;
			if (nFirstEdgeEnd <= nSecondEdgeStart) return IntersectCase.None;

			return IntersectCase.Merge;
		}

		/// <summary>
		///  Method to remove excess polygons edges after polygon union.
		/// </summary>
		/// <returns>Void.</returns>
		internal void RemoveOverlappingEdges()
		{
			// The loop stops at Count - 1, so the wrap-around pair formed by the last and first
			// edges is never fused.
			for (int n = 0; n < this.Count - 1; n++)
			{
				// A zero-length edge is dropped. n-- makes the loop re-check the edge that shifted
				// into position n.
				if ( ((NEdge)this[n]).Start == ((NEdge)this[n]).End)
				{
					this.RemoveAt(n--);
					continue;
				}

				// An edge keeps its own place only when it turns relative to the next edge. Two
				// edges with the same orientation are fused into one, from the first edge's Start
				// to the second edge's End. For example, (0,0)-(5,0) followed by (5,0)-(9,0)
				// becomes (0,0)-(9,0).
				if ( ((NEdge)this[n]).IsEdgeHorizontal() != ((NEdge)this[n + 1]).IsEdgeHorizontal())
				{
					if ( ((NEdge)this[n]).IsEdgeVertical() != ((NEdge)this[n + 1]).IsEdgeVertical())
					{
						continue;
					}
				}

				this[n + 1] = new NEdge( ((NEdge)this[n]).Start, ((NEdge)this[n + 1]).End);
				this.RemoveAt(n--);
			}

			this.CheckEdgeIntegrity();
		}

		/// <summary>
		/// Method to build the SVG tag representing the polygons.
		/// </summary>
		/// <returns>The SVG string representing the Polygon.</returns>
		internal string GetSVGDescription()
		{
			StringBuilder sbDescription = new StringBuilder((this.Count + 2) * 32);

			if (this.Count == 0)
				return sbDescription.ToString();

			sbDescription.Append("<path d=\"");

			// The first point uses the plain numeric format, so a zero coordinate is still
			// written as a number.
			sbDescription.AppendFormat("M{0} {1}", ((NEdge)this[0]).Start.X, ((NEdge)this[0]).Start.Y);

			for (int n = 1; n < this.Count; n++)
			{
				sbDescription.AppendFormat("L{0}, {1}", ((NEdge)this[n]).Start.X, ((NEdge)this[n]).Start.Y);

				if (n == this.Count - 1)
					sbDescription.Append("\"");
				else
					sbDescription.Append(", ");
			}

			return sbDescription.ToString();
		}

		/// <summary>
		/// Method to build the HTML tag representing the polygons.
		/// </summary>
		/// <returns>The HTML string representing the Polygon.</returns>
		internal string GetHTMLDescription()
		{
			StringBuilder sbDescription = new StringBuilder((this.Count + 2) * 20);

			sbDescription.Append("<AREA SHAPE=\"poly\" COORDS=\"");

			for (int nCount = 0; nCount < this.Count; nCount ++)
			{
				sbDescription.Append(Convert.ToString(((NEdge)this[nCount]).Start.X, 10));
				sbDescription.Append(" ");
				sbDescription.Append(Convert.ToString(((NEdge)this[nCount]).Start.Y, 10));

				if (nCount == this.Count - 1)
					sbDescription.AppendFormat("\"");
				else
					sbDescription.AppendFormat(", ");
			}

			return sbDescription.ToString();
		}

		/// <summary>
		/// Method to check the polygon edge array integrity.
		/// </summary>
		/// <returns>Void.</returns>
		internal void CheckEdgeIntegrity()
		{
			Point ptTempPoint;
			Point ptNextTempPoint;

			for (int n = 0; n < this.Count -1; n++)
			{
				ptTempPoint = ((NEdge)this[n]).End;
				ptNextTempPoint = ((NEdge)this[n + 1]).Start;
			}
		}

		protected Rectangle m_rcBound;
	}
}
#endregion

#region NPolygonManager (inherits ArrayList)
namespace Xceed.Chart.Server
{
	/// <summary>
	/// Class that represents a array of NPolygon implementing ArrayList.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal class NPolygonManager : ArrayList
	{
		/// <summary>
		/// Constructor for the polygon manager.
		/// </summary>
		public NPolygonManager()
		{
		}

		/// <summary>
		/// Method to compare polygon edges and merge them.
		/// </summary>
		/// <param name="nIndex">The index of the polygon to merge.</param>
		/// <returns>Void.</returns>
		public void MergeOverlappingPolygons(int nIndex)
		{
			NPolygon currentPoly, newPoly;
			bool bMerge = true;

			while (bMerge)
			{
				bMerge = false;

				for (int nCount = 0; nCount < this.Count; nCount++)
				{
					// nIndex is the polygon that is growing. Each successful merge removes the
					// absorbed polygon and restarts the scan, because the grown outline may now
					// reach polygons it skipped before.
					if (nIndex == nCount) continue;
					currentPoly = (NPolygon)this[nIndex];
					newPoly = (NPolygon)this[nCount];

					if (currentPoly.MergeWithPolygon(newPoly))
					{
						bMerge = true;
						this.RemoveAt(nCount);
						nCount--;
						// Removing an entry below nIndex shifts the growing polygon down one slot,
						// so nIndex follows it.
						if (nIndex > nCount) nIndex--;
					}
				}
			}
		}

		/// <summary>
		/// Method to add a new rectangle polygon to the NPolygonManager
		/// </summary>
		/// <param name="rcNewRect">Bounding rectangle of the polygon.</param>
		/// <returns>Void.</returns>
		public void AddRectangle(Rectangle rcNewRect)
		{
			NPolygon newPolygon;
			NPolygon currentPolygon;

			newPolygon = new NPolygon(rcNewRect);

			for (int n = 0; n < this.Count; n++)
			{
				currentPolygon = (NPolygon)this[n];

				// A new rectangle is absorbed into the first polygon it overlaps. That polygon
				// then gathers any others it now touches, so the list never holds two overlapping
				// polygons. Only a rectangle that overlaps nothing is added as its own polygon.
				if (currentPolygon.MergeWithPolygon(newPolygon))
				{
					this.MergeOverlappingPolygons(n);
					return;
				}
			}

			this.Add(newPolygon);
		}
	}
}
#endregion

#region PNGDescription
namespace Xceed.Chart.Server
{
	/// <summary>
	///		Describes PNG image output.
	/// </summary>
	[Serializable]
	public sealed class PNGDescription : ImageDescription
	{
		/// <summary>
		/// The constructor of the PNGDescription class.
		/// </summary>
		public PNGDescription() : base()
		{
		}

		/// <summary>
		/// Get the mime type of the Image.
		/// </summary>
		/// <returns>The mime type of the Image (image/PNG).</returns>
		public override String GetMimeType()
		{
			return("image/png");
		}

		/// <summary>
		/// Get the extension of the Image.
		/// </summary>
		/// <value>The extension of the Image (.PNG).</value>
		/// <returns>The extension of the Image (.PNG).</returns>
		public override String GetExtension()
		{
			return (".png");
		}

		/// <summary>
		/// Get the image type of the Image.
		/// </summary>
		/// <value>The Image type of the Image.</value>
		/// <returns>The Image type of the Image.</returns>
		public override ImageType GetImageType()
		{
			return ImageType.PNG;
		}


		/// <summary>
		/// Serialize the object (Load and Save). If bSave is True, saves the properties of the object in the configuration section.
		/// If bSave is False, loads the properties of the object from the configuration section.
		/// </summary>
		/// <param name="document">The Document object required to create attributes and child nodes.</param>
		/// <param name="section">The configuration section to serialize the node from or to.</param>
		/// <param name="bSave">True to store the value, false to retrieve the value.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void Serialize(XmlDocument document, XmlNode section, bool bSave)
		{
			XmlAttributeCollection attributes = section.Attributes;

			if(bSave)
			{
				SetStringAttribute("imageType", "PNG", attributes, document);
			}

			base.Serialize(document, section, bSave);
		}
	}

}
#endregion

#region ServerConfigurationHandler (implements IConfigurationSectionHandler)
namespace Xceed.Chart.Server
{
	/// <summary>
	/// A handler to convert the configuration settings from a configuration section document to a
	/// object that represents the configuration section.  The server configuration handler specifically sets up information
	/// for the server side assembly of the charting component.
	/// </summary>
	[EditorBrowsable( EditorBrowsableState.Never )]
	public sealed class ServerConfigurationHandler : IConfigurationSectionHandler
	{
		/// <summary>
		/// The ServerConfigurationHandler constructor.
		/// </summary>
		public ServerConfigurationHandler()
		{
		}

        #region IConfigurationSectionHandler Members

        /// <summary>Creates the server configuration object from the configuration section.</summary>
        /// <param name="parent"> Parent object.</param>
        /// <param name="configContext">Configuration context object.</param>
        /// <param name="section">Section XML node.</param>
        /// <returns>The created server configuration object.</returns>
        /// <exclude/>
        public object Create(object parent, object configContext, XmlNode section)
		{
			ServerConfiguration newConfig = new ServerConfiguration();
			// A null document is passed because loading only reads attributes from the section and
			// creates no nodes.
			newConfig.Serialize(null, section, false);

            return newConfig;
		}

        #endregion
    }
}
#endregion

#region TIFFDescription
namespace Xceed.Chart.Server
{
    /// <summary>
    ///		Describes TIFF image output.
    /// </summary>
    [Serializable]
    public sealed class TIFFDescription : ImageDescription
    {
        /// <summary>
        /// The constructor of the TIFFDescription class.
        /// </summary>
        public TIFFDescription() : base()
        {
        }

        /// <summary>
        /// Get the mime type of the Image.
        /// </summary>
        /// <returns>The mime type of the Image (image/tiff).</returns>
        public override String GetMimeType()
        {
            return("image/tiff");
        }

        /// <summary>
        /// Get the extension of the Image.
        /// </summary>
        /// <value>The extension of the Image (.Tiff).</value>
        /// <returns>The extension of the Image (.Tiff).</returns>
        public override String GetExtension()
        {
            return (".tif");
        }

        /// <summary>
        /// Get the image type of the Image.
        /// </summary>
        /// <returns>The Image type of the Image.</returns>
        public override ImageType GetImageType()
        {
            return ImageType.TIFF;
        }

        /// <summary>
        /// Serialize the object (Load and Save). If bSave is True, saves the properties of the object in the configuration section.
        /// If bSave is False, loads the properties of the object from the configuration section.
        /// </summary>
        /// <param name="document">The Document object required to create attributes and child nodes.</param>
        /// <param name="section">The configuration section to serialize the node from or to.</param>
        /// <param name="bSave">True to store the value, false to retrieve the value.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void Serialize(XmlDocument document, XmlNode section, bool bSave)
        {
            XmlAttributeCollection attributes = section.Attributes;

            if(bSave)
            {
                SetStringAttribute("imageType", "TIFF", attributes, document);
            }

            base.Serialize(document, section, bSave);
        }
    }
}
#endregion

#region DefaultImageMapAction (enum)
namespace Xceed.Chart.Server
{
	internal enum DefaultImageMapAction
	{
		RedirectToURL,
		Postback
	}

}
#endregion

#region Direction(Non-Public enumeration)
namespace Xceed.Chart.Server
{
	enum Direction
	{
		LeftToRight = 0,
		RightToLeft = 1,
	};
}
#endregion

#region ImageType (Public enumeration)
namespace Xceed.Chart.Server
{
    /// <summary>Specifies the supported image types.</summary>
    public enum ImageType
    {
        /// <summary>BMP image (not recommended for the Internet).</summary>
        BMP,

        /// <summary>JPEG image.</summary>
        JPEG,

        /// <summary>PNG image.</summary>
        PNG,

        /// <summary>GIF image.</summary>
        GIF,

        /// <summary>TIFF image (not recommended for the Internet).</summary>
        TIFF
    };

}
#endregion

#region IntersectCase (Non-Public enumeration)
namespace Xceed.Chart.Server
{
	/// <summary>
	/// Types of polygon edge intersection.</summary>
	enum IntersectCase : int
	{
		/// <summary>The edges do not overlap.</summary>
		None = 0,
		/// <summary>The edges overlap and can be merged.</summary>
		Merge = 1,
	};
}
#endregion

#region MouseAction (Non-Public enumeration)
namespace Xceed.Chart.Server
{
	enum MouseAction
	{
		LButtonClick,
		LButtonDoubleClick,
		RButtonClick,
		RButtonDoubleClick,
		MouseMove
	}
}
#endregion

#region NResponseType (Public enumeration)
namespace Xceed.Chart.Server
{
	/// <summary>
	/// The Types of Response Possible.
	/// </summary>
    public enum NResponseType
    {
        /// <summary>
        /// No events or client-side image maps are available in the type of response.</summary>
        Image,

        /// <summary>
        /// Events and a client-side image map are available in the type of response.</summary>
        HTMLImageMap,

        /// <summary>
        /// Events and a client-side image map and postback are available in the type of response.</summary>
        HTMLImageMapPostback
    };

}
#endregion
