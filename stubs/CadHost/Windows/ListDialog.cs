// Part of the CAD application stand-in's dialogs (IntelliCAD.Windows): a plain WinForms list to choose one item from.
using System.Windows.Forms;
using Application = IntelliCAD.ApplicationServices.Application;

namespace IntelliCAD.Windows
{
	static class ListDialog
	{
		/// <summary>Shows the items with the current one selected; the index chosen with OK, or -1 when cancelled.</summary>
		internal static int Choose(string title, string[] items, int current)
		{
			using (var form = new Form { Text = title, Width = 260, Height = 320, FormBorderStyle = FormBorderStyle.FixedDialog, MinimizeBox = false, MaximizeBox = false })
			{
				var list = new ListBox { Dock = DockStyle.Fill };
				list.Items.AddRange(items);
				list.SelectedIndex = current >= 0 && current < items.Length ? current : items.Length > 0 ? 0 : -1;
				var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
				var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
				form.Controls.AddRange(new Control[] { list, ok, cancel });
				form.AcceptButton = ok;
				form.CancelButton = cancel;
				return Application.ShowModalDialog(form) == DialogResult.OK ? list.SelectedIndex : -1;
			}
		}
	}
}
