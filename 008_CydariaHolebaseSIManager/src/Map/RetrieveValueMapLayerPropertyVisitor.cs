/*
 * Fetches the values of one map layer property by dispatching on the property's concrete kind. The
 * static Visit builds a visitor holding the aggregate, format, context provider and layer
 * definition, and the property's Accept calls back the matching overload. That overload forwards
 * to the MapManager.GetMapLayerPropertyValues overload for its kind and stores the result for
 * Visit to return. Each kind takes a different key from the context provider: a sample point Guid
 * parsed from Id, the raw Id string, or the XML document.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.Map;

namespace Cydaria.HolebaseSI.Manager.Map
{
	internal sealed class RetrieveValueMapLayerPropertyVisitor : IMapLayerPropertyVisitor
	{
		private string _format;
		private IMapLayerDefinition _iMapLayerDefinition;
		private MapLayerPropertyAggregate? _mapLayerPropertyAggregate;
		private MapLayerPropertyContextProvider _mapLayerPropertyContextProvider;
		/// <summary>
		/// Set by whichever overload Accept dispatches to, and null if no overload runs.
		/// </summary>
		private IEnumerable<MapLayerPropertyValue> _mapLayerPropertyValues;

		private RetrieveValueMapLayerPropertyVisitor(MapLayerPropertyContextProvider mapLayerPropertyContextProvider, MapLayerPropertyAggregate? mapLayerPropertyAggregate, string format, IMapLayerDefinition iMapLayerDefinition)
		{
			_format = format;
			_iMapLayerDefinition = iMapLayerDefinition;
			_mapLayerPropertyAggregate = mapLayerPropertyAggregate;
			_mapLayerPropertyContextProvider = mapLayerPropertyContextProvider;
		}

		public static IEnumerable<MapLayerPropertyValue> Visit(MapLayerProperty mapLayerProperty, MapLayerPropertyAggregate? mapLayerPropertyAggregate, string format, MapLayerPropertyContextProvider mapLayerPropertyValueProvider, IMapLayerDefinition iMapLayerDefinition)
		{
			// A new visitor per call means results from earlier properties cannot carry over into
			// this one.
			var RetrieveValueMapLayerPropertyVisitor = new RetrieveValueMapLayerPropertyVisitor(mapLayerPropertyValueProvider, mapLayerPropertyAggregate, format, iMapLayerDefinition);

			mapLayerProperty.Accept(RetrieveValueMapLayerPropertyVisitor);

			return RetrieveValueMapLayerPropertyVisitor._mapLayerPropertyValues;
		}

		public void Visit(PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty)
		{
			Guid? samplePointGuid;

			// An Id that does not parse as a Guid, including a null or empty one, is passed on as
			// null rather than throwing. For example, "abc" gives null, while a well-formed Guid
			// string gives that Guid.
			if (Guid.TryParse(_mapLayerPropertyContextProvider.Id, out var conversion))
			{
				samplePointGuid = conversion;
			}
			else
			{
				samplePointGuid = null;
			}

			_mapLayerPropertyValues = MapManager.GetMapLayerPropertyValues(propertyDefinitionMapLayerProperty, _mapLayerPropertyAggregate, _format, samplePointGuid, _iMapLayerDefinition);
		}

		public void Visit(TableColumnMapLayerProperty tableColumnMapLayerProperty)
		{
			// Unlike the property-definition case, the Id is passed through as a string without
			// being parsed.
			_mapLayerPropertyValues = MapManager.GetMapLayerPropertyValues(tableColumnMapLayerProperty, _mapLayerPropertyAggregate, _format, _mapLayerPropertyContextProvider.Id, _iMapLayerDefinition);
		}

		public void Visit(XmlMapLayerProperty xmlMapLayerProperty)
		{

			// XML properties read from the provider's XML document, not from its Id.
			_mapLayerPropertyValues = MapManager.GetMapLayerPropertyValues(xmlMapLayerProperty, _mapLayerPropertyAggregate, _format, _mapLayerPropertyContextProvider.XmlDocument, _iMapLayerDefinition);
		}
	}
}
