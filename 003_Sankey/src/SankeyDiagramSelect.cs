/*
 * Manages the control's selection list and rectangle selection. Each change to the list requests a
 * deferred rebuild, because selected objects are drawn hatched in the cached bitmap and redrawn
 * last in the hit-test mask. SelectRectangle tests rough bounds of nodes, streams and pictures on
 * the current level, while SelectRectangleByMask renders the mask for the area and selects every
 * object whose colour appears in it.
 */
namespace Sankey
{
	using System;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.Windows.Forms;

	partial class SankeyDiagram
	{
		public void SelectObject(object obj)
		{
			if(!selectedObjects.Contains(obj)) 
			{
				this.selectedObjects.Add(obj);
				DelayedUpdateBitmap();
			}
		}

		public void UnselectObject(object obj)
		{
			if(selectedObjects.Contains(obj)) 
			{
				this.selectedObjects.Remove(obj);
				DelayedUpdateBitmap();
			}
		}

		public bool IsObjectSelected(object obj)
		{
			return selectedObjects.Contains(obj);
		}

		public object[] GetSelectedObjects()
		{
			return (object[])selectedObjects.ToArray(typeof(object));
		}

		public void ClearSelection()
		{
			if(selectedObjects.Count > 0)
			{
				this.selectedObjects.Clear();
				DelayedUpdateBitmap();
			}
		}

		public PointF NearestGridPoint(PointF pt)
		{
			// gridSize counts client pixels, so in diagram units the step is gridSize / zoom.
			// Example: grid 10 at zoom 2 gives a step of 5, and x = 12.6 rounds to 15.
			double gridSizeCorrected = gridSize / zoom;
			float x = (float)(Math.Floor(pt.X/gridSizeCorrected + 0.5)*gridSizeCorrected);
			float y = (float)(Math.Floor(pt.Y/gridSizeCorrected + 0.5)*gridSizeCorrected);
			return new PointF(x,y);
		}

		bool IntersectStream(SStream s, RectangleF r)
		{
			PointF[] pts = s.GetPathPointsArray();
			foreach(PointF pt in pts)
			{
				RectangleF rc = new RectangleF(pt.X-s.Width/2, pt.Y-s.Width/2, s.Width, s.Width);
				if(r.IntersectsWith(rc)) return true;
			}
			return false;
		}

		bool IntersectNode(SNode n, RectangleF r)
		{
			// A square of the node's smaller dimension around its centre stands in for the node's
			// outline.
			float size = Math.Min(n.Width, n.Length);
			RectangleF rn = new RectangleF(n.X-size/2, n.Y-size/2, size, size);
			return r.IntersectsWith(rn);
		}

		bool IntersectImage(SImageBase im, RectangleF r)
		{
			RectangleF ri = new RectangleF(im.Position, new SizeF(im.Size));
			return r.IntersectsWith(ri);
		}

		/// <summary>
		/// Only objects shown on this diagram's level are selected, so none on another tab can be
		/// deleted unseen.
		/// </summary>
		public void SelectRectangle(RectangleF r)
		{
			foreach(SNode node in this.data.Nodes)
			{
				if(node.Levels.Contains(level) && IntersectNode(node, r) && !IsObjectSelected(node)) SelectObject(node);
			}
			foreach(SStream stream in this.data.Streams)
			{
				if(IsValidStreamLevel(stream) && IntersectStream(stream, r) && !IsObjectSelected(stream)) SelectObject(stream);
			}
			foreach(SImageBase image in this.data.Images)
			{
				if(image.Level == level && IntersectImage(image, r) && !IsObjectSelected(image)) SelectObject(image);
			}
		}

		public void SelectRectangleByMask(RectangleF r)
		{
			if(r.Width < 1 || r.Height < 1) return;

			// The mask is drawn without zoom, one pixel per diagram unit, and shifted so that r's
			// corner is pixel 0. Each coloured pixel is decoded as in GetDiagramPartAt, and its
			// object is selected, labels included.
			Bitmap bmp = new Bitmap((int)(r.Width + 0.5), (int)(r.Height+0.5), PixelFormat.Format32bppRgb);
			Graphics g = Graphics.FromImage(bmp);
			g.TranslateTransform(-r.Left, -r.Top);
			DrawMask(g);
			g.Dispose();
			int w = bmp.Width;
			int h = bmp.Height;
			for(int i = 0; i < h; i++)
				for(int j = 0; j < w; j++)
				{
					int id = bmp.GetPixel(j, i).ToArgb();
					id &= 0x00FFFFFF;
					if(id == 0) continue;
					int mask = unchecked((int)(0x001FFFFF));
					if( (id & simageMask) == simageMask)
					{
						SImageBase im = data.Images[id & (~simageMask)];
						if(!IsObjectSelected(im)) SelectObject(im);
					}
					else if( (id & 0x00800000) == 0)
					{
						SStream stream = data.Streams[(id & mask) - 1];
						if(IsObjectSelected(stream)) continue;
						SelectObject(stream);
					}
					else
					{
						SNode node = data.Nodes[id & mask];
						if(IsObjectSelected(node)) continue;
						SelectObject(node);
					}
				}
			bmp.Dispose();
		}
        
	}
}
