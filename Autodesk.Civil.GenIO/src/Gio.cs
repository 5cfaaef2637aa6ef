using Autodesk.AECC.Interop.Land;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Interop;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;

// The model-file import uses the plug-in's resources and import helpers.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Autodesk.Civil.Mx")]

namespace Autodesk.Civil.GenIO
{
    /// <summary>
    /// The plug-in's globals. Initialize binds the host objects to the active drawing at the start
    /// of each command; the debug flags are set by GenioDebug without Initialize, so they keep
    /// their values between commands.
    /// </summary>
    public static class Gio
    {
        public static AcadApplication AppAcad { get; private set; }
        public static AcadDocument AcadDoc { get; private set; }
        public static AeccDocument AeccDoc { get; private set; }
        public static AeccDatabase AeccDb { get; private set; }
        public static Editor ActiveEditor { get; private set; }

        public static ImportOptions OptionsImport { get; set; }

        /// <summary>The GENIO file last opened.</summary>
        public static string FileName { get; set; } = string.Empty;

        /// <summary>Folder of the open dialog; it is saved to the registry, so it is never null.</summary>
        public static string GenioPath { get; set; } = string.Empty;

        /// <summary>Folder of the model-file open dialog; it is saved to the registry, so it is never null.</summary>
        public static string MxPath { get; set; } = string.Empty;

        public static bool DebugMode { get; set; }
        public static bool KeepDataInMemory { get; set; }
        public static bool BuildGeometry { get; set; } = true;
        public static bool SkipNullTriangles { get; set; }
        public static bool SkipAdjoiningTriangleData { get; set; }
        public static bool SkipPointLabelReferences { get; set; }

        /// <summary>
        /// Binds the host objects to the current drawing: its editor, its COM document, and the
        /// civil document and database. False when any of them cannot be had.
        /// </summary>
        public static bool Initialize()
        {
            try
            {
                var document = Application.DocumentManager.MdiActiveDocument;
                ActiveEditor = document.Editor;
                AppAcad = (AcadApplication)Application.AcadApplication;
                AcadDoc = (AcadDocument)document.GetAcadDocument();
                var civilApplication = (AeccApplication)AppAcad.GetInterfaceObject("AeccXUiLand.AeccApplication");
                AeccDoc = civilApplication.ActiveDocument;
                AeccDb = AeccDoc.Database;
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
