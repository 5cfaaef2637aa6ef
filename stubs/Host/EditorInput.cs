// Stand-in for the CAD host API: the command-line editor, on the console.
using System;
using System.Globalization;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.EditorInput
{
    public enum PromptStatus
    {
        OK,
        Cancel,
        Error
    }

    public sealed class PromptEntityResult
    {
        internal PromptEntityResult(PromptStatus status, ObjectId objectId)
        {
            Status = status;
            ObjectId = objectId;
        }

        public PromptStatus Status { get; }

        public ObjectId ObjectId { get; }
    }

    public sealed class Editor
    {
        internal Editor()
        {
        }

        /// <summary>Prints to stdout; the message is a format only when arguments are given.</summary>
        public void WriteMessage(string message, params object[] parameter)
        {
            Console.Write(parameter == null || parameter.Length == 0
                ? message
                : string.Format(CultureInfo.CurrentCulture, message, parameter));
        }

        /// <summary>
        /// Prints the prompt and reads a hex handle from stdin. Empty input (or end of input)
        /// cancels; a handle of no drawn object (Entity) in the drawing gives Error. Both return
        /// ObjectId.Null.
        /// </summary>
        public PromptEntityResult GetEntity(string message)
        {
            Console.Write(message);
            var line = Console.ReadLine()?.Trim();
            if (string.IsNullOrEmpty(line)) return new PromptEntityResult(PromptStatus.Cancel, ObjectId.Null);
            if (!long.TryParse(line, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var value))
                return new PromptEntityResult(PromptStatus.Error, ObjectId.Null);
            var id = HostApplicationServices.WorkingDatabase.GetObjectId(false, new Handle(value), 0);
            if (!(HostApplicationServices.WorkingDatabase.Find(id) is Entity))
                return new PromptEntityResult(PromptStatus.Error, ObjectId.Null);
            return new PromptEntityResult(PromptStatus.OK, id);
        }
    }
}
