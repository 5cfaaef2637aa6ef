using System;

namespace Autodesk.CVE.Data.GenIO {
    /// <summary>
    /// A triangle is defined by three reference indices, it may also have adjoining face indices.
    /// </summary>
    [Serializable]
    public class GenioTriangulationFace {
        /// <summary>
        /// The reference index for vertex A.
        /// </summary>
        public int IndexA { get; set; }

        /// <summary>
        /// The reference index for vertex B.
        /// </summary>
        public int IndexB { get; set; }

        /// <summary>
        /// The reference index for vertex C.
        /// </summary>
        public int IndexC { get; set; }

        /// <summary>
        /// The adjoining face index for this faces edge AB.
        /// </summary>
        public int AdjoiningA { get; set; }

        /// <summary>
        /// The adjoining face index for this faces edge BC.
        /// </summary>
        public int AdjoiningB { get; set; }

        /// <summary>
        /// The adjoining face index for this faces edge CA.
        /// </summary>
        public int AdjoiningC { get; set; }

        /// <summary>
        /// Optional reference string for edge AB.
        /// </summary>
        public string ReferenceA { get; set; }

        /// <summary>
        /// Optional reference string for edge BC.
        /// </summary>
        public string ReferenceB { get; set; }

        /// <summary>
        /// Optional reference string for edge CA.
        /// </summary>
        public string ReferenceC { get; set; }

        /// <summary>
        /// The group code as is used in independent 3D faces.
        /// </summary>
        public string GroupCode { get; set; }

        /// <summary>
        /// Constructs a new, empty face.
        /// </summary>
        public GenioTriangulationFace() { }

        /// <summary>
        /// Constructs a new face with 3 individual vertex points.
        /// </summary>
        /// <param name="groupCode">SD code for the face</param>
        /// <param name="indexA">Index of point A.</param>
        /// <param name="indexB">Index of point B.</param>
        /// <param name="indexC">Index of point C.</param>
        public GenioTriangulationFace( string groupCode, int indexA, int indexB, int indexC ) {
            // The adjoining fields stay zero here, which differs from the -1 that Read uses for a
            // blank neighbour.
            GroupCode = groupCode;
            IndexA = indexA;
            IndexB = indexB;
            IndexC = indexC;
        }

        /// <summary>
        /// Constructs a new face with 3 individual vertex points and reference strings.
        /// </summary>
        /// <param name="groupCode">SD code for the face</param>
        /// <param name="indexA">Index of point A.</param>
        /// <param name="indexB">Index of point B.</param>
        /// <param name="indexC">Index of point C.</param>
        public GenioTriangulationFace( string groupCode, int indexA, int indexB, int indexC, string referenceA,
                                       string referenceB, string referenceC ) {
            GroupCode = groupCode;
            IndexA = indexA;
            IndexB = indexB;
            IndexC = indexC;
            ReferenceA = referenceA;
            ReferenceB = referenceB;
            ReferenceC = referenceC;
        }

        /// <summary>
        /// Constructs a new face with 3 individual vertex points and ajoining indices.
        /// </summary>
        /// <param name="groupCode">SD code for the face</param>
        /// <param name="indexA">Index of vertex A.</param>
        /// <param name="indexB">Index of vertex B.</param>
        /// <param name="indexC">Index of vertex C.</param>
        public GenioTriangulationFace( string groupCode, int indexA, int indexB, int indexC, int adjoiningA,
                                       int adjoiningB, int adjoiningC ) {
            // The references stay null; GenerateSurfaceBreaklines treats that as no breakline.
            GroupCode = groupCode;
            IndexA = indexA;
            IndexB = indexB;
            IndexC = indexC;
            AdjoiningA = adjoiningA;
            AdjoiningB = adjoiningB;
            AdjoiningC = adjoiningC;
        }

        /// <summary>
        /// Constructs a new face with 3 individual vertex points, adjoining indices and reference strings.
        /// </summary>
        /// <param name="groupCode">SD code for the face</param>
        /// <param name="indexA">Index of vertex A.</param>
        /// <param name="indexB">Index of vertex B.</param>
        /// <param name="indexC">Index of vertex C.</param>
        public GenioTriangulationFace( string groupCode, int indexA, int indexB, int indexC, int adjoiningA,
                                       int adjoiningB, int adjoiningC, string referenceA, string referenceB,
                                       string referenceC ) {
            GroupCode = groupCode;
            IndexA = indexA;
            IndexB = indexB;
            IndexC = indexC;
            AdjoiningA = adjoiningA;
            AdjoiningB = adjoiningB;
            AdjoiningC = adjoiningC;
            ReferenceA = referenceA;
            ReferenceB = referenceB;
            ReferenceC = referenceC;
        }

        /// <summary>
        /// Constructs a new face with an SD code only, you may then add vertex points and references
        /// </summary>    
        /// <param name="groupCode">SD code for the face</param>
        public GenioTriangulationFace( string groupCode ) {
            GroupCode = groupCode;
        }
    }
}
