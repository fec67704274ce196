/*
 * Maps a map layer property type to the System.TypeCode used for its values. The type's Accept
 * calls back the matching overload, which records the code. Natural numbers become Int64, real
 * numbers become Decimal, and XML is treated as String.
 */
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Map;

using System;

namespace Cydaria.HolebaseSI.Manager.Map
{
	internal sealed class TypeCodeMapLayerPropertyTypeVisitor : IMapLayerPropertyTypeVisitor
	{
		/// <summary>
		/// Nullable, so an unset code can be told apart from a real TypeCode value.
		/// </summary>
		private TypeCode? _typeCode;

		private TypeCodeMapLayerPropertyTypeVisitor() { }

		public static TypeCode Visit(IMapLayerPropertyType iMapLayerPropertyType)
		{
			var mapLayerPropertyTypeVisitor = new TypeCodeMapLayerPropertyTypeVisitor();

			iMapLayerPropertyType.Accept(mapLayerPropertyTypeVisitor);

			// Value throws InvalidOperationException if Accept called no overload, so a type
			// without a mapping fails here instead of returning a default code.
			return mapLayerPropertyTypeVisitor._typeCode.Value;
		}

		void IMapLayerPropertyTypeVisitor.Visit(BooleanMapLayerPropertyType booleanMapLayerPropertyType)
		{
			_typeCode = TypeCode.Boolean;
		}

		void IMapLayerPropertyTypeVisitor.Visit(DateTimeMapLayerPropertyType dateTimeMapLayerPropertyType)
		{
			_typeCode = TypeCode.DateTime;
		}

		void IMapLayerPropertyTypeVisitor.Visit(NaturalNumberMapLayerPropertyType naturalNumberMapLayerPropertyType)
		{
			_typeCode = TypeCode.Int64;
		}

		void IMapLayerPropertyTypeVisitor.Visit(RealNumberMapLayerPropertyType realNumberMapLayerPropertyType)
		{
			_typeCode = TypeCode.Decimal;
		}

		void IMapLayerPropertyTypeVisitor.Visit(StringMapLayerPropertyType stringMapLayerPropertyType)
		{
			_typeCode = TypeCode.String;
		}

		void IMapLayerPropertyTypeVisitor.Visit(XmlMapLayerPropertyType xmlMapLayerPropertyType)
		{
			// XML content is carried as text, so it shares String with plain strings.
			_typeCode = TypeCode.String;
		}
	}
}
