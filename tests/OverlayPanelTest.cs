/*
 * Tests OverlayPanel against a real, shown host Form. Each test builds the host with ShowHost,
 * creates the panel from the host's window handle, and calls Pump after every change so that
 * queued messages and ticks run before any bounds are checked. The dispose test attaches a
 * counting trace listener only after Dispose, so any trace output that comes afterwards gives a
 * nonzero count.
 */
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Taldanor
{
	/// <summary>
	/// OverlayPanel in a shown, borderless host Form of 400 x 300, as a caller uses it.
	/// </summary>
	public class OverlayPanelTest
	{
		/// <summary>
		/// Counts what is traced.
		/// </summary>
		private class CountingListener : TraceListener
		{
			/// <summary>
			/// Goes up on every Write and WriteLine call, so it counts calls, not whole lines.
			/// </summary>
			public int Count;

			public override void Write(string message)
			{
				this.Count++;
			}

			public override void WriteLine(string message)
			{
				this.Count++;
			}
		}

		private static Form ShowHost()
		{
			Form host=new Form();
			host.FormBorderStyle=FormBorderStyle.None;
			host.StartPosition=FormStartPosition.Manual;
			// With no border and the form at the origin, the client area is the full 400 x 300,
			// and the expected rectangles depend on that.
			host.Bounds=new Rectangle(0,0,400,300);
			host.Show();
			return host;
		}

		/// <summary>
		/// Runs the message loop for a few 100 ms ticks.
		/// </summary>
		private static void Pump()
		{
			Stopwatch watch=Stopwatch.StartNew();
			// Runs for 500 ms in all, with a 10 ms sleep between DoEvents calls.
			while(watch.ElapsedMilliseconds<500)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
		}

		[Theory]
		[InlineData(DockStyle.Fill, 0,0,400,300, 0,0,500,350)]
		[InlineData(DockStyle.Left, 0,0,200,300, 0,0,200,350)]
		[InlineData(DockStyle.Top, 0,0,400,100, 0,0,500,100)]
		[InlineData(DockStyle.Right, 200,0,200,300, 300,0,200,350)]
		[InlineData(DockStyle.Bottom, 0,200,400,100, 0,250,500,100)]
		public void DockedPanelTakesItsPlaceAndFollowsTheHost(DockStyle dock, int x, int y, int width, int height, int xAfter, int yAfter, int widthAfter, int heightAfter)
		{
			using(Form host=ShowHost())
			using(OverlayPanel panel=new OverlayPanel(host.Handle.ToInt32()))
			{
				panel.Size=new Size(200,100);
				panel.Dock=dock;
				Pump();
				Assert.Equal(new Rectangle(x,y,width,height),panel.Bounds);

				host.Size=new Size(500,350);
				Pump();
				Assert.Equal(new Rectangle(xAfter,yAfter,widthAfter,heightAfter),panel.Bounds);
			}
		}

		[Fact]
		public void UndockedPanelKeepsItsSize()
		{
			using(Form host=ShowHost())
			using(OverlayPanel panel=new OverlayPanel(host.Handle.ToInt32()))
			{
				panel.Size=new Size(120,80);
				Pump();
				Assert.Equal(new Size(120,80),panel.Size);

				host.Size=new Size(500,350);
				Pump();
				Assert.Equal(new Size(120,80),panel.Size);
			}
		}

		[Fact]
		public void DisposeStopsTheTicks()
		{
			CountingListener listener=new CountingListener();
			using(Form host=ShowHost())
			{
				OverlayPanel panel=new OverlayPanel(host.Handle.ToInt32());
				panel.Dock=DockStyle.Fill;
				Pump();
				panel.Dispose();

				// Added only after Dispose, so only traces written after disposal are counted.
				Trace.Listeners.Add(listener);
				Pump();
				Trace.Listeners.Remove(listener);
			}
			Assert.Equal(0,listener.Count);
		}
	}
}
