/*
 * Works out display formats, query parameters and formatted values for map layer properties backed
 * by entity property definitions, table columns or XML documents. Overloads are picked by the
 * concrete property, theme or tooltip type, and the Visit calls let callers that hold only a
 * general property or reference reach the per-kind logic. Reading a value runs in four steps:
 * fetch the raw value (a query filtered by Id, a table lookup or an XPath selection), get a
 * MapLayerPropertyFormat with an optional unit, apply it through string.Format with
 * HoleBaseFormatProvider, and wrap the text in MapLayerPropertyValue. A missing value gives an
 * empty sequence, not a blank entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cydaria.HolebaseSI.Manager.Common.CustomFormatters;
using System.Web;
using System.Xml;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Model;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.Map;

namespace Cydaria.HolebaseSI.Manager.Map
{
    /// <summary>
    /// Class to handle melding Model with the MapSuite API
    /// </summary>
    public sealed partial class MapManager : IDisposable
    {
        #region internal methods.

        #region Map Layer Definition.

        #region Theme Property Constraints.

        /// <summary>
        /// Every overload in this region takes a table-column property with a string type and a sum
        /// aggregate, each paired with a different condition type. Each one returns whatever
        /// GetInvalidCombinationMapLayerPropertyConstraints gives for the definition, so the
        /// condition argument is never read.
        /// </summary>
        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, EqualToMapLayerThemeCondition equalToMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        internal static MapLayerPropertyConstraints GetMapLayerPropertyConstraints(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, TableColumnMapLayerProperty tableColumnMapLayerProperty, StringMapLayerPropertyType stringMapLayerPropertyType, SumMapLayerPropertyAggregate sumMapLayerPropertyAggregate, RangeMapLayerThemeCondition rangeMapLayerThemeCondition)
        {
            return GetInvalidCombinationMapLayerPropertyConstraints(iMapLayerThemeMapLayerDefinition);
        }

        #endregion Theme Property Constraints.

        #region Map Layer Property Format.

        /// <summary>
        /// Values fill the placeholders {0}, {1}, … in order, and the unit is appended straight
        /// after with no separator; a null unit adds nothing. For example, format "{0} / {1}" with
        /// two values and unit "m" puts both values in place and then "m". A placeholder index
        /// beyond the supplied values makes string.Format throw a FormatException.
        /// </summary>
        internal static string ApplyMapLayerPropertyFormat(MapLayerPropertyFormat mapLayerPropertyFormat, params object[] values)
        {
            return string.Format(new HoleBaseFormatProvider(), mapLayerPropertyFormat.Format, values) + mapLayerPropertyFormat.Unit;
        }

        /// <summary>
        /// Lets code that holds only the base MapLayerProperty get a format by handing it to the
        /// visitor together with the aggregate and the requested format.
        /// </summary>
        private static MapLayerPropertyFormat GetMapLayerPropertyFormat(MapLayerProperty mapLayerProperty, MapLayerPropertyAggregate? mapLayerPropertyAggregate, string format)
        {
            return MapLayerPropertyFormatMapLayerPropertyVisitor.Visit(mapLayerProperty, mapLayerPropertyAggregate, format);
        }

        internal static MapLayerPropertyFormat GetMapLayerPropertyFormat(PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, MapLayerPropertyAggregate? mapLayerPropertyAggregate, string format)
        {
            PropertyDefinition propertyDefinition = propertyDefinitionMapLayerProperty.PropertyDefinition;

            // Units are kept unless the aggregate is Count, because a count of records is a plain
            // number and not in the property's unit.
            bool containsUnits = mapLayerPropertyAggregate == null || mapLayerPropertyAggregate.Value != MapLayerPropertyAggregate.Count;

            // A blank format or the default tooltip format counts as not customised, so the
            // property's own DisplayFormat may replace it. For example, DisplayFormat "0.00"
            // becomes "{0:0.00}", because the doubled braces in the template escape to literal
            // braces. With Count the default is kept, since the property's display format does not
            // fit a count.
            if (string.IsNullOrWhiteSpace(format) || string.Equals(format, DEFAULT_MAP_LAYER_THEME_TOOLTIP_FORMAT))
            {
                if (string.IsNullOrWhiteSpace(propertyDefinition.DisplayFormat))
                    format = DEFAULT_MAP_LAYER_THEME_TOOLTIP_FORMAT;
                else
                {
                    if (!containsUnits)
                        format = DEFAULT_MAP_LAYER_THEME_TOOLTIP_FORMAT;
                    else
                        format = string.Format("{{0:{0}}}", propertyDefinition.DisplayFormat);
                }
            }

            // The null-conditional access gives a null unit when no unit definition is found, and
            // ApplyMapLayerPropertyFormat then appends nothing.
            string unit = containsUnits ? ServiceLocator.CPM.Unit.GetUnitDefinition(propertyDefinition)?.Value : null;
            return new MapLayerPropertyFormat(format, unit);
        }

        /// <summary>
        /// Table-column properties ignore the aggregate and never carry a unit; only a blank format
        /// is filled with the default.
        /// </summary>
        internal static MapLayerPropertyFormat GetMapLayerPropertyFormat(TableColumnMapLayerProperty tableColumnMapLayerProperty, MapLayerPropertyAggregate? mapLayerPropertyAggregate, string format)
        {
            if (string.IsNullOrWhiteSpace(format))
                format = DEFAULT_MAP_LAYER_THEME_TOOLTIP_FORMAT;
            return new MapLayerPropertyFormat(format, null);
        }

        /// <summary>
        /// XML properties follow the same rule as table columns: the aggregate is ignored, there is
        /// no unit, and a blank format falls back to the default.
        /// </summary>
        internal static MapLayerPropertyFormat GetMapLayerPropertyFormat(XmlMapLayerProperty xmlMapLayerProperty, MapLayerPropertyAggregate? mapLayerPropertyAggregate, string format)
        {
            if (string.IsNullOrWhiteSpace(format))
                format = DEFAULT_MAP_LAYER_THEME_TOOLTIP_FORMAT;
            return new MapLayerPropertyFormat(format, null);
        }

        #endregion Map Layer Property Format.

        #region Replace New Lines.

        /// <summary>
        /// Converts literal two-character escape text, a backslash followed by r or n as it is
        /// stored in configuration, into Environment.NewLine.
        /// </summary>
        internal static string ReplaceNewLines(string @string)
        {
            // Unescape the new line characters.
            @string = @string.Replace("\\r\\n", Environment.NewLine);
            // The combined pair has to be replaced first: "a\r\nb" written as escape text gives
            // "a", one newline, "b". If the singles ran first, the same input would give two
            // newlines.
            @string = @string.Replace("\\r", Environment.NewLine);
            @string = @string.Replace("\\n", Environment.NewLine);

            return @string;
        }

        #endregion Replace New Lines.

        #region Create Alias String.

        /// <summary>
        /// Builds the display alias for a property. With an aggregate of Count, entity "Hole" and
        /// property "Depth" the result is "Count(Hole.Depth)", using the aggregate's string form.
        /// Without an aggregate, only the property name is used and the entity is dropped.
        /// </summary>
        internal static string CreateAliasString(MapLayerPropertyParameters mapLayerPropertyParameters)
        {
            string aliasString;
            if (mapLayerPropertyParameters.Aggregate != null)
            {
                // SUM(Entity.Property).
                aliasString = string.Concat(mapLayerPropertyParameters.Aggregate, "(", mapLayerPropertyParameters.Entity, ".", mapLayerPropertyParameters.Property, ")");
            }
            else
            {
                // Property.
                aliasString = mapLayerPropertyParameters.Property;
            }

            return aliasString;
        }

        #endregion Create Alias String.

        #region Map Layer Property Parameters.

        #region Equals.

        /// <summary>
        /// Either argument being null gives false, even when both are null. The same instance gives
        /// true. Otherwise, entity and property are compared ordinally and case-insensitively, and
        /// the aggregate is ignored, so "Count(E.P)" and a plain "E.P" count as equal.
        /// </summary>
        public bool Equals(MapLayerPropertyParameters @this, MapLayerPropertyParameters that)
        {
            bool equals;
            if (@this == null || that == null)
                equals = false;
            else if (@this == that)
                equals = true;
            else
                equals = string.Equals(@this.Entity, that.Entity, StringComparison.OrdinalIgnoreCase) && string.Equals(@this.Property, that.Property, StringComparison.OrdinalIgnoreCase);

            return equals;
        }

        #endregion Equals.

        /// <summary>
        /// Public entry point: the visitor chooses the parameters according to the reference's
        /// concrete type.
        /// </summary>
        public MapLayerPropertyParameters GetMapLayerPropertyParameters(IMapLayerPropertyReference iMapLayerPropertyReference)
        {
            return MapLayerPropertyParametersMapLayerPropertyReferenceVisitor.Visit(iMapLayerPropertyReference);
        }

        /// <summary>
        /// Returns null when the theme has no property, so callers must handle null. Otherwise, the
        /// entity, property and aggregate are copied from the theme.
        /// </summary>
        internal static MapLayerPropertyParameters GetMapLayerPropertyParameters(LabelMapLayerTheme labelMapLayerTheme)
        {
            return string.IsNullOrWhiteSpace(labelMapLayerTheme.Property) ? null : new MapLayerPropertyParameters(labelMapLayerTheme.Entity, labelMapLayerTheme.Property, labelMapLayerTheme.Aggregate);
        }

        /// <summary>
        /// Same null-on-blank rule as for label themes, with entity, property and aggregate taken
        /// from the condition.
        /// </summary>
        internal static MapLayerPropertyParameters GetMapLayerPropertyParameters(MapLayerThemeCondition mapLayerThemeCondition)
        {
            return string.IsNullOrWhiteSpace(mapLayerThemeCondition.Property) ? null : new MapLayerPropertyParameters(mapLayerThemeCondition.Entity, mapLayerThemeCondition.Property, mapLayerThemeCondition.Aggregate);
        }

        /// <summary>
        /// The entity name comes from the map layer definition loaded for the theme, not from the
        /// theme itself, and no aggregate is passed. A blank property returns null before that load
        /// happens.
        /// </summary>
        internal static MapLayerPropertyParameters GetMapLayerPropertyParameters(PointMapLayerTheme pointMapLayerTheme)
        {
            if (string.IsNullOrWhiteSpace(pointMapLayerTheme.Property))
                return null;

            ServiceLocator.CPM.Map.LoadMapLayerDefinition(pointMapLayerTheme, out IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition);

            return new MapLayerPropertyParameters(GetMapLayerEntityName(iMapLayerThemeMapLayerDefinition), pointMapLayerTheme.Property);
        }

        /// <summary>
        /// Uses the definition's entity and property names, with no aggregate.
        /// </summary>
        internal static MapLayerPropertyParameters GetMapLayerPropertyParameters(PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty)
        {
            return new MapLayerPropertyParameters(propertyDefinitionMapLayerProperty.PropertyDefinition.EntityName, propertyDefinitionMapLayerProperty.PropertyDefinition.PropertyName);
        }

        internal static MapLayerPropertyParameters GetMapLayerPropertyParameters(PropertyDefinitionMapLayerThemeToolTip propertyDefinitionMapLayerThemeToolTip)
        {
            return new MapLayerPropertyParameters(propertyDefinitionMapLayerThemeToolTip.Entity, propertyDefinitionMapLayerThemeToolTip.Property, propertyDefinitionMapLayerThemeToolTip.Aggregate);
        }

        /// <summary>
        /// The table name stands in the entity position and the column name in the property
        /// position, so Equals compares table and column case-insensitively.
        /// </summary>
        internal static MapLayerPropertyParameters GetMapLayerPropertyParameters(TableColumnMapLayerProperty tableColumnMapLayerProperty)
        {
            return new MapLayerPropertyParameters(tableColumnMapLayerProperty.TableName, tableColumnMapLayerProperty.TableColumn.Name);
        }

        /// <summary>
        /// Resolves the entity from the map layer definition that owns the tooltip, and uses the
        /// column name as the property.
        /// </summary>
        internal static MapLayerPropertyParameters GetMapLayerPropertyParameters(TableColumnMapLayerThemeToolTip tableColumnMapLayerThemeToolTip)
        {
            ServiceLocator.CPM.Map.LoadMapLayerDefinition(tableColumnMapLayerThemeToolTip, out IToolTipMapLayerThemeMapLayerDefinition iToolTipMapLayerThemeMapLayerDefinition);
            return new MapLayerPropertyParameters(GetMapLayerEntityName(iToolTipMapLayerThemeMapLayerDefinition), tableColumnMapLayerThemeToolTip.Column);
        }

        /// <summary>
        /// XML properties have no entity and the XPath takes the property position. Because
        /// string.Equals treats two nulls as equal, Equals then compares only the XPaths.
        /// </summary>
        internal static MapLayerPropertyParameters GetMapLayerPropertyParameters(XmlMapLayerProperty xmlMapLayerProperty)
        {
            return new MapLayerPropertyParameters(null, xmlMapLayerProperty.XPath);
        }

        internal static MapLayerPropertyParameters GetMapLayerPropertyParameters(XmlMapLayerThemeToolTip xmlMapLayerThemeToolTip)
        {
            ServiceLocator.CPM.Map.LoadMapLayerDefinition(xmlMapLayerThemeToolTip, out IToolTipMapLayerThemeMapLayerDefinition iToolTipMapLayerThemeMapLayerDefinition);
            // The entity is taken from the tooltip's loaded map layer definition, while the XPath
            // still stands as the property.
            return new MapLayerPropertyParameters(GetMapLayerEntityName(iToolTipMapLayerThemeMapLayerDefinition), xmlMapLayerThemeToolTip.XPath);
        }

        #endregion Map Layer Property Parameters.

        #region Map Layer Property Projection.

        /// <summary>
        /// Pairs the reference with the same parameters that GetMapLayerPropertyParameters would
        /// return for it.
        /// </summary>
        internal MapLayerPropertyProjection CreateMapLayerPropertyProjection(IMapLayerPropertyReference iMapLayerPropertyReference)
        {
            return new MapLayerPropertyProjection(iMapLayerPropertyReference, MapLayerPropertyParametersMapLayerPropertyReferenceVisitor.Visit(iMapLayerPropertyReference));
        }

        #endregion Map Layer Property Projection.

        #region Map Layer Property Values.

        /// <summary>
        /// Instance entry point taking a context provider; the typed overloads below take the
        /// concrete key instead: a Guid id, a string id or an XmlDocument.
        /// </summary>
        internal IEnumerable<MapLayerPropertyValue> GetMapLayerPropertyValues(MapLayerProperty mapLayerProperty, MapLayerPropertyAggregate? mapLayerPropertyAggregate, string format, MapLayerPropertyContextProvider mapLayerPropertyContextProvider, IMapLayerDefinition iMapLayerDefinition)
        {
            return RetrieveValueMapLayerPropertyVisitor.Visit(mapLayerProperty, mapLayerPropertyAggregate, format, mapLayerPropertyContextProvider, iMapLayerDefinition);
        }

        /// <summary>
        /// With an id, builds the layer's value query, narrows it to the root record with that Id,
        /// runs it through direct SQL and formats the single value it returns. Without an id, or
        /// when nothing comes back, the result is empty.
        /// </summary>
        internal static IEnumerable<MapLayerPropertyValue> GetMapLayerPropertyValues(PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty, MapLayerPropertyAggregate? mapLayerPropertyAggregate, string format, Guid? id, IMapLayerDefinition iMapLayerDefinition)
        {
            PropertyDefinition propertyDefinition = propertyDefinitionMapLayerProperty.PropertyDefinition;

            object value;
            if (id != null)
            {
                // The Id property is looked up on the root entity, so the filter selects the root
                // record and not a related entity.
                PropertyDefinition iDPropertyDefinition = ServiceLocator.CPM.Model.GetProperty(propertyDefinitionMapLayerProperty.RootEntityDefinition, "Id");

                Criteria criteria = GetMapLayerPropertyValueQuery(iMapLayerDefinition, propertyDefinitionMapLayerProperty, mapLayerPropertyAggregate);

                // Add filter to the query by Id
                FilterGroup filterGroupById = new FilterGroup { And = true };
                filterGroupById.Filters.Add(new Filter(iDPropertyDefinition, Operator.Equals, id));
                if (criteria.SearchDefinition.FilterGroup != null)
                {
                    filterGroupById.FilterGroups.Add(criteria.SearchDefinition.FilterGroup);
                }
                criteria.SearchDefinition.FilterGroup = filterGroupById;


                //Add the filter group onto the search defintion cirteria.

                //Build the critera.
                CriteriaResult criteriaResult = ServiceLocator.Manager.Model.Build(criteria);
                // Each result row is treated as an object array holding the selected columns.
                IList<object[]> results = (IList<object[]>)ServiceLocator.DirectSQLManager.List(criteriaResult.DataCriteria);

                value = null;

                // SingleOrDefault throws InvalidOperationException if the query returns more than
                // one row, or a row with more than one column. A row with no columns gives a null
                // value.
                if (results != null && results.Count > 0)
                {
                    // We are expecting a single value for the result.
                    value = results.SingleOrDefault().SingleOrDefault();
                }
            }
            else
            {
                value = null;
            }

            IEnumerable<MapLayerPropertyValue> mapLayerPropertyValues;
            // A null value gives an empty sequence rather than an entry with blank text. Entries
            // here have a null name, because only one value is shown.
            if (value == null)
                mapLayerPropertyValues = Enumerable.Empty<MapLayerPropertyValue>();
            else
            {
                string formatted = ApplyMapLayerPropertyFormat(GetMapLayerPropertyFormat(propertyDefinitionMapLayerProperty, mapLayerPropertyAggregate, format), value);
                mapLayerPropertyValues = new[] { new MapLayerPropertyValue(null, formatted) };
            }

            return mapLayerPropertyValues;
        }

        internal static IEnumerable<MapLayerPropertyValue> GetMapLayerPropertyValues(TableColumnMapLayerProperty tableColumnMapLayerProperty, MapLayerPropertyAggregate? mapLayerPropertyAggregate, string format, string id, IMapLayerDefinition iMapLayerDefinition)
        {
            object value;
            // A blank id skips the table lookup and leads to an empty result.
            if (string.IsNullOrWhiteSpace(id))
                value = null;
            else
                value = Scripts.GetTableValue(tableColumnMapLayerProperty.TableName, tableColumnMapLayerProperty.TableColumn, id);

            IEnumerable<MapLayerPropertyValue> mapLayerPropertyValues;
            if (value == null)
                mapLayerPropertyValues = Enumerable.Empty<MapLayerPropertyValue>();
            else
            {
                // The format for table columns has no unit, so only the format string shapes the
                // text.
                string formatted = ApplyMapLayerPropertyFormat(GetMapLayerPropertyFormat(tableColumnMapLayerProperty, mapLayerPropertyAggregate, format), value);
                mapLayerPropertyValues = new[] { new MapLayerPropertyValue(null, formatted) };
            }

            return mapLayerPropertyValues;
        }

        internal static IEnumerable<MapLayerPropertyValue> GetMapLayerPropertyValues(XmlMapLayerProperty xmlMapLayerProperty, MapLayerPropertyAggregate? mapLayerPropertyAggregate, string format, XmlDocument xmlDocument, IMapLayerDefinition iMapLayerDefinition)
        {
            ICollection<MapLayerPropertyValue> mapLayerPropertyValues;
            // A missing document yields an empty array rather than null.
            if (xmlDocument == null)
            {
                mapLayerPropertyValues = new MapLayerPropertyValue[0];
            }
            else
            {
                //create xml name spaces
                XmlNamespaceManager xmlNamespaceManager = new XmlNamespaceManager(xmlDocument.NameTable);

                // Selects each namespace declaration that differs from those in scope on the
                // element's parent, so every prefix is registered. A default namespace has the
                // same LocalName and Name and is skipped, because XPath 1.0 has no default prefix.
                // Where a prefix is declared twice, the first URI found wins.
                foreach (XmlNode node in xmlDocument.SelectNodes("//namespace::*[not(. = ../../namespace::*)]"))
                {
                    if ((node.LocalName != node.Name) && (!xmlNamespaceManager.HasNamespace(node.LocalName)))
                    {
                        xmlNamespaceManager.AddNamespace(node.LocalName, node.Value);
                    }
                }


                bool allNodes;
                string xPath;
                // A blank XPath switches to listing every element and attribute as separate
                // name/value entries. A given XPath instead joins all its matches into one value.
                if (string.IsNullOrWhiteSpace(xmlMapLayerProperty.XPath))
                {
                    //This selects all XML nodes and attributes in the entire XML document
                    allNodes = true;
                    xPath = "//*" + " | " + "//@*";
                }
                else
                {
                    allNodes = false;
                    xPath = xmlMapLayerProperty.XPath;
                }

                XmlNodeList xmlNodeList = xmlDocument.SelectNodes(xPath, xmlNamespaceManager);

                List<string> xNodeNameValues = new List<string>(xmlNodeList.Count);
                List<string> xNodeInnerValues = new List<string>(xmlNodeList.Count);
                foreach (XmlNode xmlNode in xmlNodeList)
                {
                    string name = xmlNode.Name;
                    xNodeNameValues.Add(name);

                    // In all-nodes mode only Value is read, and an element's Value is null, so in
                    // practice only attributes produce entries. For example, <a x="1">t</a> yields
                    // one entry "x" → "1". With an XPath, elements fall back to InnerText.
                    string val = allNodes ? xmlNode.Value : (xmlNode.Value ?? xmlNode.InnerText);
                    // Node values may hold HTML entities, for example "&amp;lt;" becomes "&lt;"
                    // after XML parsing and decoding, so they are decoded once more before
                    // formatting.
                    val = HttpUtility.HtmlDecode(val);
                    xNodeInnerValues.Add(val);
                }

                // No matching nodes gives an empty array, and no format is looked up.
                if (xmlNodeList.Count == 0)
                    mapLayerPropertyValues = new MapLayerPropertyValue[0];
                else
                {
                    // The format is resolved once and shared by every node.
                    MapLayerPropertyFormat mapLayerPropertyFormat = GetMapLayerPropertyFormat(xmlMapLayerProperty, mapLayerPropertyAggregate, format);
                    if (allNodes)
                    {
                        mapLayerPropertyValues = new List<MapLayerPropertyValue>(xmlNodeList.Count);
                        for (int i = 0; i < xmlNodeList.Count; i++)
                        {
                            string formattedName = xNodeNameValues[i];
                            string formattedValue = xNodeInnerValues[i];
                            // Blank values are skipped, so the result can hold fewer entries than
                            // there were matching nodes.
                            if (!string.IsNullOrWhiteSpace(formattedValue))
                            {
                                formattedValue = ApplyMapLayerPropertyFormat(mapLayerPropertyFormat, formattedValue);
                                MapLayerPropertyValue mapLayerPropertyValue = new MapLayerPropertyValue(formattedName, formattedValue);
                                mapLayerPropertyValues.Add(mapLayerPropertyValue);
                            }
                        }
                    }
                    else
                    {
                        // The string array is passed as the whole params array, so match i fills
                        // placeholder {i}. For example, three matches with "{0}, {1}, {2}" give
                        // one joined string. Extra matches beyond the placeholders are ignored,
                        // and placeholders beyond the matches throw a FormatException.
                        string formattedValue = ApplyMapLayerPropertyFormat(mapLayerPropertyFormat, xNodeInnerValues.ToArray());
                        mapLayerPropertyValues = new[] { new MapLayerPropertyValue(null, formattedValue) };
                    }
                }
            }

            return mapLayerPropertyValues;
        }

        #endregion Map Layer Property Values.

        #endregion Map Layer Definition.

        #endregion internal methods.
    }
}
