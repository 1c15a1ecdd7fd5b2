/*
 * Dialog that lists the drawing's annotation scales in a combo box and assigns the chosen one to a
 * viewport. Initialize reads the viewport's current scale, falling back to the database's current
 * annotation scale, and preselects the matching entry. OK hands the selection to UpdateScale,
 * which writes it to the viewport stored in Id.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

using Teigha.DatabaseServices;

using IntelliCAD.ApplicationServices;

using Application = IntelliCAD.ApplicationServices.Core.Application;

namespace DotNetExamples
{
    using Teigha.Runtime;

    public partial class ViewportScaleUI : Window
    {
        public ViewportScaleUI(ObjectId objViewportId)
        {
            InitializeComponent();

            Initialize(objViewportId);
        }

        private void Initialize(ObjectId objViewportId)
        {
            Id = objViewportId;

            if (objViewportId.IsValid)
            {
                Document _objDws = Application.DocumentManager.MdiActiveDocument;
                IntelliCAD.EditorInput.Editor _objEditor = _objDws.Editor;
                // This is the preselection used when the id does not open as a Viewport.
                AnnotationScale _objAnnotativeScaleCurrent = _objDws.Database.Cannoscale;
                using (Transaction objTransaction = _objDws.Database.TransactionManager.StartTransaction())
                {
                    DBObject _objDBObject = objTransaction.GetObject(objViewportId, OpenMode.ForRead) as DBObject;

                    if (_objDBObject != null)
                    {
                        Viewport _objViewport = _objDBObject as Viewport;

                        if (null != _objViewport)
                        {
                            _objAnnotativeScaleCurrent = _objViewport.AnnotationScale;
                        }
                    }
                }

                System.Collections.Generic.List<AnnotationScale> objAnnotativeScales = AnnotativeScaleCommands.GetAnnotativeScales();

                cmbScale.Items.Clear();
                
                ComboBoxItem _objComboBoxItemSelected = null;

                foreach (AnnotationScale objAnnotativeScale in objAnnotativeScales)
                {
                    ComboBoxItem _objComboBoxItem = new ComboBoxItem();

                    _objComboBoxItem.Content = objAnnotativeScale.Name;
                    _objComboBoxItem.Tag     = objAnnotativeScale;

                    // Matching uses Equals. If no entry matches, the first entry is selected
                    // instead.
                    if (_objAnnotativeScaleCurrent.Equals(objAnnotativeScale))
                    {
                        _objComboBoxItemSelected = _objComboBoxItem;
                    }

                    cmbScale.Items.Add(_objComboBoxItem);
                }

                if (null != _objComboBoxItemSelected)
                {
                    cmbScale.SelectedItem  = _objComboBoxItemSelected;
                }
                else
                {
                    cmbScale.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// The viewport written by UpdateScale. An invalid id leaves the combo box empty, so OK
        /// writes nothing.
        /// </summary>
        public ObjectId Id { get; private set; }


        private void BtmOK_OnClick(object sender, RoutedEventArgs e)
        {
            // UpdateScale returns true in every case, so OK always closes the dialog.
            if (UpdateScale())
            {
                Close();
            }
        }

        private void BtmCancel_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private bool UpdateScale()
        {
            ComboBoxItem _objComboBoxItem = cmbScale.SelectedItem as ComboBoxItem;

            if (null != _objComboBoxItem)
            {
                AnnotationScale _objAnnotativeScale = _objComboBoxItem.Tag as AnnotationScale;
                Document _objDws = Application.DocumentManager.MdiActiveDocument;
                IntelliCAD.EditorInput.Editor _objEditor = _objDws.Editor;
                using (Transaction objTransaction = _objDws.Database.TransactionManager.StartTransaction())
                {
                    // Opened for write because both scale properties change. If the id is not a
                    // Viewport, the transaction is disposed without Commit and nothing is saved.
                    DBObject _objDBObject = objTransaction.GetObject(this.Id, OpenMode.ForWrite) as DBObject;
                    if (_objDBObject != null)
                    {
                        Viewport _objViewport = _objDBObject as Viewport;
                        if (null != _objViewport)
                        {
                            _objViewport.AnnotationScale = _objAnnotativeScale;
                            // CustomScale is set to the chosen scale's Scale value, so the
                            // viewport's own scale factor matches the chosen annotation scale.
                            _objViewport.CustomScale = _objAnnotativeScale.Scale;
                            objTransaction.Commit();
                        }
                    }
                }
            }

            return true;
        }
    }
}
