using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.GenIO;
using Autodesk.CVE.Data.Mx;

namespace Autodesk.Civil.Mx
{
    /// <summary>The command of the model-file import.</summary>
    public class MxCommands
    {
        /// <summary>Opens the model-file import form on the active drawing.</summary>
        [CommandMethod("MxImport")]
        public static void MxImport()
        {
            Editor editor = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Editor;

            // The form reads the drawing's styles, sites and layers as it opens, so the globals
            // are initialized first.
            if (false == Gio.Initialize())
            {
                editor.WriteMessage(Localizer.GetString("ErrFailedToInitializeGlobals") + "\n");
                return;
            }

            MxReader mxReader = new MxReader();
            MxImport mxImporter = new MxImport();

            using (MxImportForm form = new MxImportForm(mxReader, mxImporter))
            {
                Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(form);
            }

            // The scanned models are dropped when the command ends.
            mxReader.Data.Clear();
        }
    }
}
