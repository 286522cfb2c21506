using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;

namespace Taldanor
{
	/// <summary>
	/// We create this class by inheritance of the .Net Panel class.
	/// It has extra properties for binding to it's parrent.
	/// This class will place it self on the Parent's modal top and connection to the position and size of it's parrent.
	/// </summary>
	public class OverlayPanel : Panel
	{
		[DllImport("user32.dll")]
		static extern int SetParent (int hWndChild, int hWndNewParent); 

		[DllImport("user32.dll")]
		static extern int GetParent (int hwnd); 

		[DllImport("user32.dll")]
		static extern int GetClientRect (int hwnd, ref RECT lpRect);
		private struct RECT 
		{
			public int Left; //x position of upper-left corner 
			public int Top; //y position of upper-left corner 
			public int Right; //x position of lower-right corner 
			public int Bottom; //y position of lower-right corner 
		}

		#region Private variables
		private System.Windows.Forms.Timer timer;
		private System.ComponentModel.IContainer components;
		#endregion

		#region static Methods
		private static int MaxOfTwo(int i0, int i1)
		{
			if(i0 >= i1)
				return i0;
			else
				return i1;
		}
		#endregion

		#region Public Methods

		/// <summary>
		/// OverlayPanel constructor
		/// </summary>
		/// <param name="nativeParentHandleAsInt32">
		/// The native window handle of the parent on which this panel is overlaid.
		/// </param>
		public OverlayPanel(int nativeParentHandleAsInt32)
		{
			InitializeComponent();

			try
			{
				SetParent(base.Handle.ToInt32(),nativeParentHandleAsInt32);
			}
			catch(Exception exception)
			{
				// A failure is only traced; the timer still starts below.
				Trace.WriteLine (exception);
			}

			this.timer.Interval=100;
			this.timer.Enabled=true;		
		}
		#endregion

		#region Control.Dispose
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					// The container owns the timer, so this also stops the ticks.
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region "Component Designer generated code"
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.timer = new System.Windows.Forms.Timer(this.components);
			this.timer.Tick += new System.EventHandler(this.timer_Tick);
		}
		#endregion

		private void timer_Tick(object sender, System.EventArgs e)
		{
			// With no docking, the panel is never moved or resized.
			if(this.Dock != System.Windows.Forms.DockStyle.None)
			{
				try
				{
					// The parent is read back from the window each tick rather than stored, so the
					// panel follows whatever window it currently belongs to.
					int handleOfParent=GetParent(base.Handle.ToInt32());

					RECT rectangleOfParent=new RECT();
					// Client coordinates always start at (0,0), so Right and Bottom are the client
					// width and height, and Location (0,0) is the top-left corner.
					GetClientRect(handleOfParent,ref rectangleOfParent);

					if(this.Dock == System.Windows.Forms.DockStyle.Fill)
					{
						// Location and Size are set only when something differs, so an unchanged
						// host causes no resize on each tick.
						if(this.Left!=rectangleOfParent.Left ||
							this.Right!=rectangleOfParent.Right ||
							this.Top!=rectangleOfParent.Top ||
							this.Bottom!=rectangleOfParent.Bottom)
						{
							this.Location=new System.Drawing.Point(0,0);
							this.Size=new System.Drawing.Size(rectangleOfParent.Right-rectangleOfParent.Left,rectangleOfParent.Bottom-rectangleOfParent.Top);
						}
					}
					else if(this.Dock == System.Windows.Forms.DockStyle.Left)
					{
						// Docked left, the panel keeps its own width and only its height follows
						// the host.
						if(this.Left!=rectangleOfParent.Left ||
							this.Top!=rectangleOfParent.Top ||
							this.Height!=rectangleOfParent.Bottom-rectangleOfParent.Top)
						{
							this.Location=new System.Drawing.Point(0,0);
							this.Size=new System.Drawing.Size(this.Size.Width,rectangleOfParent.Bottom-rectangleOfParent.Top);
						}
					}
					else if(this.Dock == System.Windows.Forms.DockStyle.Top)
					{
						if(this.Left!=rectangleOfParent.Left ||
							this.Top!=rectangleOfParent.Top ||
							this.Width!=rectangleOfParent.Right-rectangleOfParent.Left)
						{
							this.Location=new System.Drawing.Point(0,0);
							this.Size=new System.Drawing.Size(rectangleOfParent.Right-rectangleOfParent.Left,this.Size.Height);
						}
					}
					else if(this.Dock == System.Windows.Forms.DockStyle.Right)
					{
						if(this.Right!=rectangleOfParent.Right ||
							this.Top!=rectangleOfParent.Top ||
							this.Bottom!=rectangleOfParent.Bottom)
						{
							// With a client 800 wide and a panel 200 wide, the panel sits at x =
							// 600.
							this.Location=new System.Drawing.Point(rectangleOfParent.Right-rectangleOfParent.Left-this.Size.Width,0);
							this.Size=new System.Drawing.Size(this.Size.Width,rectangleOfParent.Bottom-rectangleOfParent.Top);
						}
					}
					else if(this.Dock == System.Windows.Forms.DockStyle.Bottom)
					{
						if(this.Left!=rectangleOfParent.Left ||
							this.Right!=rectangleOfParent.Right ||
							this.Bottom!=rectangleOfParent.Bottom)
						{
							// With a client 600 high and a panel 50 high, the panel sits at y =
							// 550.
							this.Location=new System.Drawing.Point(0,rectangleOfParent.Bottom-rectangleOfParent.Top-this.Size.Height);
							this.Size=new System.Drawing.Size(rectangleOfParent.Right-rectangleOfParent.Left,this.Size.Height);
						}
					}
				}
				catch(Exception exception)
				{
					Trace.WriteLine (exception);
				}
			}
		}
	}
}
