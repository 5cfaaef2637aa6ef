using System;
using Autodesk.Civil.GenIO;

namespace Autodesk.Civil.Mx
{
    /// <summary>
    /// The error dialog of the model-file import: the GENIO one, with the source, the message and
    /// the full text of the exception, an MxException as any other.
    /// </summary>
    public class MxExceptionForm : GenioExceptionForm
    {
        public MxExceptionForm(Exception ex) : base(ex)
        {
        }
    }
}
