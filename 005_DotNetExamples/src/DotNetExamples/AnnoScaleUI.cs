/*
 * Fills a WPF list with the drawing's annotation scales, and each item carries its AnnotationScale
 * in Tag so that SelectedScale can read it back. Add and Edit open EditScaleUI modally, and Remove
 * deletes through AnnotativeScaleCommands. Each of these rebuilds the list afterwards, which
 * clears the selection and greys Edit and Remove until the user picks again.
 */
namespace DotNetExamples
{
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;

    using Teigha.DatabaseServices;

    using Application = IntelliCAD.ApplicationServices.Core.Application;

    /// <summary>
    /// Dialog listing the drawing's annotation scales, largest first, to add a scale, rename one or remove
    /// one; the list is read again after each change.
    /// </summary>
    public partial class AnnoScaleUI : Window
    {
        public AnnoScaleUI()
        {
            InitializeComponent();

            // Runs after InitializeComponent because FillScales and Screen use lstScales and the
            // buttons it creates.
            FillScales();
        }

        /// <summary>
        /// Null when nothing is selected or the item's Tag holds no AnnotationScale. Screen, Edit
        /// and Remove all read this.
        /// </summary>
        private AnnotationScale SelectedScale => (lstScales.SelectedItem as ListBoxItem)?.Tag as AnnotationScale;

        private void FillScales()
        {
            lstScales.Items.Clear();

            // A null result from GetAnnotativeScales gives an empty list rather than an exception.
            foreach (AnnotationScale objAnnotativeScale in AnnotativeScaleCommands.GetAnnotativeScales() ?? new List<AnnotationScale>())
            {
                ListBoxItem objListBoxItem = new ListBoxItem();

                objListBoxItem.Content = objAnnotativeScale.Name;
                objListBoxItem.ToolTip = string.Format("Scale: {0}", objAnnotativeScale.Scale);
                objListBoxItem.Tag     = objAnnotativeScale;

                lstScales.Items.Add(objListBoxItem);
            }

            // The rebuilt list has no selection, so this disables Edit and Remove.
            Screen();
        }

        /// <summary>Edit and Remove need a scale selected.</summary>
        private void Screen()
        {
            btnEdit.IsEnabled   = null != SelectedScale;
            btnRemove.IsEnabled = null != SelectedScale;
        }

        private void LstScales_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Screen();
        }

        private void BtnAdd_OnClick(object sender, RoutedEventArgs e)
        {
            EditScale(null);
        }

        private void BtnEdit_OnClick(object sender, RoutedEventArgs e)
        {
            EditScale(SelectedScale);
        }

        private void BtnRemove_OnClick(object sender, RoutedEventArgs e)
        {
            // The collection is looked up by name. If there is no context manager, removal is
            // skipped but the list is still refreshed.
            ObjectContextCollection objContextCollection = Application.DocumentManager.MdiActiveDocument.Database.ObjectContextManager?.GetContextCollection(AnnotativeScaleCommands.NAME_ANNOTATIVE_SCALE);

            if (null != objContextCollection && null != SelectedScale)
            {
                AnnotativeScaleCommands.RemoveAnnotativeScale(objContextCollection, SelectedScale.Name);
            }

            FillScales();
        }

        private void BtmClose_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>Opens EditScaleUI: in create mode for null, else to rename the scale.</summary>
        private void EditScale(AnnotationScale objAnnotativeScale)
        {
            EditScaleUI objEditScaleUI = new EditScaleUI(objAnnotativeScale);

            objEditScaleUI.Owner = this;
            // ShowDialog blocks until the editor closes, so the refresh below sees its changes.
            // The refresh runs whether the editor was confirmed or cancelled.
            objEditScaleUI.ShowDialog();

            FillScales();
        }
    }
}
