/*
 * Base for ThinkGeo styles that draw using MapParameters. The framework's sealed draw overrides
 * forward to abstract overloads only once parameters are assigned, so a style without them draws
 * nothing. GetEqualityFields from subclasses drives equality, hashing and ToString.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using Cydaria.HolebaseSI.Model.Map;
using ThinkGeo.MapSuite.Core;

namespace Cydaria.HolebaseSI.Manager.Map.ThinkGeo
{
	[ Serializable, DebuggerDisplay( "{Name}" ) ]
	public abstract class CustomStyle : Style, IDisposable
	{
		/// <summary>
		/// Not serialized, so a deserialized style has null parameters and skips drawing until they
		/// are set again.
		/// </summary>
		[ NonSerialized ] private MapParameters _mapParameters;

		public MapParameters MapParameters { get { return _mapParameters; } set { _mapParameters = value; } }

		public static Boolean operator ==( CustomStyle left, CustomStyle right ) { return Equals( left, right ); }

		public static Boolean operator !=( CustomStyle left, CustomStyle right ) { return !( left == right ); }

		/// <summary>
		/// Returns the base clone typed as CustomStyle; the as cast yields null if that clone is
		/// not one.
		/// </summary>
		public new CustomStyle CloneDeep() { return base.CloneDeep() as CustomStyle; }

		public void Dispose()
		{
			Dispose( true );

			GC.SuppressFinalize( this );
		}

		protected virtual void Dispose( Boolean disposing ) {}

		protected sealed override void DrawCore( IEnumerable< Feature > features, GeoCanvas canvas, Collection< SimpleCandidate > labelsInThisLayer, Collection< SimpleCandidate > labelsInAllLayers )
		{
			// Feature drawing needs both the active flag and parameters; the sample path below
			// checks only the parameters.
			if ( IsActive && _mapParameters != null )
			{
				DrawCore( _mapParameters, features, canvas, labelsInThisLayer, labelsInAllLayers );
			}
		}

		protected abstract void DrawCore( MapParameters mapParameters, IEnumerable< Feature > features, GeoCanvas canvas, Collection< SimpleCandidate > labelsInThisLayer, Collection< SimpleCandidate > labelsInAllLayers );

		protected sealed override void DrawSampleCore( GeoCanvas canvas, DrawingRectangleF drawingExtent )
		{
			if ( _mapParameters != null )
			{
				DrawSampleCore( _mapParameters, canvas, drawingExtent );
			}
		}

		protected abstract void DrawSampleCore( MapParameters mapParameters, GeoCanvas canvas, DrawingRectangleF drawingExtent );

		// ReSharper disable once MemberCanBeProtected.Global
		public sealed override Boolean Equals( Object obj ) { return Equals( obj as CustomStyle ); }

		public Boolean Equals( CustomStyle other )
		{
			if ( other == null )
			{
				return false;
			}

			if ( ReferenceEquals( this, other ) )
			{
				return true;
			}

			var fields = GetEqualityFields();
			var otherFields = other.GetEqualityFields();
			// Styles are equal when their field sequences match in order, element by element; a
			// different count makes them unequal.
			return fields.SequenceEqual( otherFields );
		}

		public abstract AreaBaseShape GetBuffer( BaseShape baseShape, MapParameters mapParameters );

		public abstract AreaBaseShape GetBuffer( Feature feature, MapParameters mapParameters );

		protected abstract IEnumerable< Object > GetEqualityFields();

		/// <summary>
		/// Only the first field is hashed, so GetEqualityFields must yield at least one element or
		/// First throws InvalidOperationException.
		/// </summary>
		public sealed override Int32 GetHashCode() { return GetEqualityFields().First().GetHashCode(); }

		public abstract Boolean IsVisible( Feature feature );

		public override String ToString()
		{
			var fields = GetEqualityFields();
			return String.Join( Environment.NewLine, fields );
		}
	}
}
