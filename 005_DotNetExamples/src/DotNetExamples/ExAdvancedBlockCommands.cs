/*
 * Lets the user pick a block reference and reports in message boxes whether it is a dynamic,
 * advanced or static block, showing each property value for the first two kinds. The selected
 * object is opened inside one transaction. The dynamic-block test runs first on that opened
 * reference. Only a non-dynamic reference is checked again as an advanced block, through a
 * separate AdvancedBlockReference built from the same object id.
 */
using IntelliCAD.ApplicationServices;
using IntelliCAD.DatabaseServices;
using IntelliCAD.EditorInput;
using Teigha.DatabaseServices;
using Teigha.Runtime;
using Teigha.Geometry;
using System.Windows.Forms;
using System.Runtime.Versioning;
using Application = IntelliCAD.ApplicationServices.Core.Application;

namespace DotNetExamples
{
    [SupportedOSPlatform("windows")]
    public static class ExAdvancedBlockCommands
    {
        [CommandMethod("ExAdvancedBlock")]
        public static void ExAdvancedBlock()
        {
            var doc = Application.DocumentManager.MdiActiveDocument;
            var ed = Application.DocumentManager.MdiActiveDocument.Editor;
            var db = doc.Database;

            var peo = new PromptEntityOptions("Select a BLOCK : ");
            peo.SetRejectMessage("\nSelect only a BLOCK.");
            // The prompt accepts BlockReference entities only, so any other pick shows the reject
            // message and the user is asked again.
            peo.AddAllowedClass(typeof(BlockReference), true);
            var entityResult = ed.GetEntity(peo);

            // On cancel or any other non-OK status the command ends without starting a
            // transaction.
            if (entityResult.Status == PromptStatus.OK)
            {
                var id = entityResult.ObjectId;

                using (Transaction Tx = db.TransactionManager.StartTransaction())
                {
                    var blockReference = Tx.GetObject(id, OpenMode.ForWrite) as BlockReference;
                    if (blockReference.IsDynamicBlock)
                    {
                        MessageBox.Show("Dynamic block selected");

                        foreach (DynamicBlockReferenceProperty property in blockReference.DynamicBlockReferencePropertyCollection)
                        {
                            // Each property gets its own message box, so a block with five
                            // properties shows five boxes after the first one.
                            MessageBox.Show(property.Value.ToString());
                        }
                    }
                    else
                    {
                        // Try to read some advanced block components.
                        var iccBlockReference = new AdvancedBlockReference(id);
                        // The advanced-block check uses the object id, not the reference already
                        // opened in this transaction.
                        if (iccBlockReference.isAdvancedBlock())
                        {
                            MessageBox.Show("Advanced block selected");

                            foreach (AdvancedBlockReferenceProperty property in iccBlockReference.AdvancedBlockReferencePropertyCollection)
                            {
                                MessageBox.Show(property.Value.ToString());
                            }
                        }
                        else
                        {
                            MessageBox.Show("Static block selected");
                        }
                    }

                    Tx.Commit();
                }
                // The regen runs after the commit, once the transaction has ended.
                ed.Regen();
            }
        }
    }
}
