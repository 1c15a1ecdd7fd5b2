/*
 * A modal WinForms form for one balloon's part data. The constructor fills the controls from a
 * PartInfo, and the caller reads the edited values back through the properties. Info packs those
 * values with the handle taken from the incoming PartInfo, which the form never shows or changes.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Teigha.DatabaseServices;

namespace Balloons_BOM
{
    /// <summary>
    /// Asks a balloon's part data. The item number is typed or picked from the numbers already used,
    /// so a balloon can name a part that another balloon names. OK or Cancel close it.
    /// </summary>
    public class PartInfoDlg : Form
    {
        private readonly Handle handle;
        private ComboBox itemNumberBox;
        private NumericUpDown quantityBox;
        private TextBox descriptionBox;
        private TextBox materialBox;
        private Button okBt;
        private Button cancelBt;

        public PartInfoDlg(PartInfo info, List<string> itemNumbers)
        {
            handle = info.Handle;
            InitializeComponent();
            // The list only offers choices; ItemNumber returns whatever text is in the box, typed
            // or picked.
            itemNumberBox.Items.AddRange(itemNumbers.ToArray());
            itemNumberBox.Text = info.ItemNumber;
            // The NumericUpDown keeps 0 to 1000000, so a quantity outside that range makes this
            // assignment throw.
            quantityBox.Value = (decimal)info.Quantity;
            descriptionBox.Text = info.Description;
            materialBox.Text = info.Material;
        }

        public string ItemNumber => itemNumberBox.Text;
        public double Quantity => (double)quantityBox.Value;
        public string Description => descriptionBox.Text;
        public string Material => materialBox.Text;

        /// <summary>The data as entered, for the balloon the dialog was opened for.</summary>
        public PartInfo Info => new PartInfo(ItemNumber, Quantity, Description, Material, handle);

        private void InitializeComponent()
        {
            itemNumberBox = new ComboBox { Name = "itemNumberBox", Location = new System.Drawing.Point(100, 12), Width = 200 };
            quantityBox = new NumericUpDown { Name = "quantityBox", Location = new System.Drawing.Point(100, 42), Width = 200, DecimalPlaces = 2, Maximum = 1000000 };
            descriptionBox = new TextBox { Name = "descriptionBox", Location = new System.Drawing.Point(100, 72), Width = 200 };
            materialBox = new TextBox { Name = "materialBox", Location = new System.Drawing.Point(100, 102), Width = 200 };
            okBt = new Button { Name = "okBt", Text = "OK", DialogResult = DialogResult.OK, Location = new System.Drawing.Point(144, 140) };
            cancelBt = new Button { Name = "cancelBt", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new System.Drawing.Point(225, 140) };
            string[] labels = { "Item number", "Quantity", "Description", "Material" };
            for (int i = 0; i < labels.Length; i++)
                Controls.Add(new Label { Text = labels[i], Location = new System.Drawing.Point(12, 15 + 30 * i), AutoSize = true });
            Controls.AddRange(new Control[] { itemNumberBox, quantityBox, descriptionBox, materialBox, okBt, cancelBt });
            AcceptButton = okBt;
            CancelButton = cancelBt;
            ClientSize = new System.Drawing.Size(315, 175);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Part information";
        }
    }
}
