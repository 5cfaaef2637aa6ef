// Stand-in for the CAD host API: the application, its documents, and the command queue.
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Interop;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public static class Application
    {
        public static DocumentCollection DocumentManager => DocumentCollection.Instance;

        /// <summary>The COM application; its ActiveDocument is the same drawing.</summary>
        public static AcadApplication AcadApplication => AcadApplication.Instance;

        /// <summary>Shows the form modally (form.ShowDialog()).</summary>
        public static DialogResult ShowModalDialog(Form formToShow) => formToShow.ShowDialog();
    }

    public sealed class DocumentCollection
    {
        internal static readonly DocumentCollection Instance = new DocumentCollection();

        private DocumentCollection()
        {
        }

        public Document MdiActiveDocument { get; } = new Document();
    }

    public sealed class Document
    {
        /// <summary>Text given to SendStringToExecute, in order, for the host program to read.</summary>
        public static readonly Queue<string> CommandQueue = new Queue<string>();

        internal Document()
        {
        }

        public Editor Editor { get; } = new Editor();

        public Database Database => Database.Drawing;

        /// <summary>Name of the running command; empty when none. The host program may set it.</summary>
        public string CommandInProgress { get; set; } = "";

        /// <summary>The COM document of this drawing (an AcadDocument).</summary>
        public object GetAcadDocument() => Database.Drawing.AcadDoc;

        public void SendStringToExecute(string command, bool activate, bool wrapUpInactiveDoc, bool echoCommand)
        {
            CommandQueue.Enqueue(command);
        }
    }
}

namespace Autodesk.AutoCAD.ApplicationServices.Core
{
    public static class Application
    {
        public static DocumentCollection DocumentManager => DocumentCollection.Instance;
    }
}
