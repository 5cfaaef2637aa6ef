using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Interop;
using Autodesk.AutoCAD.Interop.Common;
using Autodesk.AutoCAD.Runtime;
using Autodesk.CVE.Data.GenIO;
using System;
using System.Windows.Forms;

namespace Autodesk.Civil.GenIO
{
    public class Commands
    {
        public Commands()
        {
        }

        [CommandMethod("GenioDebug")]
        public static void SetDebugMode()
        {
            using (GenioDebugOptionsForm debugOptionsForm = new GenioDebugOptionsForm())
            {
                debugOptionsForm.ShowDialog();
            }
        }

        // Sample code for getting AutoCAD Xrecord
        // This relies on GenioWriter.cs writing this to its xrecord.
        [CommandMethod("GenioShowXRecord")]
        public static void GenioShowXRecord()
        {
            Editor editor = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Editor;

            // before we do anything initialize the globals
            if (false == Gio.Initialize())
            {
                editor.WriteMessage(Autodesk.Civil.GenIO.Localizer.GetString("ErrFailedToInitializeGlobals") + "\n");
                return;
            }

            var tr = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction();
            using (tr)
            {
                try
                {
                    // Select an entity from the current drawing:
                    ObjectId id = editor.GetEntity(Autodesk.Civil.GenIO.Localizer.GetString("AskSelectXRecordEntity") + "\n").ObjectId;

                    // A cancelled selection returns a null id, which ends the command without
                    // reading anything.
                    if (id == ObjectId.Null)
                        return;

                    // An entity with no extension dictionary, or one without an "MXGENIO1" entry,
                    // throws here, and the catch below prints the error on the command line.
                    ObjectId dataID = tr.GetObject(id, OpenMode.ForRead).ExtensionDictionary;
                    DBDictionary dict = (DBDictionary)tr.GetObject(dataID, OpenMode.ForRead);
                    // Only the entry under this key is listed; the key has to match the one the
                    // writer stores.
                    Xrecord xrecord = (Xrecord)tr.GetObject(dict.GetAt("MXGENIO1"), OpenMode.ForRead);

                    // Now list out the items in the structure:
                    editor.WriteMessage("XRecord items:\n");
                    // Each TypedValue is printed with its DXF type code so the stored layout can
                    // be checked.
                    foreach (TypedValue value in xrecord.Data)
                        editor.WriteMessage($"TypedCode = {value.TypeCode}, Value = '{value.Value}'\n");
                }
                catch (System.Exception ex)
                {
                    editor.WriteMessage(ex.Message + "\n");
                }
            }
        }

        /// <summary>
        /// These have no CommandMethod attribute and start the commands by sending them as text to
        /// the active document.
        /// </summary>
        public static void GenioImportMacro()
        {
            RunCommand("GenioImport");
        }

        public static void GenioExportMacro()
        {
            RunCommand("GenioExport");
        }

        [CommandMethod("GenioImport")]
        public static void GenioImport()
        {
            Editor editor = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Editor;

            // before we do anything initialize the globals
            if (false == Gio.Initialize())
            {
                editor.WriteMessage(Autodesk.Civil.GenIO.Localizer.GetString("ErrFailedToInitializeGlobals") + "\n");
                return;
            }
            
            // The import options come from the globals loaded by Gio.Initialize, which is why the
            // initialize check must run first.
            GenioReader genioReader = new GenioReader
            {
                BuildTarget = GenioBuildTarget.ExistingGround,
                KeepDataInMemory = Gio.KeepDataInMemory,
                EnableDebugBackdoor = Gio.DebugMode,
                SkipNullTriangles = Gio.SkipNullTriangles,
                SkipPointLabelReferences = Gio.SkipPointLabelReferences,
                SkipAdjoiningTriangleData = Gio.SkipAdjoiningTriangleData
            };

            GenioImport genioImporter = new GenioImport();

            using (GenioImportForm form = new GenioImportForm(genioReader, genioImporter))
            {
                Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(form);
            }

            // This is to force a clean up of the objects in memory.
            // Clear out all of our collections of data.
            genioReader.Data.Clear();

            // Release the GC-also clears out memory.
            genioReader.Dispose();
            // Forcing a collection and waiting for finalizers frees the large imported data set as
            // soon as the command ends.
            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();
        }

        [CommandMethod("GenioExport")]
        public static void GenioExport()
        {
            Editor editor = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Editor;

            // before we do anything initialize the globals
            if (false == Gio.Initialize())
            {
                editor.WriteMessage(Autodesk.Civil.GenIO.Localizer.GetString("ErrFailedToInitializeGlobals") + "\n");
                return;
            }

            using (GenioExportForm form = new GenioExportForm(new GenioWriter()))
                Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(form);

            // This is to force a clean up of the objects in memory.
            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();
        }

        private static void RunCommand(string commandString)
        {
            var acDoc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;

            // A command already running would take in the queued text as its own input, so it is
            // cancelled first.
            if (false == string.IsNullOrEmpty(acDoc.CommandInProgress))
            {
                // Cancel the current command
                var actDoc = (AcadDocument)acDoc.GetAcadDocument();
                // Each \x03 character is a Ctrl+C cancel; two are sent so that a nested prompt is
                // cancelled as well.
                actDoc.SendCommand("\x03\x03");
            }

            // The trailing newline submits the command; the flags ask for it to run activated and
            // echo it to the command line.
            acDoc.SendStringToExecute(commandString + "\n", true, false, true);
        }
    }
}
