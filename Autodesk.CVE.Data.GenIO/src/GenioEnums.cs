/*
 * Declares the library's enumerations: element kinds, build targets, discontinuity marks, error
 * reasons, geometry string codes, model status, angle units, triangulation types, FORMAT node
 * kinds and alignment entity classes. Many members are aliases that share a value with an earlier
 * member. Such aliases compare equal, a switch can hold a case for only one of them, and ToString
 * on such a value may return any of its names.
 */
namespace Autodesk.CVE.Data.GenIO
{
    /// <summary>
    /// The kinds of GENIO element. The library, the import and the debug form name some kinds
    /// differently; those names are aliases of one value.
    /// </summary>
    public enum GenioElementType
    {
        /// <summary>
        /// Unknown is 0, so an element type field that was never assigned reads as Unknown.
        /// </summary>
        Unknown = 0,
        ModelName,
        MajorOptionHorizontalAlignment,
        MajorOptionVerticalAlignment,
        PointString,
        /// <summary>
        /// An alias takes the value of the member it names, and the next plain member continues
        /// counting from there. For example, PointString is 4 and FeaturePoints is also 4, so
        /// FeatureString becomes 5.
        /// </summary>
        FeaturePoints = PointString,
        FeatureString,
        Feature = FeatureString,
        ContourString,
        Contour = ContourString,
        GroundShot = ContourString,
        OsppString,
        FeaturePolygon = OsppString,
        CrossSectionString,
        CrossSection = CrossSectionString,
        TextString,
        Text = TextString,
        SurveyStationString,
        SurveyStation = SurveyStationString,
        SurveyObservationString,
        SurveyObservation = SurveyObservationString,
        SurveyObjectString,
        SurveyObject = SurveyObjectString,
        CadastreString,
        Cadastre = CadastreString,
        AreaString,
        Area = AreaString,
        EndAreaString,
        EndArea = EndAreaString,
        VolumeString,
        Volume = VolumeString,
        SchemeVolumeString,
        SchemeVolume = SchemeVolumeString,
        MXMasterString,
        MasterString = MXMasterString,
        MasterAlignment = MXMasterString,
        MXGeometryString,
        GeometryString = MXGeometryString,
        Geometry = MXGeometryString,
        MXInterfaceString,
        InterfaceString = MXInterfaceString,
        Interface = MXInterfaceString,
        MXLongSectionString,
        LongSectionString = MXLongSectionString,
        Longsection = MXLongSectionString,
        MXMassHaulString,
        MassHaulString = MXMassHaulString,
        MassHaul = MXMassHaulString,
        MXTriangleString,
        TriangulationString = MXTriangleString,
        Triangle = MXTriangleString,
        Triangulation = MXTriangleString,
        /// <summary>
        /// Counting on from MXTriangleString at 23, FeatureBreakline is 24 and GobSurface is 27.
        /// All values here are implicit, so inserting a member shifts every value after it.
        /// </summary>
        FeatureBreakline,
        DotCell,
        LcpDtm,
        GobSurface,
        // Drawing object kinds offered by the import form's select-by-type box.
        BreakLines,
        BreakLinePoints,
        PointMonuments,
        Gradelines,
        ArtificialStructureLines,
        ArtificialStructurePoints,
        ContourLines,
        ContourLabels,
        PointNumbers,
        TINSurfaces,
        TINSurfaceStructure,
        TerrainModelStructure,
        Alignments,
        LandProfileStructureLines,
        LandProfileStructurePoints,
        LandProfiles,
        LandProfilePoints,
        FeatureLines,
        FeatureLinePoints,
        LandXSection
    }

    /// <summary>The program an element is built for; the civil host and Any are one target.</summary>
    public enum GenioBuildTarget
    {
        /// <summary>
        /// The default value 0 is shared by the civil host, Any, CivilMap and ExistingGround, so
        /// these four names cannot be told apart. Dynamite and DynamiteVSP are both 1.
        /// </summary>
        AutodeskCivil3D = 0,
        Any = AutodeskCivil3D,
        CivilMap = AutodeskCivil3D,
        ExistingGround = AutodeskCivil3D,
        Dynamite,
        DynamiteVSP = Dynamite
    }

    /// <summary>
    /// CreateDiscontinuities in GenioElement assigns one of these per record and counts Start
    /// entries. GetDisconSegmentPoints splits segments only after a Start.
    /// </summary>
    public enum GenioDiscontinuity
    {
        None = 0,
        Start,
        End,
        Corner
    }

    /// <summary>
    /// Format is 0. GenioElement's format checks use it, and GenioModel and Model share one value,
    /// as do GenioElement and Element.
    /// </summary>
    public enum GenioErrorReason
    {
        Format = 0,
        Generation,
        LabelSetStyle,
        Query,
        ExpressionParser,
        Reader,
        GenioGeometry,
        GenioModel,
        Model = GenioModel,
        GenioElement,
        Element = GenioElement
    }

    /// <summary>
    /// Horizontal codes of geometry strings; the import's Fixed* names alias the codes the
    /// library reads, and records with no code are ignored.
    /// </summary>
    public enum GenioAlignmentEntityType
    {
        /// <summary>
        /// NoCode and Ignore are 0 and None is 1, so here None is a separate code from the default.
        /// This differs from GenioProfileEntityType.
        /// </summary>
        NoCode = 0,
        Ignore = NoCode,
        None,
        Straight,
        FixedLine = Straight,
        Arc,
        FixedCurve = Arc,
        Spiral,
        FixedSpiral = Spiral,
        SpiralClothoid,
        FixedClothoidSpiral = SpiralClothoid,
        SpiralBloss,
        FixedBlossSpiral = SpiralBloss,
        SpiralCubicParabola,
        FixedCubicParabolaSpiral = SpiralCubicParabola,
        SpiralBiQuadratic,
        FixedBiQuadraticSpiral = SpiralBiQuadratic,
        SpiralSine,
        FixedSineHalfWaveSpiral = SpiralSine,
        /// <summary>
        /// InvalidCode is 10, one past SpiralSine at 9.
        /// </summary>
        InvalidCode
    }

    /// <summary>Vertical codes of geometry strings, with the import's names as aliases.</summary>
    public enum GenioProfileEntityType
    {
        /// <summary>
        /// In this enum None and Ignore are both aliases of NoCode at 0, so the default value
        /// already reads as None.
        /// </summary>
        NoCode = 0,
        None = NoCode,
        Ignore = NoCode,
        Midpoint,
        Grade,
        FreeLine = Grade,
        FixedGrade,
        FixedLine = FixedGrade,
        Curve,
        FreeParabola = Curve,
        CircularCurve,
        QuadX,
        FixedParabola = QuadX,
        FirstRecord,
        LastRecord
    }

    public enum GenioModelStatus
    {
        /// <summary>
        /// Ok and CompleteModel are 0, so a status that was never assigned reads as complete.
        /// </summary>
        Ok = 0,
        CompleteModel = Ok,
        Empty,
        EmptyModel = Empty,
        Mixed,
        MixedDimensions = Mixed,
        AllInvalid,
        AllUnsupported,
        AllUnavailable,
        MissingGeofStatement,
        UnsupportedCoordinateSystem
    }

    /// <summary>
    /// Normal is 0, the default angle type.
    /// </summary>
    public enum OptionAngleType
    {
        Normal = 0,
        Radians,
        Degrees,
        Grads,
        Dms,
        Quads
    }

    public enum GenioTriangulationType
    {
        Standard = 0,
        FullIsoPachyte,
        PartialIsoPachyte
    }

    /// <summary>
    /// No values are written out, so Integer is 0 and Group is 7.
    /// </summary>
    public enum OptionFormatNodeType
    {
        Integer,
        Alpha,
        Double,
        Exponent,
        Float,
        Skip,
        NewLine,
        Group
    }

    /// <summary>
    /// Each group member names, in order, the sequence of tangent, curve and spiral parts it
    /// combines.
    /// </summary>
    public enum GenioHorizontalAlignmentEntityType
    {
        Tangent,
        Curve,
        Spiral,
        CurveSpiralGroup,
        CurveSpiralSpiralGroup,
        SpiralCurveGroup,
        SpiralCurveSpiralCurveSpiralGroup,
        SpiralCurveSpiralGroup,
        SpiralCurveSpiralSpiralCurveSpiralGroup,
        SpiralSpiralGroup,
        SpiralSpiralCurveGroup,
        SpiralTangentGroup,
        SpiralTangentSpiralGroup,
        TangentSpiralGroup
    }

    public enum GenioHorizontalAlignmentEntityConstraintType
    {
        Fixed,
        Floating,
        Free
    }

    public enum GenioHorizontalAlignmentEntityCurveConstraintType
    {
        Invalid,
        ThreePoints,
        CenterRadius,
        CenterPassthroughPoint,
        Radius,
        PassThrough,
        BestFit
    }

    public enum GenioHorizontalAlignmentEntityTangentConstraintType
    {
        Invalid,
        TwoPoints,
        ThroughPoint,
        None
    }

    public enum GenioHorizontalAlignmentEntitySpiralType
    {
        Invalid,
        Clothoid,
        Bloss,
        CubicParabola,
        BiQuadratic,
        SineHalfWave
    }

    /// <summary>
    /// Invalid is the only member, and therefore also the default.
    /// </summary>
    public enum GenioHorizontalAlignmentEntitySpiralConstraintType
    {
        Invalid
    }

    public enum GenioVerticalAlignmentEntityType
    {
        /// <summary>
        /// Undefined is 0, the default vertical entity type.
        /// </summary>
        Undefined,
        Tangent,
        CurveCircular,
        CurveSymmetricParabola,
        CurveAsymmetricParabola
    }

    public enum GenioVerticalAlignmentEntityConstraintType
    {
        Fixed,
        Free
    }

    public enum GenioVerticalAlignmentEntityCurveType
    {
        Crest,
        Sag
    }
}
