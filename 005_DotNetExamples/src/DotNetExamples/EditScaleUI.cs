/*
 * Dialog that either renames an existing annotation scale or creates a new one in the active
 * drawing's annotation scale collection. Initialize picks the mode from whether a scale was
 * passed: editing locks the unit fields, and creating enables them with defaults. UpdateScale
 * validates the name and units. UpdatedAnnotationScale then exposes the edited or newly created
 * scale to the caller.
 */
namespace DotNetExamples
{
    using System;
    using System.Windows;
    using System.Windows.Controls;

    using Teigha.DatabaseServices;
    using Teigha.Runtime;

    using IntelliCAD.ApplicationServices;

    using Application = IntelliCAD.ApplicationServices.Core.Application;

    public partial class EditScaleUI : Window
    {
        /// <summary>
        /// Passing null opens the dialog in create mode.
        /// </summary>
        public EditScaleUI(AnnotationScale objAnnotativeScale)
        {
            InitializeComponent();

            Initialize(objAnnotativeScale);
        }

        private void Initialize(AnnotationScale objAnnotativeScale)
        {
            UpdatedAnnotationScale = objAnnotativeScale;

            if (null != UpdatedAnnotationScale)
            {
                this.Title = "Edit Annotative Scale";

                txtName.Text         = objAnnotativeScale.Name;
                txtPaperUnit.Text    = objAnnotativeScale.PaperUnits.ToString();
                // In edit mode the units are shown but disabled, so only the name can change.
                txtDrawingUnit.Text  = objAnnotativeScale.DrawingUnits.ToString();

                lblPaperUnit.IsEnabled   = false;
                txtPaperUnit.IsEnabled   = false;
                lblEqual.IsEnabled       = false;
                lblDrawingUnit.IsEnabled = false;
                txtDrawingUnit.IsEnabled = false;
            }
            else
            {
                this.Title = "New Annotative Scale";

                lblPaperUnit.IsEnabled   = true;
                txtPaperUnit.IsEnabled   = true;
                lblEqual.IsEnabled       = true;
                lblDrawingUnit.IsEnabled = true;
                txtDrawingUnit.IsEnabled = true;

                Database _objDwg = Application.DocumentManager.MdiActiveDocument.Database;

                txtPaperUnit.Text   = "1";
                // A new scale defaults to 1 paper unit equal to the drawing's Dimscale in drawing
                // units; for example, a Dimscale of 50 gives 1 = 50.
                txtDrawingUnit.Text = _objDwg.Dimscale.ToString();
            }
        }

         /// <summary>
         /// Holds the scale being edited. In create mode it stays null until AddAnnotativeScale
         /// succeeds, so it is still null after Cancel or a failed creation.
         /// </summary>
         public AnnotationScale UpdatedAnnotationScale { get; private set; }
        

        private void BtmOK_OnClick(object sender, RoutedEventArgs e)
        {
            // The dialog stays open after any validation failure so the user can correct the
            // focused field.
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
            bool boolReturn = false;
            Document _objDws = Application.DocumentManager.MdiActiveDocument;
            // A null context manager or a missing scale collection leaves the result false with no
            // message, so OK does nothing.
            ObjectContextManager _objObjectContextManager = _objDws.Database.ObjectContextManager;

            if (null != _objObjectContextManager)
            {
                ObjectContextCollection _objAnnotationScaleContextCollection = _objObjectContextManager.GetContextCollection("ACDB_ANNOTATIONSCALES");

                if (null != _objAnnotationScaleContextCollection)
                {
                    string  _strName = txtName.Text;

                    if (!string.IsNullOrWhiteSpace(_strName))
                    {
                        // The name is trimmed after the blank check, so surrounding spaces are
                        // never stored or looked up.
                        _strName = _strName.Trim();

                        // 1. Updated scale
                        if (null != this.UpdatedAnnotationScale && (UpdatedAnnotationScale.Name.ToUpper() == _strName.ToUpper() || null == _objAnnotationScaleContextCollection.GetContext(_strName)))
                        {
                            // Reached when the new name equals the current one ignoring case, or
                            // when no context has that name. A rename to a name held by another
                            // scale falls through to the final else.
                            this.UpdatedAnnotationScale.Name = _strName;

                            boolReturn = true;
                        }

                        // 2. New scale
                        else if (null == this.UpdatedAnnotationScale)
                        {
                            // Duplicate names are rejected before any unit is parsed.
                            if (null != _objAnnotationScaleContextCollection.GetContext(_strName))
                            {
                                boolReturn = false;

                                Application.ShowAlertDialog("The name exists.");

                                txtName.Focus();
                            }
                            else
                            {
                                double      _dblPaperUnit = 0.0;
                                string      _strPaperUnit = txtPaperUnit.Text;

                                // Each unit must parse as a double greater than zero: "2.5"
                                // passes, while "0", "-1" or text fail.
                                if (string.IsNullOrWhiteSpace(_strPaperUnit) || !(double.TryParse(_strPaperUnit, out _dblPaperUnit) && 0.0 < _dblPaperUnit))
                                {
                                    Application.ShowAlertDialog("Invalid scale number");

                                    txtPaperUnit.Focus();
                                }
                                else
                                {
                                    double      _dblDrawingUnit = 0.0;
                                    string      _strDrawingUnit = txtDrawingUnit.Text;

                                    if (string.IsNullOrWhiteSpace(_strDrawingUnit) || !(double.TryParse(_strDrawingUnit, out _dblDrawingUnit) && 0.0 < _dblDrawingUnit))
                                    {
                                        Application.ShowAlertDialog("Invalid scale number");

                                        txtDrawingUnit.Focus();
                                    }
                                    else
                                    {
                                        // A null return from AddAnnotativeScale keeps the dialog
                                        // open and shows an alert.
                                        this.UpdatedAnnotationScale = AnnotativeScaleCommands.AddAnnotativeScale(_objAnnotationScaleContextCollection, _strName, _dblPaperUnit, _dblDrawingUnit);

                                        if (null != this.UpdatedAnnotationScale)
                                        {
                                            boolReturn = true;
                                        }
                                        else
                                        {
                                            Application.ShowAlertDialog("Was not able to create the annotative scale.");
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Edit mode, where the requested name already belongs to a different
                            // scale.
                            boolReturn = false;

                            Application.ShowAlertDialog("The name exists.");

                            txtName.Focus();
                        }
                    }
                    else
                    {
                        Application.ShowAlertDialog("No name specified");

                        txtName.Focus();
                    }
                }
            }

            return boolReturn;
        }
    }
}
