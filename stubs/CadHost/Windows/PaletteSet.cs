// Stands in for the CAD application's palette set (IntelliCAD.Windows.PaletteSet): a WinForms window with a tab
// for each palette, on the host's command thread (kept live while the host waits for input). A web page shows
// in a WebBrowser; a WPF visual is not rendered (its tab stays empty).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IntelliCAD.Windows
{
	public class PaletteSet
	{
		Form form;
		TabControl palettes;
		int opacity = 100;
		int opacityRollover = 100;

		public PaletteSet(string name, Guid toolId)
		{
			palettes = new TabControl { Dock = DockStyle.Fill };
			form = new Form { Text = name, FormBorderStyle = FormBorderStyle.SizableToolWindow, ShowInTaskbar = false };
			form.Controls.Add(palettes);
			form.FormClosing += Closing;
			Made = true;
		}

		/// <summary>Whether a palette set has been made: then the host keeps the windows live while it waits for input.</summary>
		internal static bool Made { get; private set; }

		/// <summary>Runs the code on the palettes' thread, which owns the palette set.</summary>
		public PaletteSetDispatcher Dispatcher { get; } = new PaletteSetDispatcher();

		public PaletteSet(string name, string cmd, Guid toolID) : this(name, toolID)
		{
		}

		public string Name
		{
			get => form.Text;
			set => form.Text = value;
		}

		public PaletteSetStyles Style { get; set; }

		public Size MinimumSize
		{
			get => form.MinimumSize;
			set => form.MinimumSize = form.Size = value;
		}

		public DockSides Dock { get; set; }
		public bool AutoRollUp { get; set; }

		/// <summary>In percent, 0 to 100 (at first 100); a value out of that range is brought into it.</summary>
		public int Opacity
		{
			get => opacity;
			set
			{
				opacity = Math.Max(0, Math.Min(100, value));
				form.Opacity = opacity / 100.0;
			}
		}

		/// <summary>The opacity while the cursor is over the palette set, as Opacity is kept.</summary>
		public int OpacityRollover
		{
			get => opacityRollover;
			set => opacityRollover = Math.Max(0, Math.Min(100, value));
		}

		public bool Visible
		{
			get => form.Visible;
			set => form.Visible = value;
		}

		/// <summary>Raised when the user closes the palette set; a handler can veto it.</summary>
		public event PaletteSetBeginCloseEventHandler BeginClose;

		/// <summary>Raised once the palette set is closed (hidden, to show again later).</summary>
		public event EventHandler Close;

		public void Add(string name, Control control)
		{
			AddPalette(name, control);
		}

		/// <summary>A palette that shows the web page.</summary>
		public void Add(string name, Uri htmlPage)
		{
			var browser = new WebBrowser();
			AddPalette(name, browser);
			browser.Navigate(htmlPage);
		}

		public void AddVisual(string name, System.Windows.Media.Visual visual)
		{
			AddPalette(name, new Panel());
		}

		/// <summary>Brings the palette at the index to the front.</summary>
		public void Activate(int index)
		{
			palettes.SelectedIndex = index;
		}

		void AddPalette(string name, Control control)
		{
			var page = new TabPage(name);
			control.Dock = DockStyle.Fill;
			page.Controls.Add(control);
			palettes.TabPages.Add(page);
		}

		/// <summary>The user's close asks BeginClose first; unless vetoed, the palette set hides and Close follows.</summary>
		void Closing(object sender, FormClosingEventArgs e)
		{
			if (e.CloseReason != CloseReason.UserClosing)
				return;
			e.Cancel = true;
			var args = new PaletteSetBeginCloseEventArgs();
			BeginClose?.Invoke(this, args);
			if (args.Vetoed)
				return;
			form.Hide();
			Close?.Invoke(this, EventArgs.Empty);
		}
	}
}
