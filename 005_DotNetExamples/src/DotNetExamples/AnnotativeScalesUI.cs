/*
 * Dialog for turning annotative behavior on or off for a drawing object and choosing which
 * annotation scales it carries. Initialize fills two list boxes from AnnotativeScaleCommands: the
 * scales the object already has, and the remaining available ones. Add, Remove and double-clicks
 * move items between the lists through MoveItemsFromTo. Screen and ScreenAddRemoveButtons keep
 * each control's enabled state in step with the checkbox and the list contents. OK writes the
 * result to the stored Id in one transaction. Select applies the same settings to objects the user
 * picks in the editor.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Teigha.DatabaseServices;
using Teigha.Runtime;

using IntelliCAD.ApplicationServices;

using Application = IntelliCAD.ApplicationServices.Core.Application;

namespace DotNetExamples
{
    public partial class AnnotativeScalesUI : Window
    {
        /// <summary>
        /// The id is kept in Id for OK to use. An invalid id leaves both lists empty, but control
        /// states are still set up.
        /// </summary>
        public AnnotativeScalesUI(ObjectId objItem)
        {
            InitializeComponent();

            Initialize(objItem);
        }

        private void Initialize(ObjectId objItemId)
        {
            Id = objItemId;

            if (objItemId.IsValid)
            {
                List<AnnotationScale> objAnnotativeScaleListByEntity = AnnotativeScaleCommands.GetAnnotativeScaleListForEntity(objItemId);
                List<AnnotationScale> objAnnotativeScales = AnnotativeScaleCommands.GetAnnotativeScales();

                lstScales.Items.Clear();
                lstScalesSet.Items.Clear();

                // A null or empty result from GetAnnotativeScaleListForEntity means a
                // non-annotative object: the checkbox starts cleared and every known scale goes to
                // the available list.
                if (objAnnotativeScaleListByEntity != null && 0 < objAnnotativeScaleListByEntity.Count)
                {
                    chkAnnotative.IsChecked = true;

                    foreach (AnnotationScale objAnnotativeScaleFromEntity in objAnnotativeScaleListByEntity)
                    {
                        ListBoxItem objListBoxItem = new ListBoxItem();

                        objListBoxItem.Content = objAnnotativeScaleFromEntity.Name;
                        objListBoxItem.ToolTip = string.Format("Scale: {0}", objAnnotativeScaleFromEntity.Scale);
                        // Tag holds the AnnotationScale itself. MoveItemsFromTo sorts by it and
                        // UpdateEntity reads it back, so every item added to either list needs an
                        // AnnotationScale tag.
                        objListBoxItem.Tag     = objAnnotativeScaleFromEntity;

                        lstScalesSet.Items.Add(objListBoxItem);
                    }

                    foreach (AnnotationScale objAnnotativeScale in objAnnotativeScales)
                    {
                        // Membership uses List.Contains, so it relies on AnnotationScale.Equals. A
                        // scale is left out of the available list only when it equals one the
                        // object already has.
                        if (!objAnnotativeScaleListByEntity.Contains(objAnnotativeScale))
                        {
                            ListBoxItem objListBoxItem = new ListBoxItem();

                            objListBoxItem.Content = objAnnotativeScale.Name;
                            objListBoxItem.ToolTip = string.Format("Scale: {0}", objAnnotativeScale.Scale);
                            objListBoxItem.Tag     = objAnnotativeScale;

                            lstScales.Items.Add(objListBoxItem);
                        }
                    }
                }
                else
                {
                    chkAnnotative.IsChecked = false;

                    foreach (AnnotationScale objAnnotativeScale in objAnnotativeScales)
                    {
                        ListBoxItem objListBoxItem = new ListBoxItem();

                        objListBoxItem.Content = objAnnotativeScale.Name;
                        objListBoxItem.ToolTip = string.Format("Scale: {0}", objAnnotativeScale.Scale);
                        objListBoxItem.Tag     = objAnnotativeScale;

                        lstScales.Items.Add(objListBoxItem);
                    }
                }
            }

            // Runs after the lists are filled so that enabled states reflect the checkbox value
            // set above.
            Screen();
        }

        /// <summary>
        /// The object written by OK, set once during construction.
        /// </summary>
        public ObjectId Id { get; private set; }

        private void ChkAnnotative_OnClick(object sender, RoutedEventArgs e)
        {
            Screen();
        }

        private void BtnAdd_OnClick(object sender, RoutedEventArgs e)
        {
            AddAnnotativeScales();
        }

        private void BtnRemove_OnClick(object sender, RoutedEventArgs e)
        {
            RemoveAnnotativeScales();
        }

        private void LstScalesSet_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ScreenAddRemoveButtons();
        }

        private void LstScales_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ScreenAddRemoveButtons();
        }

        private void LstScales_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            base.OnMouseUp(e);

            AddAnnotativeScales();
        }

        private void LstScalesSet_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            RemoveAnnotativeScales();
        }

        /// <summary>
        /// The dialog stays open when UpdateEntity returns false, which happens when annotative is
        /// checked but no scale is chosen.
        /// </summary>
        private void BtmOK_OnClick(object sender, RoutedEventArgs e)
        {
            if (UpdateEntity())
            {
                Close();
            }
        }

        private void BtmCancel_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Applies the current settings to a new selection without closing the dialog or touching
        /// Id.
        /// </summary>
        private void BtnSelect_OnClick(object sender, RoutedEventArgs e)
        {
            UpdateEntities();
        }

        /// <summary>
        /// Enables or disables the whole scale-editing area to match the checkbox. In both states
        /// ScreenAddRemoveButtons then sets OK and Apply to selection.
        /// </summary>
        private void Screen()
        {
            // IsChecked is nullable, and an indeterminate state counts as unchecked.
            if (chkAnnotative.IsChecked.GetValueOrDefault(false))
            {
                lstScales.IsEnabled    = true;
                lblScales.IsEnabled    = true;
                lstScalesSet.IsEnabled = true;
                lblScalesSet.IsEnabled = true;
                // These true values are provisional; ScreenAddRemoveButtons then narrows Add and
                // Remove to whether each list has a selection.
                btnAdd.IsEnabled       = true;
                btnRemove.IsEnabled    = true;

                ScreenAddRemoveButtons();
            }
            else
            {
                lstScales.IsEnabled    = false;
                lblScales.IsEnabled    = false;
                lstScalesSet.IsEnabled = false;
                lblScalesSet.IsEnabled = false;
                btnAdd.IsEnabled       = false;
                btnRemove.IsEnabled    = false;

                ScreenAddRemoveButtons();
            }
        }

        private void ScreenAddRemoveButtons()
        {
            if (chkAnnotative.IsChecked.GetValueOrDefault(false))
            {
                btnAdd.IsEnabled    = null != lstScales.SelectedItem;
                btnRemove.IsEnabled = null != lstScalesSet.SelectedItem;
                // While annotative is checked, OK and Select need at least one chosen scale. With
                // the box cleared they are always enabled, because no scales are written.
                btmOK.IsEnabled     = 0 < lstScalesSet.Items.Count;
                btnSelect.IsEnabled = 0 < lstScalesSet.Items.Count;
            }
            else
            {
                btmOK.IsEnabled     = true;
                btnSelect.IsEnabled = true;
            }
        }

        private void AddAnnotativeScales()
        {
            MoveItemsFromTo(lstScales, lstScalesSet);
        }

        private void RemoveAnnotativeScales()
        {
            MoveItemsFromTo(lstScalesSet, lstScales);
        }

        private void MoveItemsFromTo(ListBox objListBoxFrom, ListBox objListBoxTo)
        {
            if (null != objListBoxFrom.SelectedItems)
            {
                // Selected items are copied out first, because removing them from Items while
                // enumerating SelectedItems would change the collection being read.
                List<ListBoxItem> objListItems = new List<ListBoxItem>();

                foreach (Object objItem in objListBoxFrom.SelectedItems)
                {
                    ListBoxItem objListBoxItem = objItem as ListBoxItem;

                    if (null != objListBoxItem)
                    {
                                objListItems.Add(objListBoxItem);
                    }
                }

                // goes to insert the items
                foreach (ListBoxItem objListBoxItem in objListItems)
                {
                    objListBoxFrom.Items.Remove(objListBoxItem);

                    objListBoxTo.Items.Add(objListBoxItem);
                }

                // sorts the list descendant by scale
                if (1 < objListBoxTo.Items.Count)
                {
                    // Only the destination list is re-sorted; the source keeps its order. The
                    // ordered sequence is turned into a list before Clear because it reads from
                    // the same Items collection. For example, destination scales 1, 0.5 and 2 are
                    // rebuilt as 2, 1, 0.5.
                    List<ListBoxItem> objListBoxItems = new List<ListBoxItem>(objListBoxTo.Items.Cast<ListBoxItem>().OrderByDescending(objItem => (objItem.Tag as AnnotationScale).Scale).Select(objItem => objItem));

                    objListBoxTo.Items.Clear();

                    foreach (ListBoxItem objListBoxItem in objListBoxItems)
                    {
                        objListBoxTo.Items.Add(objListBoxItem);
                    }
                }
            }

            // Called even when nothing moved, so the buttons match the new item counts and
            // selections.
            ScreenAddRemoveButtons();
        }

        private bool UpdateEntity()
        {
            bool boolReturn = false;
            bool boolAnnotative = chkAnnotative.IsChecked.GetValueOrDefault(false);
            // Scales are taken from each chosen item's Tag, in the list's current descending
            // order.
            List<AnnotationScale> _objAnnotativeScales = new List<AnnotationScale>(lstScalesSet.Items.Cast<ListBoxItem>().Select(objItem => objItem.Tag as AnnotationScale));

            // Clearing annotative needs no scales, but keeping it needs at least one. Otherwise
            // nothing is written and false is returned.
            if (!boolAnnotative || 0 < _objAnnotativeScales.Count)
            {
                Document _objDws = Application.DocumentManager.MdiActiveDocument;

                using (Transaction objTransaction = _objDws.Database.TransactionManager.StartTransaction())
                {
                    // The annotative flag is set first, and scales are written only when the flag
                    // is on. Both run in the same transaction, so Commit is reached only after
                    // both calls return.
                    AnnotativeScaleCommands.SetAnnotative(boolAnnotative, Id, objTransaction);

                    if (boolAnnotative)
                    {
                        AnnotativeScaleCommands.SetAnnotativeScales(Id, _objAnnotativeScales, objTransaction);
                    }

                    objTransaction.Commit();
                }

                boolReturn = true;
            }

            return boolReturn;
        }

        private void UpdateEntities()
        {
            bool boolAnnotative = chkAnnotative.IsChecked.GetValueOrDefault(false);
            List<AnnotationScale> _objAnnotativeScales = new List<AnnotationScale>(lstScalesSet.Items.Cast<ListBoxItem>().Select(objItem => objItem.Tag as AnnotationScale));

            // Same precondition as UpdateEntity: keeping annotative requires at least one chosen
            // scale.
            if (!boolAnnotative || 0 < _objAnnotativeScales.Count)
            {
                Document     _objDws = Application.DocumentManager.MdiActiveDocument;
                IntelliCAD.EditorInput.Editor       _objEditor = _objDws.Editor;

                // The editor interaction is tied to this window while the selection prompt runs.
                // The finally block ends it and refocuses the dialog even if the prompt or an
                // update throws.
                using (IntelliCAD.EditorInput.EditorUserInteraction _objEditorUserInteraction = _objEditor.StartUserInteraction(this))
                {
                    try
                    {
                        IntelliCAD.EditorInput.PromptSelectionOptions     _objPromptSelectionOptions = new IntelliCAD.EditorInput.PromptSelectionOptions();
                        IntelliCAD.EditorInput.PromptSelectionResult      _objPromptSelectionResult  = _objEditor.GetSelection(_objPromptSelectionOptions);

                        // A cancelled or failed selection changes nothing.
                        if (IntelliCAD.EditorInput.PromptStatus.OK == _objPromptSelectionResult.Status)
                        {
                            // One transaction covers every selected object and is committed once,
                            // after the loop.
                            using (Transaction objTransaction = _objDws.Database.TransactionManager.StartTransaction())
                            {
                                foreach (IntelliCAD.EditorInput.SelectedObject objSelectedObject in _objPromptSelectionResult.Value)
                                {
                                    // Invalid ids in the selection are skipped without stopping
                                    // the loop.
                                    if (objSelectedObject.ObjectId.IsValid)
                                    {
                                        AnnotativeScaleCommands.SetAnnotative(boolAnnotative, objSelectedObject.ObjectId, objTransaction);

                                        if (boolAnnotative)
                                        {
                                        	AnnotativeScaleCommands.SetAnnotativeScales(objSelectedObject.ObjectId, _objAnnotativeScales, objTransaction);
                                        }
                                    }
                                }

                                objTransaction.Commit();
                            }
                        }
                    }
                    finally
                    {
                        _objEditorUserInteraction.End();

                        this.Focus();
                    }
                }
            }
        }
    }
}
