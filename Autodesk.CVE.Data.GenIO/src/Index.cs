namespace System
{
    /// <summary>
    /// The part of System.Index that net48 lacks and the compiler needs for list[^1].
    /// </summary>
    internal readonly struct Index
    {
        private readonly int _value;
        private readonly bool _fromEnd;

        public Index(int value, bool fromEnd)
        {
            _value = value;
            _fromEnd = fromEnd;
        }

        /// <summary>
        /// The position in a collection of the given length; ^1 is length - 1.
        /// </summary>
        public int GetOffset(int length)
        {
            return _fromEnd ? length - _value : _value;
        }
    }
}
