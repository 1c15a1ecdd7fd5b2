/*
 * Two IntelliCAD commands each keep one palette set in a static field. The first run builds the
 * palette, fills it with tabs, and shows it. Later runs only flip its visibility on the palette's
 * dispatcher. The WPF palette holds a UserControlWPF and a Label. The Forms palette holds a
 * UserControlForm and a web page opened from a Uri. Each panel's Apply button copies its check
 * box, opacity sliders and dock choice onto the palette set, then reads the opacity values back
 * into the sliders.
 */
using IntelliCAD.ApplicationServices.Core;
using Teigha.Runtime;
using IntelliCAD.EditorInput;
using System;
using System.Drawing;
using IntelliCAD.Windows;
using System.Runtime.Versioning;

namespace Example_Net_API
{
    /// <summary>
    /// Marks the class as Windows-only, because it builds WinForms and WPF controls.
    /// </summary>
    [SupportedOSPlatform("windows")]
    // PaletteSet example
    public static class ExPaletteSet
    {
        // Static fields for palette sets

        private static PaletteSet mobjPaletteSetWPF;
        /// <summary>
        /// Forms-based palette set, kept for the session once built; null means ExPaletteSet has
        /// not created it yet.
        /// </summary>
        private static PaletteSet mobjPaletteSet;
        /// <summary>
        /// WPF panel hosted in the WPF palette; WpfApply_Click reads its controls through this
        /// field.
        /// </summary>
        private static UserControlWPF objWPF;
        /// <summary>
        /// Forms panel hosted in the Forms palette; btApply_Click reaches it through the clicked
        /// button's Parent instead.
        /// </summary>
        private static UserControlForm objForm;

        /// <summary>
        /// Registered in group DOTNET_EXAMPLES with a global (underscore) name and a local name;
        /// the first run builds the palette and later runs toggle it.
        /// </summary>
        [CommandMethod("DOTNET_EXAMPLES", "_ExPaletteSetWPF", "ExPaletteSetWPF", CommandFlags.Modal)]
        public static void ExDetailSelectionWPF()
        {
            // If PaletteSet does not exist create it
            if (mobjPaletteSetWPF == null)
            {
                // An exception anywhere while building the palette is caught and dropped, so the
                // command returns without a message.
                try
                {
                    // Create PaletteSet
                    mobjPaletteSetWPF = new PaletteSet("Palette Set Example WPF", new Guid("F69E9148-2DF8-4911-8442-8C97AF23C2EE"));

                    // Set PaletteSet properties
                    mobjPaletteSetWPF.Style = PaletteSetStyles.ShowPropertiesMenu | PaletteSetStyles.ShowAutoHideButton;
                    // Width 400, height 300.
                    mobjPaletteSetWPF.MinimumSize = new Size(400, 300);

                    // Create controls for palette set
                    mobjPaletteSetWPF.Dispatcher.Invoke(() =>
                    {
                        // Built inside Dispatcher.Invoke because a WPF object must be created on
                        // the dispatcher thread that will use it.
                        objWPF = new UserControlWPF();
                    });

                    //Adding Controls for palette set
                    mobjPaletteSetWPF.AddVisual("Example WPF", objWPF);
                    // Declared outside the lambda so the synchronous Invoke can assign it and the
                    // code after it can use the label.
                    System.Windows.Controls.Label objLabel = null;
                    mobjPaletteSetWPF.Dispatcher.Invoke(() =>
                    {
                        objLabel = new System.Windows.Controls.Label();
                        objLabel.Content = "Sample Text";
                    });
                    mobjPaletteSetWPF.AddVisual("Example WPF 2", objLabel);
                    // Stretch lets the label fill its whole tab.
                    objLabel.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
                    objLabel.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;

                    // Events interactions
                    mobjPaletteSetWPF.Close += MobjPaletteSetWPF_Close;
                    // Index 0 selects the first tab added, "Example WPF".
                    mobjPaletteSetWPF.Activate(0);
                    mobjPaletteSetWPF.Dock = DockSides.None;
                    // Opacity 70 and rollover 95 are copied into the sliders below, so the panel
                    // starts matching the palette.
                    mobjPaletteSetWPF.Opacity = 70;
                    mobjPaletteSetWPF.OpacityRollover = 95;

                    // Apply properties to the controls
                    objWPF.tbName.Text = "New Name";
                    // The panel starts from the palette's current values, so pressing Apply
                    // without edits reapplies the same settings.
                    objWPF.chbAutoRollup.IsChecked = mobjPaletteSetWPF.AutoRollUp;
                    objWPF.slOpacity.Value = mobjPaletteSetWPF.Opacity;
                    objWPF.slOpacityRollover.Value = mobjPaletteSetWPF.OpacityRollover;
                    // Index 0 falls to the default branch in WpfApply_Click, which gives
                    // DockSides.None and matches the Dock set above.
                    objWPF.cbDock.SelectedIndex = 0;

                    // Events interactions
                    objWPF.btApply.Click += WpfApply_Click;

                    //Make PaletteSet visible
                    mobjPaletteSetWPF.Visible = true;
                }
                catch (System.Exception ex)
                {
                }
            }
            // If PaletteSet exist toggle visible
            else
            {
                // Visibility is changed through the palette's dispatcher, as in the creation code.
                mobjPaletteSetWPF.Dispatcher.Invoke(() =>
                {
                    mobjPaletteSetWPF.Visible = !mobjPaletteSetWPF.Visible;
                });
            }
        }

        /// <summary>
        /// Copies the WPF panel's name, rollup, opacity and dock settings onto the palette set.
        /// </summary>
        private static void WpfApply_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (mobjPaletteSetWPF != null)
            {
                mobjPaletteSetWPF.Name = objWPF.tbName.Text;
                mobjPaletteSetWPF.AutoRollUp = objWPF.chbAutoRollup.IsChecked.Value;
                // Convert.ToInt32 rounds the slider's double to the nearest integer, with ties
                // going to even: 70.5 gives 70 and 71.5 gives 72.
                mobjPaletteSetWPF.Opacity = Convert.ToInt32(objWPF.slOpacity.Value);
                mobjPaletteSetWPF.OpacityRollover = Convert.ToInt32(objWPF.slOpacityRollover.Value);

                // Reading back lets the sliders show the value the palette set holds after the
                // assignment, in case it changed it.
                objWPF.slOpacity.Value = mobjPaletteSetWPF.Opacity;
                objWPF.slOpacityRollover.Value = mobjPaletteSetWPF.OpacityRollover;

                // Index 1 gives Left, 2 Top, 3 Right and 4 Bottom; any other index, including 0 or
                // -1 for no selection, gives None.
                switch (objWPF.cbDock.SelectedIndex)
                {
                    case 1:
                        mobjPaletteSetWPF.Dock = DockSides.Left;
                        break;
                    case 2:
                        mobjPaletteSetWPF.Dock = DockSides.Top;
                        break;
                    case 3:
                        mobjPaletteSetWPF.Dock = DockSides.Right;
                        break;
                    case 4:
                        mobjPaletteSetWPF.Dock = DockSides.Bottom;
                        break;
                    default:
                        mobjPaletteSetWPF.Dock = DockSides.None;
                        break;
                }
            }
        }

        /// <summary>
        /// Runs after the WPF palette closes and only shows an alert.
        /// </summary>
        private static void MobjPaletteSetWPF_Close(object sender, EventArgs e)
        {
            Application.ShowAlertDialog("PaletteSet WPF closed");
        }

        /// <summary>
        /// Same create-or-toggle pattern as the WPF command, using a Forms panel and a web page.
        /// </summary>
        [CommandMethod("DOTNET_EXAMPLES", "_ExPaletteSet", "ExPaletteSet", CommandFlags.Modal)]
        public static void ExDetailSelection()
        {
            // If PaletteSet does not exist create it
            if (mobjPaletteSet == null)
            {
                try
                {
                    // Create PaletteSet
                    mobjPaletteSet = new PaletteSet("Palette Set Example", new Guid("E69A2D79-BD58-4480-AC5D-274AA59A0AA0"));

                    // Set PaletteSet properties
                    mobjPaletteSet.Style = PaletteSetStyles.ShowPropertiesMenu | PaletteSetStyles.ShowAutoHideButton;
                    // Width 300, height 400.
                    mobjPaletteSet.MinimumSize = new Size(300, 400);

                    // Events interactions
                    mobjPaletteSet.BeginClose += MobjPaletteSet_BeginClose;
                    mobjPaletteSet.Close += MobjPaletteSet_Close;

                    // Create controls for a palette
                    Uri pageUri = null;
                    // The Forms control and the page Uri are created on the palette's dispatcher.
                    mobjPaletteSet.Dispatcher.Invoke(() =>
                    {
                        objForm = new UserControlForm();
                        pageUri = new Uri("https://www.intellicad.org/");
                    });

                    //Adding Controls for palette set
                    mobjPaletteSet.Add("Forms Control Example", objForm);
                    // The second tab shows the page at pageUri.
                    mobjPaletteSet.Add("Html File Example", pageUri);
                    mobjPaletteSet.Activate(0);
                    mobjPaletteSet.Dock = DockSides.Left;
                    // Set before the check box is read below, so the check box starts checked.
                    mobjPaletteSet.AutoRollUp = true;

                    // Apply properties to the controls
                    objForm.chbAutoRollup.Checked = mobjPaletteSet.AutoRollUp;
                    // The designer gives the TrackBar a range of 10 to 100; assigning a value
                    // outside that range throws ArgumentOutOfRangeException.
                    objForm.tbOpacity.Value = System.Convert.ToInt32(mobjPaletteSet.Opacity);
                    objForm.tbOpacityRollover.Value = System.Convert.ToInt32(mobjPaletteSet.OpacityRollover);
                    // Matches the Left dock set above.
                    objForm.rbtDockLeft.Checked = true;

                    // Events interactions
                    objForm.btApply.Click += btApply_Click;

                    //Make PaletteSet visible
                    mobjPaletteSet.Visible = true;
                }
                catch (System.Exception ex)
                {
                }
            }
            // If PaletteSet exist toggle visible
            else
            {
                mobjPaletteSet.Dispatcher.Invoke(() =>
                {
                    mobjPaletteSet.Visible = !mobjPaletteSet.Visible;
                });
            }
        }

        private static void btApply_Click(object sender, EventArgs e)
        {
            if (mobjPaletteSet != null)
            {
                // Apply the properties
                UserControlForm senderControl = (sender as System.Windows.Forms.Button).Parent as UserControlForm;
                // The designer adds btApply straight to UserControlForm, so the button's Parent is
                // the panel being read.
                mobjPaletteSet.AutoRollUp = senderControl.chbAutoRollup.Checked;
                mobjPaletteSet.Opacity = System.Convert.ToInt32(senderControl.tbOpacity.Value);
                mobjPaletteSet.OpacityRollover = System.Convert.ToInt32(senderControl.tbOpacityRollover.Value);

                // Updating the value back from the palette set if it was out of range
                senderControl.tbOpacity.Value = System.Convert.ToInt32(mobjPaletteSet.Opacity);
                senderControl.tbOpacityRollover.Value = System.Convert.ToInt32(mobjPaletteSet.OpacityRollover);

                // The radio buttons share gbxDock, so at most one is checked; if none is, Dock
                // stays unchanged.
                if (senderControl.rbtDockNone.Checked)
                    mobjPaletteSet.Dock = DockSides.None;
                else if (senderControl.rbtDockLeft.Checked)
                    mobjPaletteSet.Dock = DockSides.Left;
                else if (senderControl.rbtDockTop.Checked)
                    mobjPaletteSet.Dock = DockSides.Top;
                else if (senderControl.rbtDockRight.Checked)
                    mobjPaletteSet.Dock = DockSides.Right;
                else if (senderControl.rbtDockBottom.Checked)
                    mobjPaletteSet.Dock = DockSides.Bottom;
            }
            // Get the current document and editor
            var docCurrent = Application.DocumentManager.MdiActiveDocument;
            // Without an active document the settings stay applied but no message is written.
            if (docCurrent == null)
                return;
            // After the message, PostCommandPrompt shows the command prompt again.
            var edCurrent = docCurrent.Editor;

            // Write a message to the Editor
            edCurrent.WriteMessage("\nPalette settings applied.\n");

            // Show the command prompt again
            edCurrent.PostCommandPrompt();
        }

        /// <summary>
        /// Runs after the Forms palette closes and shows an alert.
        /// </summary>
        private static void MobjPaletteSet_Close(object sender, EventArgs e)
        {
            Application.ShowAlertDialog("PaletteSet closed");
        }

        /// <summary>
        /// Asks the user to confirm and vetoes the close on any answer other than Yes.
        /// </summary>
        private static void MobjPaletteSet_BeginClose(object sender, PaletteSetBeginCloseEventArgs e)
        {
            if (System.Windows.Forms.MessageBox.Show("Close tool palette?", "Confirm", 
                    System.Windows.Forms.MessageBoxButtons.YesNo) != System.Windows.Forms.DialogResult.Yes)
            {
                // The veto keeps the palette open.
                e.Veto();
            }
        }
    }
}
