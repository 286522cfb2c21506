using System;
using System.Drawing;
using System.Windows.Forms;

namespace Taldanor
{
	/// <summary>
	/// Example host: it shows a Form as the native window and overlays an OverlayPanel on it,
	/// docked as the first argument names (Fill when none is given).
	/// </summary>
	public class Example
	{
		[STAThread]
		static void Main(string[] args)
		{
			Form form=new Form();
			form.Text="OverlayPanel example";
			form.Show();

			OverlayPanel panel=new OverlayPanel(form.Handle.ToInt32());
			panel.Dock=args.Length>0 ? (DockStyle)Enum.Parse(typeof(DockStyle),args[0],true) : DockStyle.Fill;
			panel.BackColor=Color.SteelBlue;
			Application.Run(form);
		}
	}
}
