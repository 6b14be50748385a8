/*
 * Holds the image and component objects of a Sankey diagram and reports their edits through
 * SankeyObjectChange events. SImageBase stores an image's name, level, position, size and raw
 * bytes, and raises ImageChanged from each setter. SImage decodes the bytes as a bitmap. SDxfImage
 * converts a drawing file with an external converter, loads it into a view control on one shared
 * form, and renders it at the current size. SComponent's setters raise ComponentChanged.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.IO;
using Microsoft.CSharp;
using System.CodeDom;
using System.CodeDom.Compiler;
using AxTorreDex;
using TorreDex;


namespace Sankey
{
	#region SImages class

	public abstract class SImageBase
	{
		#region protected data

		protected Image image;
		protected Vector2D position;
		protected Vector2D size;
		protected String name;
		protected String level;
		/// <summary>
		/// The base Data setter only stores these bytes; SImage and SDxfImage rebuild image from
		/// them in their overrides.
		/// </summary>
		protected Byte[] data;

		#endregion

		#region event stuff

		public event SankeyObjectChange ImageChanged;
		protected virtual void Notify()
		{
			if (ImageChanged != null)
				ImageChanged(this, new SankeyChangeEventArgs(ChangeSourceType.Image));
		}

		#endregion

		#region public data

		public virtual Image Image
		{
			get { return image; }
		}

		public virtual string Level
		{
			get { return level; }
			set
			{
				level = value;
				Notify();
			}
		}
		public virtual Vector2D Position
		{
			get { return position;	}
			set
			{
				position = value;
				Notify();
			}
		}

		public virtual Vector2D Size
		{
			get { return size;	}
			set
			{
                size = value;

                // Minimum size of 1x1
                if (size.X < 1)
                    size.X = 1f;
                if (size.Y < 1)
                    size.Y = 1f;
                
				Notify();
			}
		}
		public virtual String Name
		{
			get { return name; }
			set
			{
				name = value;
				Notify();
			}
		}
		public virtual void LoadFromFile(string fileName)
		{
			FileStream fs = new FileStream(fileName,FileMode.Open,FileAccess.Read);
			int len = (int)fs.Length;
			BinaryReader br = new BinaryReader(fs);
			try
			{
				// Goes through the virtual Data setter, so a derived class decodes the bytes
				// before Notify fires; closing the reader in finally also closes the stream.
				Data = br.ReadBytes(len);
			}
			finally
			{
				br.Close();
			}
		}
        
		public virtual Byte[] Data
		{
			get { return data; }
			set
			{
				data = value;
				Notify();
			}
		}

		#endregion
	}

	public class SImage : SImageBase
	{
		/// <summary>
		/// Decodes the bytes as a bitmap file; data that is not an image throws before Notify is
		/// raised. The stream stays open, since the bitmap reads from it for as long as it lives.
		/// </summary>
		public override byte[] Data
		{
			set
			{
				data = value;
				MemoryStream ms = new MemoryStream(data,false);
				image = new Bitmap(ms);
				Notify();
			}
		}
	}

	public class SDxfImage : SImageBase
	{
        /// <summary>
        /// Created once in the static constructor and used as the window parent of every instance's
        /// view control.
        /// </summary>
        private static System.Windows.Forms.Form hostForm;
        static SDxfImage()
        {
            hostForm = new Form();
            hostForm.CreateControl();
            hostForm.Top = 1900;
            hostForm.Update();
            hostForm.ShowInTaskbar = false;
            hostForm.StartPosition = FormStartPosition.Manual;
        }

        private AxVDView axVDView = new AxVDView();

		public SDxfImage()
		{
            hostForm.Visible = true;
            axVDView.Parent = hostForm;
            axVDView.DoEvents();
            hostForm.Visible = false;
		}

		public override void LoadFromFile(string fileName)
		{
			// convert the dxf to a vdf - runs VdViewConverter
			string vdfPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop)+@"\..\Temp\out.vdf";
			string converterArgs = "\"? "+fileName+" ? "+vdfPath+" ? 500 ? 0 ? 0 ? 4194304 ? 0 ? 0 ? 1\"";
			ProcessStartInfo pi = new ProcessStartInfo(System.Windows.Forms.Application.StartupPath+@"\vdconv.exe",converterArgs);
			pi.WindowStyle = ProcessWindowStyle.Minimized;
			Process p = System.Diagnostics.Process.Start(pi);
			// Waiting for exit means the converted file is complete before the view control opens
			// it.
			p.WaitForExit();

			// load the vdf and grab the data in a byte array
			axVDView.PropFileName = vdfPath;
			object vdfData;
			axVDView.ActiveDocument.SaveToMemory(out vdfData);
			// The document is already held as bytes, so the file name is cleared before Data
			// rebuilds the document from memory.
			axVDView.PropFileName = "";

			Data = (byte[])vdfData;

			// delete the temp file that we used
			new FileInfo(vdfPath).Delete();
		}
		public override byte[] Data
		{
			set
			{
				data = value;

				// Rebuilds the document and renders it at the current size before Notify, so
				// listeners see the new image.
				axVDView.ActiveDocument.CreateFromMemory(data,data.Length);
				axVDView.ActiveDocument.View3DMode = VdConstDrawMode.VdViewModeFlatShaded;

				RenderImage();

				Notify();
			}
		}

		public override Vector2D Size
		{
			get { return base.Size; }
			set
			{
				// Compares against the stored size before clamping, so setting (0, 0) while size
				// is (1, 1) still reaches base.Size and re-renders an identical image.
				if (value.X != size.X || value.Y != size.Y)
				{
					base.Size = value;
					RenderImage();
				}
			}
		}

		private void RenderImage()
		{
			// The first four entries are used as two x,y corners, and the drawing is fitted
			// between them at z = 0.
			double[] bounds = (double[])axVDView.ActiveDocument.GetBoundExtends();

			// render into an OLE image using the bounding extents
			double[] topLeft = new double[] {bounds[0],bounds[1],0};
			double[] bottomRight = new double[] {bounds[2],bounds[3],0};
			// Size is cast to int, so 12.7 by 30.2 renders 12 by 30 pixels.
			stdole.IPictureDisp oleBmp = (stdole.IPictureDisp)axVDView.ActiveDocument.RenderToBitmap((int)size.X,(int)size.Y,topLeft,bottomRight);

			// convert the OLE image to a BMP
			if(image != null) image.Dispose();
			image = Image.FromHbitmap(new IntPtr(oleBmp.Handle), new IntPtr(oleBmp.hPal));
		}

	}

	#endregion

	#region SComponent class

	public class SComponent
	{
		public event SankeyObjectChange FactorChanged;

		public float Factor
		{
			get{ return factor; }
			set
			{
				// Both events get the same args object; ComponentChanged follows every edit,
				// FactorChanged only factor and enabled edits.
				factor = value;
				SankeyChangeEventArgs e = new SankeyChangeEventArgs(ChangeSourceType.Component);
				if (FactorChanged!=null)
					FactorChanged(this,e);
				if (ComponentChanged!=null)
					ComponentChanged(this,e);
			}
		}

		public string Name
		{
			get{ return name; }
			set
			{
				name = value;
				// Raised on every set, even when the name is unchanged.
				if (ComponentChanged != null)
					ComponentChanged(this,new SankeyChangeEventArgs(ChangeSourceType.Component));
			}
		}

		public string Dimension
		{
			get{ return dimension; }
			set
			{
				dimension = value;
				if (ComponentChanged != null)
					ComponentChanged(this,new SankeyChangeEventArgs(ChangeSourceType.Component));
			}
		}

		public bool Enabled
		{
			get{ return enabled;}
			set
			{
				// Only a real change raises events, and it raises FactorChanged as well as
				// ComponentChanged, as setting Factor does.
				if (value!=enabled)
				{
					enabled = value;
					SankeyChangeEventArgs e = new SankeyChangeEventArgs(ChangeSourceType.Component);
					if (FactorChanged!=null)
						FactorChanged(this,e);
					if (ComponentChanged!=null)
						ComponentChanged(this,e);
				}
			}
		}

		public event SankeyObjectChange ComponentChanged;

		private float factor = 1;
		private string name = null;
		private string dimension = null;
		private bool enabled = true;
	}

	#endregion

}
