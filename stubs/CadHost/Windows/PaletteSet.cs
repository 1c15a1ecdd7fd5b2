// Stands in for the CAD application's palette set (IntelliCAD.Windows.PaletteSet): a tool window holding the plug-in's controls.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace IntelliCAD.Windows
{
	/// <summary>
	/// A WinForms tool window that shows and hides with Visible. Its close button raises BeginClose and
	/// hides it, so it can be shown again.
	/// </summary>
	public class PaletteSet : Form
	{
		static readonly List<PaletteSet> made = new List<PaletteSet>();

		public PaletteSet(string name, string cmd, Guid toolID)
		{
			made.Add(this);
			Text = name;
			FormBorderStyle = FormBorderStyle.SizableToolWindow;
			ShowInTaskbar = false;
		}

		public PaletteSetStyles Style { get; set; }

		public event PaletteSetBeginCloseEventHandler BeginClose;

		/// <summary>Puts the control in the window, filling it.</summary>
		public void Add(string name, Control control)
		{
			control.Dock = DockStyle.Fill;
			Controls.Add(control);
		}

		/// <summary>The host ends: the palettes' windows go (a palette shown again later gets a new one).</summary>
		internal static void CloseAll()
		{
			foreach (PaletteSet palette in made)
				if (palette.IsHandleCreated)
					palette.DestroyHandle();
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			if (e.CloseReason == CloseReason.UserClosing)
			{
				BeginClose?.Invoke(this, new PaletteSetBeginCloseEventArgs());
				e.Cancel = true;
				Hide();
			}
			base.OnFormClosing(e);
		}
	}
}
