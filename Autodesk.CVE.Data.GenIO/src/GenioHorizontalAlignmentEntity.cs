namespace Autodesk.CVE.Data.GenIO
{
    /// <summary>
    /// Base of the entities of a horizontal alignment; each writes its own 301/305 records.
    /// </summary>
    public abstract class GenioHorizontalAlignmentEntity
    {
        protected GenioHorizontalAlignmentEntityConstraintType LocalConstraintType;

        public abstract GenioHorizontalAlignmentEntityType EntityType { get; }

        /// <summary>
        /// Neighbouring entities read this to decide which end of themselves to write.
        /// </summary>
        public GenioHorizontalAlignmentEntityConstraintType ConstraintType
        {
            get => LocalConstraintType;
            set => LocalConstraintType = value;
        }

        public abstract string GetOutputChunk(int index, GenioHorizontalAlignmentEntity previousEntity, GenioHorizontalAlignmentEntity nextEntity, bool outputUpperCase);

        /// <summary>
        /// Records this entity adds to the output of the entity after it; none by default.
        /// </summary>
        public virtual string GetOutputChunkAdditionAsFromPrevious(bool outputUpperCase)
        {
            return string.Empty;
        }

        /// <summary>
        /// Records this entity adds to the output of the entity before it; none by default.
        /// </summary>
        public virtual string GetOutputChunkAdditionAsFromNext(bool outputUpperCase)
        {
            return string.Empty;
        }

        public virtual void Clear(bool clearListItems)
        {
        }

        /// <summary>
        /// The hand letter that starts the 301 type field: R for clockwise, L otherwise.
        /// </summary>
        protected char GetHandChar(bool isClockwise)
        {
            return isClockwise ? 'R' : 'L';
        }

        /// <summary>
        /// The spiral letter written after L or T in the L?= and T?= keys; an invalid type gives
        /// no letter, leaving the plain L= or T= key.
        /// </summary>
        protected string GetSpiralTypeChar(GenioHorizontalAlignmentEntitySpiralType spiralType)
        {
            switch (spiralType)
            {
                case GenioHorizontalAlignmentEntitySpiralType.Clothoid:
                    return "C";
                case GenioHorizontalAlignmentEntitySpiralType.Bloss:
                    return "B";
                case GenioHorizontalAlignmentEntitySpiralType.CubicParabola:
                    return "P";
                case GenioHorizontalAlignmentEntitySpiralType.BiQuadratic:
                    return "Q";
                case GenioHorizontalAlignmentEntitySpiralType.SineHalfWave:
                    return "S";
                default:
                    return string.Empty;
            }
        }
    }
}
