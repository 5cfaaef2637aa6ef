using System;
using System.Collections.Generic;
using Autodesk.CVE.Data.GenIO;
using Ignytion.Math.Core;
using Ignytion.Math.Geometry2D;

namespace Autodesk.CVE.Data.GenIO {
    /// <summary>
    /// A triangulation element consists of 3D points and their connectivity. It is possible to have 
    /// isolated points which do not have connecting faces.
    /// <para>
    /// Note that breakline edges can be internally recreated from the faces for independent triangles or
    /// they may be read directly from the connectivity information.
    /// </para>
    /// </summary>
    [Serializable]
    public class GenioTriangulation : GenioElement {
        /// <summary>
        /// Null is allowed and means no options; Name and Offset then fall back to empty and null,
        /// and GetOutputChunk writes nothing.
        /// </summary>
        private OptionTriangulation _triangulationOption;

        public OptionTriangulation TriangulationOption {
            get => _triangulationOption;
            set {
                // An invalid option is still stored so its Name and Offset stay readable, but the
                // element is flagged invalid with an error text.
                if( value != null && !value.IsValid ) {
                    LocalIsValid = false;
                    ErrorCondition = Localizer.GetString( "ErrElementHasInvalidOptions" );
                }
                _triangulationOption = value;
            }
        }

        /// <summary>
        /// The points that belong to this Triangulation.
        /// </summary>
        private readonly List<Vec3D> _points = new List<Vec3D>();

        /// <summary>
        /// Gets a reference to the internal points array.
        /// </summary>
        public List<Vec3D> Points => _points;

        /// <summary>
        /// The faces that make up the triangulation.
        /// </summary>
        private readonly List<GenioTriangulationFace> _faces = new List<GenioTriangulationFace>();

        /// <summary>
        /// Gets a reference to the internal faces array.
        /// </summary>
        public List<GenioTriangulationFace> Faces => _faces;

        /// <summary>
        /// The Breakline edges for the surface. These are read directly if the triangles have adjoining
        /// faces, otherwise they are recreated from the 3D faces.
        /// </summary>
        private readonly List<GenioBreaklineEdge> _breakLineEdges = new List<GenioBreaklineEdge>();

        /// <summary>
        /// Gets a reference to the internal breakline edges array.
        /// </summary>
        public List<GenioBreaklineEdge> BreaklineEdges => _breakLineEdges;

        /// <summary>
        /// Creates an empty Triangulation with a default name.
        /// </summary>
        public GenioTriangulation() {
        }

        /// <summary>
        /// Creates an empty Triangulation with the given options.
        /// </summary>
        public GenioTriangulation( OptionTriangulation option ) {
            TriangulationOption = option;
        }

        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public override GenioFileOffset Offset => _triangulationOption?.Offset;

        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public override void Clear( bool clearListItems ) {
            // Breakline edges hold indices into _points, so they are cleared together with points
            // and faces and never kept against a new point list.
            _breakLineEdges.Clear();
            _points.Clear();
            _faces.Clear();

            base.Clear( clearListItems );
        }

        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public override GenioElementType ElementType => GenioElementType.MXTriangleString;

        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public override bool IsSupported => true;

        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public override string Name => _triangulationOption == null ? string.Empty : _triangulationOption.Name;

        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public override int RecordCount => _points.Count;

        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public override Boundary Boundary2D {
            // Returns null rather than an empty Boundary when there are no points, so callers must
            // check for null.
            get {
                if( _points.Count == 0 ) {
                    return null;
                }
                Boundary bounds = new Boundary();
                foreach( Vec3D p in _points ) {
                    bounds.Apply( p );
                }
                return bounds;
            }
        }

        /// <summary>
        /// Validates that this Triangulation is using the default GENIO formatting and flags it as invalid if it isn't.
        /// </summary>
        public void DefaultTriangulationFormatValidation() {
            // The format string must match the header GetOutputChunk writes, otherwise a
            // triangulation read from this library fails its own check.
            OptionFormat compare = new OptionFormat( "001FORMAT(9I8/6A4,I8/5(3D23.17/),2D23.17)",0,0 );
            if ( !LocalFormatOption.Compare( compare ) ) {
                LocalIsValid = false;
                ErrorCondition = Localizer.GetString( "ErrTriangulationNotDefaultFormat" );
            }

        }

        /// <summary>
        /// Reads a Triangulation optimised for performance and doesn't re-write Vec3D and Vec2D objects
        /// and therefore can't be used to write back the DTM.
        /// </summary>
        public override bool ReadOptimized( string fileName, bool skipNull, bool skipPointRefs, bool skipAdjoining,
                                   GenioElement.TriangulationEventTrigger progressEvent ) {
            // Clearing first makes repeated reads replace the data rather than append to it.
            Clear( false );
            CreateElementReader( fileName );

            // Each triangle takes eight lines: one adjoining line, one label line, three point
            // lines and three trailing lines.
            int numLoops = _triangulationOption.NumTriangles;

            string statusLoopStatement = Name + " : Optimising Points";

            // Keys are the raw point lines, so two vertices merge only when their text matches
            // exactly; the same coordinate written another way gives a second point.
            System.Collections.Hashtable hash = new System.Collections.Hashtable( numLoops * 3 );

            LocalIsValidRead = true;

            int[] tempIndices = new int[3];

            // The reader is closed in finally, so a malformed line that throws does not leave
            // the file open.
            try {
                for( int i = 0; i < numLoops; i++ ) {
                    //Read as much as possible for this face
                    if( skipAdjoining ) {
                        // The line is still consumed when adjoining data is skipped so the reader
                        // stays in step with the eight-line record.
                        LocalElementReader.ReadLine();
                    } else {
                        //Read the adjoining indices first
                        string line = LocalElementReader.ReadLine();
                        string[] adjoiningFields = new string[3];
                        // The adjoining indices sit in 8-character columns; a blank column becomes -1,
                        // and a non-numeric column throws FormatException from int.Parse.
                        adjoiningFields[0] = line.Substring( 0, 8 ).Trim();
                        adjoiningFields[1] = line.Substring( 8, 8 ).Trim();
                        adjoiningFields[2] = line.Substring( 16, 8 ).Trim();
                        for( int j = 0; j < 3; j++ ) {
                            tempIndices[j] = -1;
                            if( !string.IsNullOrEmpty( adjoiningFields[j] ) ) {
                                tempIndices[j] = int.Parse( adjoiningFields[j],
                                                            System.Globalization.CultureInfo.InvariantCulture );
                            }
                        }
                    }

                    string[] refs = new string[3];

                    string referenceLine = LocalElementReader.ReadLine();
                    // The group code is in columns 12 to 15 and is read even when the point references
                    // are skipped.
                    string label = referenceLine.Substring( 12, 4 );
                    if( !skipPointRefs ) {
                        //Now read the Point references
                        refs[0] = referenceLine.Substring( 0, 4 );
                        refs[1] = referenceLine.Substring( 4, 4 );
                        refs[2] = referenceLine.Substring( 8, 4 );
                    }

                    //Read the Points but check if any are null
                    string[] pointsRead = new string[3];

                    for( int j = 0; j < 3; j++ ) {
                        pointsRead[j] = LocalElementReader.ReadLine();
                    }
                    bool isNull = false;

                    double[] z = new double[3];

                    // A height of -999 or -999.9 marks a null point; one null vertex drops the whole
                    // face here, unlike Read, which drops a face only when all three are null.
                    if( skipNull ) {
                        for( int j = 0; j < 3; j++ ) {
                            // Z starts at column 46, after the two 23-character X and Y fields, and
                            // runs to the end of the line.
                            z[j] = Conversion.GetGenioDouble( pointsRead[j].Substring( 46 ) );
                            if( z[j] == -999 || z[j] == -999.9 ) {
                                isNull = true;
                                break;
                            }
                        }
                    } else {
                        for( int j = 0; j < 3; j++ ) {
                            z[j] = Conversion.GetGenioDouble( pointsRead[j].Substring( 46 ) );
                        }
                    }

                    // Points are added only for faces that are kept, so a null height never enters
                    // _points through a dropped face.
                    if( !isNull ) {
                        //Read the Points and insert them into the array.
                        int[] points = new int[3];

                        for( int j = 0; j < 3; j++ ) {
                            // A shared point keeps the index of its first appearance, so later faces
                            // can point back to earlier points.
                            if( hash.ContainsKey( pointsRead[j] ) ) {
                                points[j] = (int)hash[pointsRead[j]];
                            } else {
                                _points.Add( new Vec3D( Conversion.GetGenioDouble( pointsRead[j].Substring( 0, 23 ) ),
                                                        Conversion.GetGenioDouble( pointsRead[j].Substring( 23, 23 ) ),
                                                        z[j] ) );
                                points[j] = _points.Count - 1;
                                hash.Add( pointsRead[j], points[j] );
                            }
                        }

                        GenioTriangulationFace triFace;

                        //Just to be sure, Nothing is ever as simple as it seems.
                        // Reversed to C, B, A, the edges AB, BC and CA become the read BC, AB and CA,
                        // so their adjoining indices and references follow in that order.
                        if( ReverseFaceOrder( _points[points[0]], _points[points[1]], _points[points[2]] ) ) {
                            if( !skipPointRefs ) {
                                if( !skipAdjoining ) {
                                    triFace = new GenioTriangulationFace( label, points[2], points[1], points[0],
                                                                          tempIndices[1], tempIndices[0], tempIndices[2],
                                                                          refs[1], refs[0], refs[2] );
                                } else {
                                    triFace = new GenioTriangulationFace( label, points[2], points[1], points[0], refs[1],
                                                                          refs[0], refs[2] );
                                }
                            } else {
                                if( !skipAdjoining ) {
                                    triFace = new GenioTriangulationFace( label, points[2], points[1], points[0],
                                                                          tempIndices[1], tempIndices[0], tempIndices[2] );
                                } else {
                                    triFace = new GenioTriangulationFace( label, points[2], points[1], points[0] );
                                }
                            }
                        } else {
                            if( !skipPointRefs ) {
                                if( !skipAdjoining ) {
                                    triFace = new GenioTriangulationFace( label, points[0], points[1], points[2],
                                                                          tempIndices[0], tempIndices[1], tempIndices[2],
                                                                          refs[0], refs[1], refs[2] );
                                } else {
                                    triFace = new GenioTriangulationFace( label, points[0], points[1], points[2], refs[0],
                                                                          refs[1], refs[2] );
                                }
                            } else {
                                if( !skipAdjoining ) {
                                    triFace = new GenioTriangulationFace( label, points[0], points[1], points[2],
                                                                          tempIndices[0], tempIndices[1], tempIndices[2] );
                                } else {
                                    triFace = new GenioTriangulationFace( label, points[0], points[1], points[2] );
                                }
                            }
                        }

                        _faces.Add( triFace );
                    }

                    //Read in the remaining NumRecords from the file
                    for( int j = 0; j < 3; j++ ) {
                        LocalElementReader.ReadLine();
                    }

                    // Progress is reported on the first triangle and every 25000th after it;
                    // progressEvent must not be null.
                    if( i % 25000 == 0 ) {
                        progressEvent( statusLoopStatement, _points.Count, numLoops * 3 );
                    }
                }
            } finally {
                CloseReader();
            }

            hash.Clear();
            // A zero total tells the listener the read has finished.
            progressEvent( Name, 0, 0 );

            return LocalIsValidRead;
        }

        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public override bool Read( string fileName, bool skipNull, bool skipPointRefs, bool skipAdjoining,
                                   GenioElement.TriangulationEventTrigger progressEvent ) {
            // Unlike ReadOptimized, every face gets its own three points with no sharing, so the
            // points can be written back exactly as read.
            Clear( false );
            CreateElementReader( fileName );

            int numLoops = _triangulationOption.NumTriangles;

            string statusLoopStatement = Name + " : Reading Points";

            LocalIsValidRead = true;

            int allPointsCounter = 0;

            int[] tempIndices = new int[3];

            // The reader is closed in finally, so a malformed line that throws does not leave
            // the file open.
            try {
                for( int i = 0; i < numLoops; i++ ) {
                    //Read as much as possible for this face
                    if( skipAdjoining ) {
                        LocalElementReader.ReadLine();
                    } else {
                        //Read the adjoining indices first
                        string line = LocalElementReader.ReadLine();
                        string[] adjoiningFields = new string[3];
                        adjoiningFields[0] = line.Substring( 0, 8 ).Trim();
                        adjoiningFields[1] = line.Substring( 8, 8 ).Trim();
                        adjoiningFields[2] = line.Substring( 16, 8 ).Trim();
                        for( int j = 0; j < 3; j++ ) {
                            tempIndices[j] = -1;
                            if( !string.IsNullOrEmpty( adjoiningFields[j] ) ) {
                                tempIndices[j] = int.Parse( adjoiningFields[j],
                                                            System.Globalization.CultureInfo.InvariantCulture );
                            }
                        }
                    }

                    string[] refs = new string[3];
                    string referenceLine = LocalElementReader.ReadLine();
                    string label = referenceLine.Substring( 12, 4 );
                    if( !skipPointRefs ) {
                        //Now read the Point references
                        refs[0] = referenceLine.Substring( 0, 4 );
                        refs[1] = referenceLine.Substring( 4, 4 );
                        refs[2] = referenceLine.Substring( 8, 4 );
                    }

                    //Read the Points but check if any are null
                    string[] pointsRead = new string[3];

                    for( int j = 0; j < 3; j++ ) {
                        pointsRead[j] = LocalElementReader.ReadLine();
                    }
                    // Null heights are counted rather than acted on at once; a face is dropped only
                    // when all three vertices are null.
                    int numNull = 0;

                    double[] z = new double[3];

                    if( skipNull ) {
                        for( int j = 0; j < 3; j++ ) {
                            z[j] = Conversion.GetGenioDouble( pointsRead[j].Substring( 46 ) );
                            if( z[j] == -999 || z[j] == -999.9 ) {
                                numNull++;
                            }
                        }
                    } else {
                        for( int j = 0; j < 3; j++ ) {
                            z[j] = Conversion.GetGenioDouble( pointsRead[j].Substring( 46 ) );
                        }
                    }

                    // Points with a null height are still stored when other vertices of the face are
                    // valid; GetMinMaxBoundary skips them later.
                    if( numNull != 3 ) {
                        //Read the Points and insert them into the array.
                        for( int j = 0; j < 3; j++ ) {
                            _points.Add( new Vec3D( Conversion.GetGenioDouble( pointsRead[j].Substring( 0, 23 ) ),
                                                    Conversion.GetGenioDouble( pointsRead[j].Substring( 23, 23 ) ), z[j] ) );
                        }

                        // Indices come from allPointsCounter, which grows by three per kept face, so
                        // face n uses points 3n, 3n+1 and 3n+2.
                        GenioTriangulationFace triFace;

                        //Did it this way to avoid complications with indices with null points
                        if( !skipPointRefs ) {
                            if( !skipAdjoining ) {
                                triFace = new GenioTriangulationFace( label, allPointsCounter, allPointsCounter + 1,
                                                                      allPointsCounter + 2, tempIndices[0], tempIndices[1],
                                                                      tempIndices[2], refs[0], refs[1], refs[2] );
                            } else {
                                triFace = new GenioTriangulationFace( label, allPointsCounter, allPointsCounter + 1,
                                                                      allPointsCounter + 2, refs[0], refs[1], refs[2] );
                            }
                        } else {
                            if( !skipAdjoining ) {
                                triFace = new GenioTriangulationFace( label, allPointsCounter, allPointsCounter + 1,
                                                                      allPointsCounter + 2, tempIndices[0], tempIndices[1],
                                                                      tempIndices[2] );
                            } else {
                                triFace = new GenioTriangulationFace( label, allPointsCounter, allPointsCounter + 1,
                                                                      allPointsCounter + 2 );
                            }
                        }


                        _faces.Add( triFace );

                        // Advanced only for kept faces so the counter always equals _points.Count.
                        allPointsCounter += 3;
                    }

                    //Read in the remaining NumRecords from the file
                    for( int j = 0; j < 3; j++ ) {
                        LocalElementReader.ReadLine();
                    }


                    if( i % 25000 == 0 ) {
                        progressEvent( statusLoopStatement, _points.Count, numLoops * 3 );
                    }
                }
            } finally {
                CloseReader();
            }

            progressEvent( Name, 0, 0 );
            return LocalIsValidRead;
        }

        /// <summary>
        /// There are many reasons for this, and we do not attempt to describe them all here. Suffice to say
        /// that it isn't critical in GENIO that all faces be defined clockwise. If it is of importance to you
        /// then you may invoke this to check which order has been defined already and re-order them
        /// as required if you wish to regimentalise them.
        /// </summary>
        public static bool ReverseFaceOrder( Vec3D p1, Vec3D p2, Vec3D p3 ) {
            // The sign of the 2D cross product gives the winding; a negative value means clockwise
            // in X/Y, for example (0,0),(0,1),(1,0) gives -1 and is reversed. A degenerate face
            // gives 0 and is left unchanged.
            return (p2.X - p1.X) * (p3.Y - p1.Y) - (p3.X - p1.X) * (p2.Y - p1.Y) < 0;
        }

        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public override bool CanBuild( GenioBuildTarget target ) {
            // A surface needs at least one face and three points to be built.
            if( _points.Count < 3 ) {
                return false;
            }
            if( _faces.Count < 1 ) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public override Vec3D GetCoordinate( int index ) {
            // The index is not checked; out-of-range values throw from the list.
            return _points[index];
        }

        /// <summary>
        /// Gets the bounds of the Triangulation in X and Y
        /// </summary>
        /// <returns>A double array containing x_min,y_min,x_max,y_max</returns>
        private double[] GetMinMaxBoundary() {
            // Order is x_min, y_min, x_max, y_max. With no usable points the values stay at
            // MaxValue and MinValue.
            double[] minMax = new double[4];
            minMax[0] = double.MaxValue;
            minMax[1] = double.MaxValue;
            minMax[2] = double.MinValue;
            minMax[3] = double.MinValue;

            for( int i = 0; i < _points.Count; i++ ) {
                // Null-height points are left out so the header bounds cover only real survey
                // data.
                if( _points[i].Z == -999 || _points[i].Z == -999.9 ) {
                    continue;
                }
                if( _points[i].X < minMax[0] ) {
                    minMax[0] = _points[i].X;
                }
                if( _points[i].Y < minMax[1] ) {
                    minMax[1] = _points[i].Y;
                }
                if( _points[i].X > minMax[2] ) {
                    minMax[2] = _points[i].X;
                }
                if( _points[i].Y > minMax[3] ) {
                    minMax[3] = _points[i].Y;
                }
            }
            return minMax;
        }

        /// <summary>
        /// Creates a unique signature for any Edge based on its coordinates. This is required because the same
        /// breakline may be used multiple times and it is impractical to create a full dictionary type structure from
        /// this data.
        /// </summary>
        /// <param name="edge"></param>
        /// <returns>A unique signature string.</returns>
        private string CreateBreaklineEdgeSignature( GenioBreaklineEdge edge ) {
            // The reference is part of the signature, so the same edge under two references gives
            // two breaklines.
            System.Text.StringBuilder sb = new System.Text.StringBuilder( edge.Reference );
            double lengthA = _points[edge.IndexA].GetLength();
            double lengthB = _points[edge.IndexB].GetLength();
            string pointA = _points[edge.IndexA].ToString();
            string pointB = _points[edge.IndexB].ToString();
            // The two endpoints are ordered by their distance from the origin, then by their text
            // at equal distance, so AB and BA give the same signature.
            if( lengthB > lengthA || (lengthB == lengthA && string.CompareOrdinal( pointA, pointB ) < 0) ) {
                sb.Append( pointA );
                sb.Append( pointB );
            } else {
                sb.Append( pointB );
                sb.Append( pointA );
            }
            return sb.ToString();
        }

        /// <summary>
        /// Generates the surface Breaklines from the Faces. 
        /// <para>Duplicates are removed by creating a string signature from the coordinates and the reference string
        /// and then removing duplicate signatures.</para>
        /// </summary>
        /// <returns>True if the operation successful, false otherwise.</returns>
        public override bool GenerateSurfaceBreaklines( GenioElement.TriangulationEventTrigger progressEvent ) {
            // Returns false without clearing the old edges when there is nothing to build from.
            if( _faces.Count == 0 || _points.Count == 0 ) {
                return false;
            }

            _breakLineEdges.Clear();
            // Each face can give at most three edges, so this capacity never needs to grow.
            _breakLineEdges.Capacity = _faces.Count * 3;

            List<GenioBreaklineEdge> tempEdges = new List<GenioBreaklineEdge>( _breakLineEdges.Capacity );

            string statusLoopStatement = Name + " : Collect Edges";

            for( int i = 0; i < _faces.Count; i++ ) {
                //Check edge AB
                string reference = (_faces[i].ReferenceA ?? string.Empty).Trim();
                if( !string.IsNullOrEmpty( reference ) ) {
                    tempEdges.Add( new GenioBreaklineEdge( _faces[i].IndexA, _faces[i].IndexB, reference ) );
                }

                //Check edge BC
                reference = (_faces[i].ReferenceB ?? string.Empty).Trim();
                if( !string.IsNullOrEmpty( reference ) ) {
                    tempEdges.Add( new GenioBreaklineEdge( _faces[i].IndexB, _faces[i].IndexC, reference ) );
                }

                //Check edge CA
                reference = (_faces[i].ReferenceC ?? string.Empty).Trim();
                if( !string.IsNullOrEmpty( reference ) ) {
                    tempEdges.Add( new GenioBreaklineEdge( _faces[i].IndexC, _faces[i].IndexA, reference ) );
                }

                if( i % 25000 == 0 ) {
                    progressEvent( statusLoopStatement, i, _faces.Count );
                }
            }

            tempEdges.TrimExcess();

            //Remove duplicates
            statusLoopStatement = Name + " : Edge Signatures";

            // Built while _breakLineEdges is still empty, so the starting size is zero and the
            // table grows as it fills.
            System.Collections.Hashtable hash = new System.Collections.Hashtable( _breakLineEdges.Count );

            for( int i = 0; i < tempEdges.Count; i++ ) {
                string signature = CreateBreaklineEdgeSignature( tempEdges[i] );
                // The first edge with a signature wins; later copies are dropped, so input order
                // decides which direction an edge keeps.
                if( !hash.ContainsKey( signature ) ) {
                    hash.Add( signature, i );
                    _breakLineEdges.Add( tempEdges[i] );
                }
                if( i % 25000 == 0 ) {
                    progressEvent( statusLoopStatement, i, tempEdges.Count );
                }
            }
            _breakLineEdges.TrimExcess();
            hash.Clear();
            tempEdges.Clear();
            progressEvent( Name, 0, 0 );

            return true;
        }

        /// <summary>
        /// Adds a 3D Point to the Triangulation.
        /// </summary>
        /// <param name="p">Point to add.</param>
        /// <returns>The number of Points in this surface.</returns>
        public int AddPoint( Vec3D p ) {
            // Returns the count, not the index; the index of the new point is the returned value
            // minus one.
            _points.Add( p );
            return _points.Count;
        }


        /// <summary>
        /// Adds a Face to the Triangulation.
        /// </summary>
        /// <param name="f">Face to add.</param>
        /// <returns>The number of Faces in this surface.</returns>
        public int AddFace( GenioTriangulationFace f ) {
            _faces.Add( f );
            return _faces.Count;
        }

        /// <summary>
        /// Writes the triangulation out as a GENIO text chunk.
        /// </summary>
        public override string GetOutputChunk( bool includeFormatOrderAngle ) {
            // Without options there is no name or type, so nothing is written.
            if( _triangulationOption == null ) {
                return string.Empty;
            }

            // TRIN is the default label; only the two iso-pachyte types change it.
            string label = "TRIN";

            switch( _triangulationOption.TriangulationType ) {
                case GenioTriangulationType.FullIsoPachyte:
                    label = "ISOS";
                    break;
                case GenioTriangulationType.PartialIsoPachyte:
                    label = "QISO";
                    break;
            }

            // Bounds are cast to int in the header, which cuts off the fraction; for example
            // 1234.9 becomes 1234.
            double[] minMax = GetMinMaxBoundary();

            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            // The name is padded to four characters on the left.
            sb.AppendFormat(
                            System.Globalization.CultureInfo.InvariantCulture,
                            "001FORMAT(9I8/6A4,I8/5(3D23.17/),2D23.17)\n090,{0,-4},{1},7709,{2,8},{3,8},{4,8},{5,8},{6,8},\n",
                            _triangulationOption.Name, label, _faces.Count, (int)minMax[0], (int)minMax[1],
                            (int)minMax[2], (int)minMax[3] );

            for( int i = 0; i < _faces.Count; i++ ) {
                GenioTriangulationFace face = _faces[i];
                // A blank group is written as four spaces to keep the fixed column layout.
                string group = face.GroupCode;
                if( string.IsNullOrEmpty( group ) ) {
                    group = "    ";
                }
                // Each face takes eight lines, matching what Read expects: adjoining indices padded
                // to 8 plus six zero fields, the group code at column 12, three point lines built
                // from 23-character D fields, and three zero lines. References are not written, so
                // breaklines do not survive a round trip.
                sb.AppendFormat(
                                "{0,8}{1,8}{2,8}       0       0       0       0       0       0\n            {3,4}               0\n{4}{5}{6}\n{7}{8}{9}\n{10}{11}{12}\n0.00000000000000000D+000.00000000000000000D+000.00000000000000000D+00\n0.00000000000000000D+000.00000000000000000D+000.00000000000000000D+00\n0.00000000000000000D+000.00000000000000000D+00\n",
                                face.AdjoiningA, face.AdjoiningB,
                                face.AdjoiningC, group,
                                GenioFormatter.AsD2317( _points[face.IndexA].X ),
                                GenioFormatter.AsD2317( _points[face.IndexA].Y ),
                                GenioFormatter.AsD2317( _points[face.IndexA].Z ),
                                GenioFormatter.AsD2317( _points[face.IndexB].X ),
                                GenioFormatter.AsD2317( _points[face.IndexB].Y ),
                                GenioFormatter.AsD2317( _points[face.IndexB].Z ),
                                GenioFormatter.AsD2317( _points[face.IndexC].X ),
                                GenioFormatter.AsD2317( _points[face.IndexC].Y ),
                                GenioFormatter.AsD2317( _points[face.IndexC].Z ) );
            }

            return sb.ToString();
        }
    }
}
