/*
 * Holds one sample of alignment and profile data at a station: its coordinate, station, bearing,
 * grade and two radii, plus two codes and three integer identifiers. The constructor calls
 * Initialize, which sets both codes to empty strings and the three integers to -1. The numeric
 * fields keep their default of zero. GetDeepCopy builds a new sample and copies every property
 * into it.
 */
using Autodesk.AutoCAD.Geometry;
using System;

namespace Autodesk.Civil.GenIO
{
    // Alignment Station Data Type
    internal class AlignmentStationSample
    {
        internal Point3d  Coordinate            { get; set; }
        internal double     Station             { get; set; }
        internal double     Bearing             { get; set; }
        internal double     Grade               { get; set; }
        internal double     AlignmentRadius     { get; set; }
        internal double     ProfileRadius       { get; set; }

        internal string    CivAlignmentMxHcode     { get; set; }
        internal string    CivProfileMxVcode       { get; set; }
        internal int    CivAlignmentEntityId    { get; set; }
        internal int    CivAlignmentSubEntityIndex { get; set; }
        internal int    CivProfileEntityIndex   { get; set; }

        internal AlignmentStationSample()
        {
            Initialize();
        }
        internal void Initialize()
        {
            CivAlignmentMxHcode = "";
            CivProfileMxVcode = "";
            // The three integers start at -1 rather than the default 0.
            CivProfileEntityIndex = -1;
            CivAlignmentEntityId = -1;
            CivAlignmentSubEntityIndex = -1;
        }

        internal AlignmentStationSample GetDeepCopy()
        {
            // The object initializer runs after the constructor, so the copied values replace the
            // ones Initialize set.
            var returnValue = new AlignmentStationSample()
            {
                Station         = Station,
                Bearing         = Bearing,
                Grade           = Grade,
                AlignmentRadius = AlignmentRadius,
                ProfileRadius   = ProfileRadius,
                Coordinate      = new Point3d(x:Coordinate.X,y:Coordinate.Y,z:Coordinate.Z)
            };
            returnValue.CivAlignmentEntityId       = CivAlignmentEntityId;
            returnValue.CivAlignmentSubEntityIndex = CivAlignmentSubEntityIndex;
            returnValue.CivProfileEntityIndex      = CivProfileEntityIndex;
            // .NET strings are immutable, so the copy can share these references and no change
            // made through one sample shows up in the other.
            returnValue.CivAlignmentMxHcode        = CivAlignmentMxHcode;
            returnValue.CivProfileMxVcode          = CivProfileMxVcode;
            return returnValue;
        }

    } //class
} //ns
