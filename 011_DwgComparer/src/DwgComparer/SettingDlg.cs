/*
 * Builds a fixed-size WinForms dialog in code with five rows, each a choice control beside a
 * number box. Every control is wired so that any change writes all current settings into the
 * static fields of CompareFunctions and asks it to recolour one kind of difference. The
 * constructor's arguments are stored twice: as the controls' start values and as the init fields.
 * OnFormClosed uses the init fields to reset the controls on Cancel. Resetting fires the same
 * handlers, so the drawing is repainted with the original settings. The caller reads the outcome
 * from the public properties after the dialog closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Teigha.Colors;
using Color = Teigha.Colors.Color;

namespace DwgComparer
{
	/// <summary>
	/// The settings of a compare: for each kind of difference, whether it is kept and the colour of its
	/// layer, and how far unchanged objects fade. Each change shows at once in the drawing
	/// (CompareFunctions.UpdateColorObjects); Cancel puts the settings it was opened with back.
	/// Zoom closes it with Retry, OK with OK.
	/// </summary>
	public class SettingDlg : Form
	{
		/// <summary>
		/// Start values kept for the Cancel path in OnFormClosed. They are readonly, so they always
		/// match what the caller passed in.
		/// </summary>
		private readonly bool initNotInActDwg, initOnlyInActDwg, initDifferenceActDwg, initNoDifference;
		private readonly Color initNotInActDwgColor, initOnlyInActDwgColor, initDifferenceSrcColor, initDifferenceActDwgColor;
		private readonly byte initNoDifferenceTransparence;

		private readonly CheckBox chkNotInActDwg = new CheckBox { Text = "Erased objects (not in the active drawing)" };
		/// <summary>
		/// Each colour box holds an ACI index limited by ColorIndexBox to 1 to 255.
		/// </summary>
		private readonly NumericUpDown numNotInActDwgColor = ColorIndexBox();
		private readonly CheckBox chkOnlyInActDwg = new CheckBox { Text = "New objects (only in the active drawing)" };
		private readonly NumericUpDown numOnlyInActDwgColor = ColorIndexBox();
		private readonly RadioButton rdoDifferenceSrc = new RadioButton { Text = "Modified objects: keep the compared drawing's" };
		private readonly NumericUpDown numDifferenceSrcColor = ColorIndexBox();
		private readonly RadioButton rdoDifferenceActDwg = new RadioButton { Text = "Modified objects: keep the active drawing's" };
		private readonly NumericUpDown numDifferenceActDwgColor = ColorIndexBox();
		private readonly CheckBox chkNoDifference = new CheckBox { Text = "Unchanged objects, faded by (%)" };
		/// <summary>
		/// A percentage from 0 to 100, read back as a byte by NoDifferenceTransparence.
		/// </summary>
		private readonly NumericUpDown numNoDifferenceTransparence = new NumericUpDown { Minimum = 0, Maximum = 100, Width = 60 };

		public SettingDlg(bool notInActDwg, Color notInActDwgColor, bool onlyInActDwg, Color onlyInActDwgColor, Color differenceObjsSrcColor, bool differenceActDwg, Color differenceObjsActDwgColor, bool noDifference, byte noDifferenceTransparence)
		{
			initNotInActDwg = notInActDwg;
			initNotInActDwgColor = notInActDwgColor;
			initOnlyInActDwg = onlyInActDwg;
			initOnlyInActDwgColor = onlyInActDwgColor;
			initDifferenceSrcColor = differenceObjsSrcColor;
			initDifferenceActDwg = differenceActDwg;
			initDifferenceActDwgColor = differenceObjsActDwgColor;
			initNoDifference = noDifference;
			initNoDifferenceTransparence = noDifferenceTransparence;

			Text = "Compare drawings";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterScreen;
			ClientSize = new Size(420, 230);

			AddRow(0, chkNotInActDwg, numNotInActDwgColor);
			AddRow(1, chkOnlyInActDwg, numOnlyInActDwgColor);
			AddRow(2, rdoDifferenceSrc, numDifferenceSrcColor);
			AddRow(3, rdoDifferenceActDwg, numDifferenceActDwgColor);
			AddRow(4, chkNoDifference, numNoDifferenceTransparence);
			// Column header above the number boxes; it uses x = 330, the same x that AddRow gives
			// every number box.
			Controls.Add(new Label { Text = "Layer colour", Location = new Point(330, 4), AutoSize = true });

			// Setting DialogResult on a button makes a click close the modal form with that
			// result, with no click handler needed.
			Button btnZoom = new Button { Text = "Zoom <", DialogResult = DialogResult.Retry, Location = new Point(10, 190) };
			Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(230, 190) };
			Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(320, 190) };
			Controls.AddRange(new Control[] { btnZoom, btnOK, btnCancel });
			AcceptButton = btnOK;
			CancelButton = btnCancel;

			// The controls are filled before the handlers below are attached, so this does not
			// call Preview. A colour index outside the boxes' 1 to 255 range makes the Value
			// assignment throw.
			chkNotInActDwg.Checked = notInActDwg;
			numNotInActDwgColor.Value = notInActDwgColor.ColorIndex;
			chkOnlyInActDwg.Checked = onlyInActDwg;
			numOnlyInActDwgColor.Value = onlyInActDwgColor.ColorIndex;
			numDifferenceSrcColor.Value = differenceObjsSrcColor.ColorIndex;
			rdoDifferenceActDwg.Checked = differenceActDwg;
			rdoDifferenceSrc.Checked = !differenceActDwg;
			numDifferenceActDwgColor.Value = differenceObjsActDwgColor.ColorIndex;
			chkNoDifference.Checked = noDifference;
			numNoDifferenceTransparence.Value = noDifferenceTransparence;

			chkNotInActDwg.CheckedChanged += (s, e) => Preview("ErasedObjects");
			numNotInActDwgColor.ValueChanged += (s, e) => Preview("ErasedObjects");
			chkOnlyInActDwg.CheckedChanged += (s, e) => Preview("NewObjects");
			numOnlyInActDwgColor.ValueChanged += (s, e) => Preview("NewObjects");
			// Unchecking a radio button also raises CheckedChanged. The Checked test means a
			// switch between the two buttons previews only once, for the newly chosen one.
			rdoDifferenceSrc.CheckedChanged += (s, e) => { if (rdoDifferenceSrc.Checked) Preview("ChangedObjectsSrc"); };
			rdoDifferenceActDwg.CheckedChanged += (s, e) => { if (rdoDifferenceActDwg.Checked) Preview("ChangedObjectsAct"); };
			// Colour changes preview even when the other radio button is the one chosen.
			numDifferenceSrcColor.ValueChanged += (s, e) => Preview("ChangedObjectsSrc");
			numDifferenceActDwgColor.ValueChanged += (s, e) => Preview("ChangedObjectsAct");
			chkNoDifference.CheckedChanged += (s, e) => Preview("NotChangedObjects");
			numNoDifferenceTransparence.ValueChanged += (s, e) => Preview("NotChangedObjects");
		}

		public bool NotInActDwg => chkNotInActDwg.Checked;
		public bool OnlyInActDwg => chkOnlyInActDwg.Checked;
		public bool DifferenceAciveDwg => rdoDifferenceActDwg.Checked;
		public bool NoDifference => chkNoDifference.Checked;
		public Color NotInActDwgColor => AciColor(numNotInActDwgColor);
		public Color OnlyInActDwgColor => AciColor(numOnlyInActDwgColor);
		public Color DifferenceObjectSourceColor => AciColor(numDifferenceSrcColor);
		public Color DifferenceObjectActiveDwgColor => AciColor(numDifferenceActDwgColor);
		/// <summary>
		/// The box stays within 0 to 100, so the value fits in a byte.
		/// </summary>
		public byte NoDifferenceTransparence => (byte)numNoDifferenceTransparence.Value;

		/// <summary>
		/// A dialog closed with Cancel (or its close box) takes back what it showed in the drawing.
		/// </summary>
		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			// Resetting the controls raises their changed handlers, so Preview repaints the
			// drawing with the start settings. A control that already holds its start value raises
			// nothing.
			if (DialogResult == DialogResult.Cancel)
			{
				chkNotInActDwg.Checked = initNotInActDwg;
				numNotInActDwgColor.Value = initNotInActDwgColor.ColorIndex;
				chkOnlyInActDwg.Checked = initOnlyInActDwg;
				numOnlyInActDwgColor.Value = initOnlyInActDwgColor.ColorIndex;
				numDifferenceSrcColor.Value = initDifferenceSrcColor.ColorIndex;
				rdoDifferenceActDwg.Checked = initDifferenceActDwg;
				rdoDifferenceSrc.Checked = !initDifferenceActDwg;
				numDifferenceActDwgColor.Value = initDifferenceActDwgColor.ColorIndex;
				chkNoDifference.Checked = initNoDifference;
				numNoDifferenceTransparence.Value = initNoDifferenceTransparence;
			}
			base.OnFormClosed(e);
		}

		/// <summary>
		/// Hands the dialog's settings to the compare and shows the kind of difference they touch.
		/// </summary>
		private void Preview(string type)
		{
			// Every setting is copied on each call, not only those for the given type, so
			// CompareFunctions holds the whole current state before it recolours.
			CompareFunctions._NotInActDwg = NotInActDwg;
			CompareFunctions._OnlyInActDwg = OnlyInActDwg;
			CompareFunctions._DifferenceActDwg = DifferenceAciveDwg;
			CompareFunctions._NoDifference = NoDifference;
			CompareFunctions._NotInActDwgColor = NotInActDwgColor;
			CompareFunctions._OnlyInActDwgColor = OnlyInActDwgColor;
			CompareFunctions._DifferenceObjsSrcColor = DifferenceObjectSourceColor;
			CompareFunctions._DifferenceObjsActDwgColor = DifferenceObjectActiveDwgColor;
			CompareFunctions._NoDifferenceTransparenceInt = NoDifferenceTransparence;
			CompareFunctions.UpdateColorObjects(type);
		}

		private void AddRow(int row, ButtonBase choice, NumericUpDown value)
		{
			// Rows are 32 pixels apart starting at y = 25. For example, row 4, the fade row, sits
			// at y = 153, above the buttons at y = 190.
			choice.Location = new Point(10, 25 + row * 32);
			choice.Width = 310;
			value.Location = new Point(330, 25 + row * 32);
			Controls.Add(choice);
			Controls.Add(value);
		}

		private static NumericUpDown ColorIndexBox()
		{
			return new NumericUpDown { Minimum = 1, Maximum = 255, Width = 60 };
		}

		private static Color AciColor(NumericUpDown value)
		{
			// Builds an index colour from the box. The cast to short is exact because the box
			// holds only 1 to 255.
			return Color.FromColorIndex(ColorMethod.ByAci, (short)value.Value);
		}
	}
}
