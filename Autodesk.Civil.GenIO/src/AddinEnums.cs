/*
 * Declares enumerations for spiral types, node check states, export element and surface kinds,
 * element naming, layer and site assignments, registry hives and surface creation sources.
 */
namespace Autodesk.Civil.GenIO;


/// <summary>
/// The adding Spiral types.
/// </summary>
public enum AlignmentSpiralTypes
{
    /// <summary>
    /// Values are pinned explicitly, so reordering these members keeps each spiral type's number
    /// unchanged.
    /// </summary>
    Clothoid = 0,
    JapCubic = 1,
    SineHalfWave = 2,
    Bloss = 3,
    CubicParabola = 4,
    Sinusoidal = 5,
    BiQuadratic = 6
}

/// <summary>
/// The prospector node state.
/// </summary>
internal enum ProspectorNodeState
{
    /// <summary>
    /// Checked has the implicit value 0, so a default node state is Checked.
    /// </summary>
    Checked,
    UnChecked,
    TriState
}

public enum ElementNaming
{
    PrefixModelName,
    PostfixUniqueNumber,
    PrefixModelNameAndPostfixUniqueNumber
}

public enum ExportElementType
{
    /// <summary>
    /// Undefined is 0, the default, and later members number upward in declaration order, so
    /// inserting one shifts all that follow.
    /// </summary>
    Undefined,
    NodeParent,
    NodeFlag,
    C3DAlignment,
    CorridorStrip,
    CorridorStation,
    C3DPoints,
    C3DPointGroup,
    C3DSurface,
    C3DSite,
    C3DCorridor,
    C3DBaseLine,
    C3DBaseBaseLine,
    C3DOffsetBaseLines,
    C3DOffsetBaseLine,
    C3DHardcodedOffsetBaseLine,
    C3DBaseLineRegion,
    C3DBaseLineFeatureLines,
    C3DFeatureLinesCol,
    C3DFeatureLines,
    C3DFeatureLine,
    C3DSubAssembly,
    C3DAssembly,
    C3DAppliedAssemblies,
    C3DAppliedAssembly,
    C3DAppliedSubAssemblies,
    C3DAppliedSubAssembly,
    C3DCalculatedLink,
    C3DRoadwayLink,
    C3DCalculatedShape,
    C3DRoadwayShape
}

public enum ExportSurfaceType
{
    Undefined,
    Tin,
    TinVolume,
    Grid,
    GridVolume
}

public enum LayerAssignments
{
    FromStringWithVariables,
    Assignment,
    FromStringLabels
}

public enum RegistryHive
{
    /// <summary>
    /// DD is the default value 0.
    /// </summary>
    DD,
    HKCR,
    HKCC,
    HKCU,
    HKLM,
    HKU
}

public enum SiteAssignments
{
    FromStringWithVariables,
    Assignment,
    Siteless
}

public enum SurfaceCreationType
{
    PointFiles,
    Breaklines
}
