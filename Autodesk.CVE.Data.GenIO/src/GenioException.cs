/*
 * Carries an error with its GenioErrorReason and, depending on the constructor used, one related
 * object: the element, the model or the option. The other two of these properties stay null. The
 * constructor that takes an inner exception sets none of them.
 */
using System;

namespace Autodesk.CVE.Data.GenIO
{
    /// <summary>
    /// An error of the GENIO library, with the reason and the option, model or element it
    /// concerns.
    /// </summary>
    [Serializable]
    public class GenioException : Exception
    {
        public GenioErrorReason ErrorReason { get; }
        public IGenioOption GenioOption { get; }
        public GenioModel Model { get; }
        public GenioElement Element { get; }

        public GenioException(string message, Exception inner, GenioErrorReason reason) : base(message, inner)
        {
            ErrorReason = reason;
        }
        public GenioException(string message, GenioErrorReason reason, GenioElement element) : base(message)
        {
            ErrorReason = reason;
            Element = element;
        }
        public GenioException(string message, GenioErrorReason reason, GenioModel model) : base(message)
        {
            ErrorReason = reason;
            Model = model;
        }
        /// <summary>
        /// GetValidFormat in GenioElement passes its format option here even when that option is
        /// null, so GenioOption can be null after this constructor.
        /// </summary>
        public GenioException(string message, GenioErrorReason reason, IGenioOption option) : base(message)
        {
            ErrorReason = reason;
            GenioOption = option;
        }
    }
}
