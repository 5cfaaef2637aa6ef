/*
 * Turns grouped horizontal alignment geometry into comma-separated text records. Each group class
 * holds arc, spiral and tangent values that callers set. Its GetOutputChunk writes the group's own
 * 301 and 305 records, then appends what the previous and next entities give through
 * GetOutputChunkAdditionAsFromPrevious and GetOutputChunkAdditionAsFromNext, so one group's chunk
 * can carry values owned by its neighbours. Every number is formatted with the invariant culture,
 * and infinite arc radii are written as 999999.9. The whole chunk, neighbour text included, is
 * then forced to the letter case the caller asks for, while the lone spiral entity writes no text
 * of its own.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;


namespace Autodesk.CVE.Data.GenIO
{
	// These are for Re lines

	public class GenioHorizontalAlignmentEntityGroupSCSCS : GenioHorizontalAlignmentEntity
	{
		/// <summary>
		/// These spiral type values back the Spiral1Type to Spiral3Type properties; the output
		/// methods pass them to GetSpiralTypeChar to get the letter that follows L or T in each
		/// length field.
		/// </summary>
		private GenioHorizontalAlignmentEntitySpiralType _spiral1Type;
		private GenioHorizontalAlignmentEntitySpiralType _spiral2Type;
		private GenioHorizontalAlignmentEntitySpiralType _spiral3Type;
		public bool Arc1IsClockwise { get; set; }
		public double Arc1Radius { get; set; }
		public double Arc1EndEasting { get; set; }
		public double Arc1EndNorthing { get; set; }
		public bool Arc2IsClockwise { get; set; }
		public double Arc2Radius { get; set; }
		public double Spiral1A { get; set; }
		public double Spiral1Length { get; set; }
		public GenioHorizontalAlignmentEntitySpiralType Spiral1Type
		{
			get { return _spiral1Type; }
			set { _spiral1Type = value; }
		}
		public double Spiral2A { get; set; }
		public double Spiral2Length { get; set; }
		public GenioHorizontalAlignmentEntitySpiralType Spiral2Type
		{
			get { return _spiral2Type; }
			set { _spiral2Type = value; }
		}
		public double Spiral3A { get; set; }
		public double Spiral3Length { get; set; }
		public GenioHorizontalAlignmentEntitySpiralType Spiral3Type
		{
			get { return _spiral3Type; }
			set { _spiral3Type = value; }
		}
		/// <summary>
		/// Fixed for this class; no property value changes the reported kind.
		/// </summary>
		public override GenioHorizontalAlignmentEntityType EntityType
		{
			get { return GenioHorizontalAlignmentEntityType.SpiralCurveSpiralCurveSpiralGroup; }
		}
		/// <summary>
		/// Writes three records under the same index: a 301 record ending the first arc, a 305
		/// record with the first spiral length, and a 301 record with the second arc radius and the
		/// second and third spiral lengths. For example, index 4, Arc1EndEasting 512.5,
		/// Arc1EndNorthing 88 and Arc1Radius 250 give 301,4, then the hand character, then
		/// L,X2=512.5,Y2=88,RA=250, before case conversion.
		/// </summary>
		public override string GetOutputChunk(int index, GenioHorizontalAlignmentEntity previousEntity, GenioHorizontalAlignmentEntity nextEntity, bool outputUpperCase)
		{
			StringBuilder sb = new StringBuilder();
			double arc1Radius = this.Arc1Radius;
			// Substitutes 999999.9 for an infinite radius so RA holds a plain number and not a
			// text infinity symbol; a NaN radius is not caught by IsInfinity and is written as the
			// formatter renders it.
			if (double.IsInfinity(this.Arc1Radius))
			{
				arc1Radius = 999999.9;
			}
			double arc2Radius = this.Arc2Radius;
			if (double.IsInfinity(this.Arc2Radius))
			{
				arc2Radius = 999999.9;
			}
			// first curve + first spiral
			sb.AppendFormat(CultureInfo.InvariantCulture, "301,{0},{1}L,X2={2},Y2={3},RA={4},\r\n", index, this.GetHandChar(this.Arc1IsClockwise), this.Arc1EndEasting, this.Arc1EndNorthing, arc1Radius);
			// Only the first spiral's length goes on this 305 line, tagged L plus its type letter;
			// a length of 60 ends the field with =60.
			sb.AppendFormat(CultureInfo.InvariantCulture, "305,L{0}={1}\r\n", this.GetSpiralTypeChar(this.Spiral1Type), this.Spiral1Length);
			//second spiral + second curve + third spiral
			sb.AppendFormat(CultureInfo.InvariantCulture, "301,{0},{1}E,RA={2},L{3}={4},T{5}={6}\r\n", index, this.GetHandChar(this.Arc2IsClockwise), arc2Radius, this.GetSpiralTypeChar(this._spiral2Type), this.Spiral2Length, this.GetSpiralTypeChar(this._spiral3Type), this.Spiral3Length);
			// Neighbour additions always come after this group's own records, the previous
			// entity's text before the next entity's; a null neighbour adds nothing.
			if (previousEntity != null)
			{
				sb.Append(previousEntity.GetOutputChunkAdditionAsFromPrevious(outputUpperCase));
			}
			if (nextEntity != null)
			{
				sb.Append(nextEntity.GetOutputChunkAdditionAsFromNext(outputUpperCase));
			}
			// Case is applied to the whole buffer, so the field tags such as X2, RA, L and T, the
			// hand and type characters and any neighbour text all follow outputUpperCase, while
			// digits and punctuation are unaffected.
			if (!outputUpperCase)
			{
				return sb.ToString().ToLowerInvariant();
			}

			return sb.ToString().ToUpperInvariant();
		}
		/// <summary>
		/// Has no body, so calling it leaves every property unchanged whatever clearListItems is.
		/// </summary>
		public override void Clear(bool clearListItems)
		{
		}
	}

	/// <summary>
	/// Same record layout as the three-spiral group above, except that the 305 record carries two
	/// spiral lengths and the second 301 record carries the third and fourth.
	/// </summary>
	public class GenioHorizontalAlignmentEntityGroupSCSSCS : GenioHorizontalAlignmentEntity
	{
		private GenioHorizontalAlignmentEntitySpiralType _spiral1Type;
		private GenioHorizontalAlignmentEntitySpiralType _spiral2Type;
		private GenioHorizontalAlignmentEntitySpiralType _spiral3Type;
		private GenioHorizontalAlignmentEntitySpiralType _spiral4Type;
		public bool Arc1IsClockwise { get; set; }
		public double Arc1Radius { get; set; }
		public double Arc1EndEasting { get; set; }
		public double Arc1EndNorthing { get; set; }
		public bool Arc2IsClockwise { get; set; }
		public double Arc2Radius { get; set; }
		public double Spiral1A { get; set; }
		public double Spiral1Length { get; set; }
		public GenioHorizontalAlignmentEntitySpiralType Spiral1Type
		{
			get { return _spiral1Type; }
			set { _spiral1Type = value; }
		}
		public double Spiral2A { get; set; }
		public double Spiral2Length { get; set; }
		public GenioHorizontalAlignmentEntitySpiralType Spiral2Type
		{
			get { return _spiral2Type; }
			set { _spiral2Type = value; }
		}
		public double Spiral3A { get; set; }
		public double Spiral3Length { get; set; }
		public GenioHorizontalAlignmentEntitySpiralType Spiral3Type
		{
			get { return _spiral3Type; }
			set { _spiral3Type = value; }
		}
		public double Spiral4A { get; set; }
		public double Spiral4Length { get; set; }
		public GenioHorizontalAlignmentEntitySpiralType Spiral4Type
		{
			get { return _spiral4Type; }
			set { _spiral4Type = value; }
		}
		public override GenioHorizontalAlignmentEntityType EntityType
		{
			get { return GenioHorizontalAlignmentEntityType.SpiralCurveSpiralSpiralCurveSpiralGroup; }
		}
		/// <summary>
		/// Arc radii get the same 999999.9 substitution; only the spiral lengths each record
		/// carries differ from the three-spiral group.
		/// </summary>
		public override string GetOutputChunk(int index, GenioHorizontalAlignmentEntity previousEntity, GenioHorizontalAlignmentEntity nextEntity, bool outputUpperCase)
		{
			StringBuilder sb = new StringBuilder();
			double arc1Radius = this.Arc1Radius;
			if (double.IsInfinity(this.Arc1Radius))
			{
				arc1Radius = 999999.9;
			}
			double arc2Radius = this.Arc2Radius;
			if (double.IsInfinity(this.Arc2Radius))
			{
				arc2Radius = 999999.9;
			}

			// first curve + first spiral
			sb.AppendFormat(CultureInfo.InvariantCulture, "301,{0},{1}L,X2={2},Y2={3},RA={4},\r\n", index, this.GetHandChar(this.Arc1IsClockwise), this.Arc1EndEasting, this.Arc1EndNorthing, arc1Radius);
			// The first spiral length is tagged L and the second T on one 305 line, so lengths 40
			// and 55 give L, type letter, =40, then T, type letter, =55.
			sb.AppendFormat(CultureInfo.InvariantCulture, "305,L{0}={1},T{2}={3}\r\n", this.GetSpiralTypeChar(_spiral1Type), Spiral1Length, this.GetSpiralTypeChar(_spiral2Type), Spiral2Length);
			
			//second spiral + second curve + third spiral
			sb.AppendFormat(CultureInfo.InvariantCulture, "301,{0},{1}E,RA={2},L{3}={4},T{5}={6}\r\n", index, this.GetHandChar(this.Arc2IsClockwise), arc2Radius, this.GetSpiralTypeChar(this._spiral3Type), this.Spiral3Length, this.GetSpiralTypeChar(this._spiral4Type), this.Spiral4Length);
			// Neighbour text follows the three records in the same previous-then-next order as the
			// other groups.
			if (previousEntity != null)
			{
				sb.Append(previousEntity.GetOutputChunkAdditionAsFromPrevious(outputUpperCase));
			}
			if (nextEntity != null)
			{
				sb.Append(nextEntity.GetOutputChunkAdditionAsFromNext(outputUpperCase));
			}
			if (!outputUpperCase)
			{
				return sb.ToString().ToLowerInvariant();
			}

			return sb.ToString().ToUpperInvariant();
		}
		public override void Clear(bool clearListItems)
		{
		}
	}
	/// <summary>
	/// Holds two joined spirals; whether its own output is a short 305 line or a full 301 line
	/// depends only on whether Spiral1RadiusOut is infinite.
	/// </summary>
	public class GenioHorizontalAlignmentEntityGroupSS : GenioHorizontalAlignmentEntity
	{
		private GenioHorizontalAlignmentEntitySpiralType _spiral1Type;
		private GenioHorizontalAlignmentEntitySpiralType _spiral2Type;
		public double Spiral1RadiusIn { get; set; }
		public double Spiral1RadiusOut { get; set; }
		public double Spiral1Length { get; set; }
		public GenioHorizontalAlignmentEntitySpiralType Spiral1Type
		{
			get { return _spiral1Type; }
			set { _spiral1Type = value; }
		}
		public double Spiral2RadiusIn { get; set; }
		public double Spiral2RadiusOut { get; set; }
		public double Spiral2Length { get; set; }
		public GenioHorizontalAlignmentEntitySpiralType Spiral2Type
		{
			get { return _spiral2Type; }
			set { _spiral2Type = value; }
		}
		public bool Spiral1DirectionRight { get; set; }
		public bool Spiral2DirectionRight { get; set; }
		public override GenioHorizontalAlignmentEntityType EntityType
		{
			get { return GenioHorizontalAlignmentEntityType.SpiralSpiralGroup; }
		}
		/// <summary>
		/// With an infinite Spiral1RadiusOut only the first spiral's length is written, as a T
		/// field, and the second spiral's length surfaces later through
		/// GetOutputChunkAdditionAsFromPrevious when this group precedes another entity. Otherwise
		/// one 301 record carries both lengths with Spiral1RadiusOut as RA.
		/// </summary>
		public override string GetOutputChunk(int index, GenioHorizontalAlignmentEntity previousEntity, GenioHorizontalAlignmentEntity nextEntity, bool outputUpperCase)
		{
			StringBuilder sb = new StringBuilder();
			if (double.IsInfinity(this.Spiral1RadiusOut))
			{
				sb.AppendFormat(CultureInfo.InvariantCulture, "305,T{0}={1}\r\n", this.GetSpiralTypeChar(_spiral1Type), this.Spiral1Length);
			}
			else
			{
				double spiral1RadiusOut = this.Spiral1RadiusOut;
				if (double.IsInfinity(this.Spiral1RadiusOut))
				{
					spiral1RadiusOut = 999999.9;
				}
				// The direction letter starts as L and becomes R when Spiral1DirectionRight is
				// set; unlike the arc groups it does not come from GetHandChar.
				char spiral1SpiralDirection = 'L';
				if (this.Spiral1DirectionRight)
				{
					spiral1SpiralDirection = 'R';
				}
				// For example, index 2, right direction, lengths 30 and 45 and Spiral1RadiusOut
				// 400 give 301,2,RE,L, type letter, =30,T, type letter, =45,RA=400 before case
				// conversion.
				sb.AppendFormat(CultureInfo.InvariantCulture, "301,{0},{1}E,L{2}={3},T{4}={5},RA={6}\r\n", index, spiral1SpiralDirection, this.GetSpiralTypeChar(_spiral1Type), this.Spiral1Length, this.GetSpiralTypeChar(_spiral2Type), this.Spiral2Length, spiral1RadiusOut);
			}
			if (previousEntity != null)
			{
				sb.Append(previousEntity.GetOutputChunkAdditionAsFromPrevious(outputUpperCase));
			}
			if (nextEntity != null)
			{
				sb.Append(nextEntity.GetOutputChunkAdditionAsFromNext(outputUpperCase));
			}
			if (!outputUpperCase)
			{
				return sb.ToString().ToLowerInvariant();
			}

			return sb.ToString().ToUpperInvariant();
		}
		/// <summary>
		/// Called by the entity that follows this group. It writes the second spiral's length as an
		/// L field only in the infinite Spiral1RadiusOut case, pairing with the T field
		/// GetOutputChunk wrote; in the finite case it returns an empty string because both lengths
		/// already went out in the 301 record.
		/// </summary>
		public override string GetOutputChunkAdditionAsFromPrevious(bool outputUpperCase)
		{
			StringBuilder sb = new StringBuilder();
			if (double.IsInfinity(this.Spiral1RadiusOut))
			{
				sb.AppendFormat(CultureInfo.InvariantCulture, "305,L{0}={1}\r\n", this.GetSpiralTypeChar(_spiral2Type), this.Spiral2Length);
			}

			if (!outputUpperCase)
			{
				return sb.ToString().ToLowerInvariant();
			}

			return sb.ToString().ToUpperInvariant();
		}
		public override void Clear(bool clearListItems)
		{
		}
	}
	/// <summary>
	/// Its own GetOutputChunk never writes the first spiral; that length reaches the output only
	/// through GetOutputChunkAdditionAsFromNext, when this group is the next entity of another.
	/// </summary>
	public class GenioHorizontalAlignmentEntityGroupSSC : GenioHorizontalAlignmentEntity
	{
		private GenioHorizontalAlignmentEntitySpiralType _spiral1Type;
		private GenioHorizontalAlignmentEntitySpiralType _spiral2Type;
		public bool ArcIsClockwise { get; set; }
		public double ArcRadius { get; set; }
		public double ArcEndEasting { get; set; }
		public double ArcEndNorthing { get; set; }
		public double Spiral1A { get; set; }
		public double Spiral1Length { get; set; }
		public GenioHorizontalAlignmentEntitySpiralType Spiral1Type
		{
			get { return _spiral1Type; }
			set { _spiral1Type = value; }
		}
		public double Spiral2A { get; set; }
		public double Spiral2Length { get; set; }
		public GenioHorizontalAlignmentEntitySpiralType Spiral2Type
		{
			get { return _spiral2Type; }
			set { _spiral2Type = value; }
		}
		public override GenioHorizontalAlignmentEntityType EntityType
		{
			get { return GenioHorizontalAlignmentEntityType.SpiralSpiralCurveGroup; }
		}
		public override string GetOutputChunk(int index, GenioHorizontalAlignmentEntity previousEntity, GenioHorizontalAlignmentEntity nextEntity, bool outputUpperCase)
		{
			StringBuilder sb = new StringBuilder();
			double radius = this.ArcRadius;
			if (double.IsInfinity(this.ArcRadius))
			{
				radius = 999999.9;
			}

			// The arc record fixes the arc end point and radius, with an infinite ArcRadius
			// written as 999999.9.
			sb.AppendFormat(CultureInfo.InvariantCulture, "301,{0},{1}L,X2={2},Y2={3},RA={4},\r\n", index, this.GetHandChar(this.ArcIsClockwise), this.ArcEndEasting, this.ArcEndNorthing, radius);
			// Only the second spiral's length follows the arc here, tagged L.
			sb.AppendFormat(CultureInfo.InvariantCulture, "305,L{0}={1}\r\n", this.GetSpiralTypeChar(_spiral2Type), this.Spiral2Length);
			if (previousEntity != null)
			{
				sb.Append(previousEntity.GetOutputChunkAdditionAsFromPrevious(outputUpperCase));
			}
			if (nextEntity != null)
			{
				sb.Append(nextEntity.GetOutputChunkAdditionAsFromNext(outputUpperCase));
			}
			if (!outputUpperCase)
			{
				return sb.ToString().ToLowerInvariant();
			}

			return sb.ToString().ToUpperInvariant();
		}
		/// <summary>
		/// Invoked by the entity before this group, which appends the returned T field after its
		/// own records, so Spiral1Length lands in that neighbour's chunk and not in this one.
		/// </summary>
		public override string GetOutputChunkAdditionAsFromNext(bool outputUpperCase)
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendFormat(CultureInfo.InvariantCulture, "305,T{0}={1}\r\n", this.GetSpiralTypeChar(_spiral1Type), this.Spiral1Length);

			if (!outputUpperCase)
			{
				return sb.ToString().ToLowerInvariant();
			}

			return sb.ToString().ToUpperInvariant();
		}
		public override void Clear(bool clearListItems)
		{
		}
	}
	/// <summary>
	/// The spiral and the tangent after it are written as one SL record that gives the tangent's
	/// end point as X2 and Y2 and the spiral length tagged L.
	/// </summary>
	public class GenioHorizontalAlignmentEntityGroupST : GenioHorizontalAlignmentEntity
	{
		private GenioHorizontalAlignmentEntitySpiralType _spiralInType;
		public double TangentOutEndEasting { get; set; }
		public double TangentOutEndNorthing { get; set; }
		public double TangentOutLength { get; set; }
		public double SpiralInA { get; set; }
		public double SpiralInLength { get; set; }
		public GenioHorizontalAlignmentEntitySpiralType SpiralInType
		{
			get { return _spiralInType; }
			set { _spiralInType = value; }
		}
		public override GenioHorizontalAlignmentEntityType EntityType
		{
			get { return GenioHorizontalAlignmentEntityType.SpiralTangentGroup; }
		}
		public override string GetOutputChunk(int index, GenioHorizontalAlignmentEntity previousEntity, GenioHorizontalAlignmentEntity nextEntity, bool outputUpperCase)
		{
			StringBuilder sb = new StringBuilder();
			// For example, index 7, end point 1500 and 300.75 and a spiral length of 80 give
			// 301,7,SL,X2=1500,Y2=300.75,L, type letter, =80.
			sb.AppendFormat(CultureInfo.InvariantCulture, "301,{0},SL,X2={1},Y2={2},L{3}={4}\r\n", index, TangentOutEndEasting, TangentOutEndNorthing, this.GetSpiralTypeChar(_spiralInType), this.SpiralInLength);
			if (previousEntity != null)
			{
				sb.Append(previousEntity.GetOutputChunkAdditionAsFromPrevious(outputUpperCase));
			}
			if (nextEntity != null)
			{
				sb.Append(nextEntity.GetOutputChunkAdditionAsFromNext(outputUpperCase));
			}
			if (!outputUpperCase)
			{
				return sb.ToString().ToLowerInvariant();
			}

			return sb.ToString().ToUpperInvariant();
		}
		public override void Clear(bool clearListItems)
		{
		}
	}
	/// <summary>
	/// Both spirals go on one 301 record with the SE code, SpiralInLength tagged L and
	/// SpiralOutLength tagged T; the record holds no coordinate and no tangent length.
	/// </summary>
	public class GenioHorizontalAlignmentEntityGroupSTS : GenioHorizontalAlignmentEntity
	{
		private GenioHorizontalAlignmentEntitySpiralType _spiralInType;
		private GenioHorizontalAlignmentEntitySpiralType _spiralOutType;
		public double TangentLength { get; set; }
		public double SpiralOutA { get; set; }
		public double SpiralOutLength { get; set; }
		public GenioHorizontalAlignmentEntitySpiralType SpiralOutType
		{
			get { return _spiralOutType; }
			set { _spiralOutType = value; }
		}
		public double SpiralInA { get; set; }
		public double SpiralInLength { get; set; }
		public GenioHorizontalAlignmentEntitySpiralType SpiralInType
		{
			get { return _spiralInType; }
			set { _spiralInType = value; }
		}
		public override GenioHorizontalAlignmentEntityType EntityType
		{
			get { return GenioHorizontalAlignmentEntityType.SpiralTangentSpiralGroup; }
		}
		public override string GetOutputChunk(int index, GenioHorizontalAlignmentEntity previousEntity, GenioHorizontalAlignmentEntity nextEntity, bool outputUpperCase)
		{
			StringBuilder sb = new StringBuilder();
			// The in-spiral's type letter follows L and the out-spiral's follows T, so swapping
			// SpiralInType and SpiralOutType swaps those two letters in the record.
			sb.AppendFormat(CultureInfo.InvariantCulture, "301,{0},SE,L{1}={2},T{3}={4}\r\n", index, this.GetSpiralTypeChar(_spiralInType), this.SpiralInLength, this.GetSpiralTypeChar(_spiralOutType), this.SpiralOutLength);
			if (previousEntity != null)
			{
				sb.Append(previousEntity.GetOutputChunkAdditionAsFromPrevious(outputUpperCase));
			}
			if (nextEntity != null)
			{
				sb.Append(nextEntity.GetOutputChunkAdditionAsFromNext(outputUpperCase));
			}
			if (!outputUpperCase)
			{
				return sb.ToString().ToLowerInvariant();
			}

			return sb.ToString().ToUpperInvariant();
		}
		public override void Clear(bool clearListItems)
		{
		}
	}
	/// <summary>
	/// Mirrors the ST group: the SL record gives the tangent's start point as X1 and Y1 in place of
	/// an end point, and the spiral length is tagged T.
	/// </summary>
	public class GenioHorizontalAlignmentEntityGroupTS : GenioHorizontalAlignmentEntity
	{
		private GenioHorizontalAlignmentEntitySpiralType _spiralOutType;
		public double TangentInStartEasting { get; set; }
		public double TangentInStartNorthing { get; set; }
		public double TangentInLength { get; set; }
		public double SpiralOutA { get; set; }
		public double SpiralOutLength { get; set; }
		public GenioHorizontalAlignmentEntitySpiralType SpiralOutType
		{
			get { return _spiralOutType; }
			set { _spiralOutType = value; }
		}
		public override GenioHorizontalAlignmentEntityType EntityType
		{
			get { return GenioHorizontalAlignmentEntityType.TangentSpiralGroup; }
		}
		public override string GetOutputChunk(int index, GenioHorizontalAlignmentEntity previousEntity, GenioHorizontalAlignmentEntity nextEntity, bool outputUpperCase)
		{
			StringBuilder sb = new StringBuilder();
			// For example, index 1, start point 100 and 200 and a length of 35 give
			// 301,1,SL,X1=100,Y1=200,T, type letter, =35.
			sb.AppendFormat(CultureInfo.InvariantCulture, "301,{0},SL,X1={1},Y1={2},T{3}={4}\r\n", index, TangentInStartEasting, TangentInStartNorthing, this.GetSpiralTypeChar(_spiralOutType), this.SpiralOutLength);

			if (previousEntity != null)
			{
				sb.Append(previousEntity.GetOutputChunkAdditionAsFromPrevious(outputUpperCase));
			}
			if (nextEntity != null)
			{
				sb.Append(nextEntity.GetOutputChunkAdditionAsFromNext(outputUpperCase));
			}
			if (!outputUpperCase)
			{
				return sb.ToString().ToLowerInvariant();
			}

			return sb.ToString().ToUpperInvariant();
		}
		public override void Clear(bool clearListItems)
		{
		}
	}

	// Individual

	public class GenioHorizontalAlignmentEntitySpiral : GenioHorizontalAlignmentEntity
	{
		/// <summary>
		/// These back the SpiralConstraintType and SpiralType properties with plain get and set,
		/// with no checks on the assigned value.
		/// </summary>
		private GenioHorizontalAlignmentEntitySpiralConstraintType _spiralConstraintType;
		private GenioHorizontalAlignmentEntitySpiralType _spiralType;
		public GenioHorizontalAlignmentEntitySpiralConstraintType SpiralConstraintType
		{
			get { return _spiralConstraintType; }
			set { _spiralConstraintType = value; }
		}
		public GenioHorizontalAlignmentEntitySpiralType SpiralType
		{
			get { return _spiralType; }
			set { _spiralType = value; }
		}
		public double A { get; set; }
		public double Length { get; set; }
		public override GenioHorizontalAlignmentEntityType EntityType
		{
			get { return GenioHorizontalAlignmentEntityType.Spiral; }
		}
		/// <summary>
		/// Returns an empty string, so this entity adds no records under its own index. It
		/// overrides neither addition method, so as a neighbour of a group it contributes whatever
		/// the base class returns.
		/// </summary>
		public override string GetOutputChunk(int index, GenioHorizontalAlignmentEntity previousEntity, GenioHorizontalAlignmentEntity nextEntity, bool outputUpperCase)
		{
			// write nothing
			return string.Empty;
		}
		/// <summary>
		/// Empty like the group classes, so the stored A, Length and type values survive the call.
		/// </summary>
		public override void Clear(bool clearListItems)
		{
		}
	}
}
