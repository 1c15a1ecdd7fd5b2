/*
 * Builds a dockable palette set that hosts an EtoolBoxPalette and keeps its visibility tied to the
 * application system variable eToolBoxState, where 1 means shown. The EtoolBox command creates the
 * palette on its first run, which Initialize triggers at assembly load. Later runs of the command
 * toggle visibility and write the new state back. The palette re-reads the variable whenever a
 * document is created or becomes current, and sets it to 0 when the user closes the palette. The
 * static flag eToolBoxStateVar only holds the last value read, so Get_eToolBoxState must run
 * before the flag is used.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using IntelliCAD.ApplicationServices;
using IntelliCAD.Windows;
using Application = IntelliCAD.ApplicationServices.Core.Application;
using IntelliCAD.ApplicationServices.Core;
using System.Runtime.InteropServices;

namespace EtoolBox
{
    class CustomPaletteSet : PaletteSet
    {
        /// <summary>
        /// Static, so it is shared by every instance; it is refreshed by Get_eToolBoxState before
        /// each visibility decision.
        /// </summary>
        private static bool eToolBoxStateVar = false;

        /// <inheritdoc />
        /// <summary>
        /// Construct a new instance of the PaletteSet class.
        /// </summary>
        public CustomPaletteSet()
            : base("EtoolBox Palette", "EtoolBox", new Guid("{E69A2D79-BD58-4480-AC5D-274AA59A0AA0}"))
        {
            {
                {
                    Style = PaletteSetStyles.ShowPropertiesMenu | PaletteSetStyles.ShowCloseButton;
                    MinimumSize = new Size(200, 300);
                    // Closing through the palette's own close button raises BeginClose, which
                    // stores state 0 so the palette stays hidden when other documents become
                    // current.
                    BeginClose += PaletteSet_BeginClose;
                    EtoolBoxPalette etoolpal = new EtoolBoxPalette();
                    
                    Add("EtoolBox", etoolpal);
                    var docs = Application.DocumentManager;
                    docs.DocumentBecameCurrent += Docs_DocumentBecameCurrent;
                    docs.DocumentCreated += (s, e)=>
                    {
                        Get_eToolBoxState();
                        Visible = eToolBoxStateVar;

					};
                    docs.DocumentToBeDestroyed += (s, e) =>
                    {
                        Get_eToolBoxState();
                        // When the last open document is about to be destroyed the palette is
                        // hidden, but the state variable is only read, not changed, so a stored 1
                        // shows the palette again on the next created document.
                        if (docs.Count == 1) Visible = false;
					};
                }
            }
        }



        private static void Get_eToolBoxState()
        {
            var eToolBoxState = Application.GetSystemVariable("eToolBoxState");
            // Any value other than 1, for example 0 or 2, counts as hidden.
            eToolBoxStateVar = (Convert.ToInt32(eToolBoxState) == 1) ? true : false;
        }

        private static void PaletteSet_BeginClose(object sender, PaletteSetBeginCloseEventArgs e)
        {
            Application.SetSystemVariable("eToolBoxState", 0);
            eToolBoxStateVar = false;
        }

        private void Docs_DocumentBecameCurrent(object s, DocumentCollectionEventArgs e)
        {
			Get_eToolBoxState();
			// With no current document (null) the palette is hidden even when the stored state is
			// 1.
			Visible = e.Document != null && eToolBoxStateVar;

		}

    }

    public class Commands : Teigha.Runtime.IExtensionApplication
    {
        private static CustomPaletteSet palette = null;
        
        [Teigha.Runtime.CommandMethod("EtoolBox")]
        public void EtoolBoxStart()
        {
                // The first call builds the palette and applies the stored state without changing
                // it. Every later call flips visibility and stores the result, 1 for shown and 0
                // for hidden.
                if (palette is null)
                {
                    palette = new CustomPaletteSet();
                    var eToolBoxState = Application.GetSystemVariable("eToolBoxState");
                    bool isVisible = (Convert.ToInt32(eToolBoxState) == 1) ? true : false;
                    palette.Visible = isVisible;
                }
                else
                {
                    palette.Visible = !palette.Visible;
                    if (palette.Visible == true)
                    {
                        Application.SetSystemVariable("eToolBoxState", 1);
                    }
                    else
                    {
                        Application.SetSystemVariable("eToolBoxState", 0);
                    }

                }		
        }

        public void Initialize()
        {
            //custom code execution at the time of the assembly load
            EtoolBoxStart();
        }

        public void Terminate()
        {
            //custom code execution at the time of the application close
        }
    }
}
