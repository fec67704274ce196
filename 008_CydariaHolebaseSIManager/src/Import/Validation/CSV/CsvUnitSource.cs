using Cydaria.HolebaseSI.Manager.Import.Mapping;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.XMLMapping;
using System;
using System.Collections.Generic;
using System.Linq;
using Cydaria.HolebaseSI.Manager.Common.Logging;

namespace Cydaria.HolebaseSI.Manager.Import.Validation.CSV
{
	/// <summary>
	/// Provides units based on a mapping file.
	/// </summary>
	public class CsvUnitSource : IUnitSource
	{
		/// <summary>
		/// Mappings which are defining the import.
		/// </summary>
		private Mappings _mappings;

		/// <summary>
		/// Initialises a new instance of a CsvUnitSource.
		/// </summary>
		/// <param name="mappingXml">Xml file containing import mappings.</param>
		public CsvUnitSource(XMLMappingDefinition mappingXml)
		{
			if (mappingXml == null)
			{
				throw new ImportException(ImportException.Type.ArgumentNull, "mappingPath");
			}

			_mappings = Mappings.Read(mappingXml);
		}

		/// <summary>
		/// Determines the unit for a specified field.
		/// </summary>
		/// <param name="group">Group that the field appears in.</param>
		/// <param name="field">Name of the field.</param>
		/// <returns>Unit string if the field has one and can be located in the mapping, null otherwise.</returns>
		public string[] GetUnit(string group, string field)
		{
			// An unknown group returns an empty array rather than null.
			var result = new List<string>();

			if (!_mappings.Tables.ContainsKey(group))
			{
				return result.ToArray();
			}

			string outputField = null;

			foreach (OutputGroup g in _mappings.Tables[group])
			{
				foreach (OutputGroupRow row in g.Rows)
				{
					foreach (OutputGroupRowField f in row.Fields)
					{
						// && binds tighter than ||, so each Mode test pairs only with its own
						// field check. A Copy field with a null Source throws here. Evaluate
						// fields match by substring, so "DEPTH" also matches an expression that
						// refers to "DEPTH_TOP".
						if (f.Mode == OutputGroupRowField.MappingMode.Copy && f.Source.Equals(field) || f.Mode == OutputGroupRowField.MappingMode.Evaluate && f.Expression.Contains(field))
						{
							outputField = f.Destination;

							var entityDefinition = ServiceLocator.CPM.Model.GetEntity(g.Group);

							if (entityDefinition != null)
							{
								var propertyDefinition = ServiceLocator.CPM.Model.GetProperty(entityDefinition, outputField);

								if (propertyDefinition != null)
								{									
									if (propertyDefinition.DisplayType.Value == HolebaseSI.Model.ConfigurationPack.Model.DisplayType.Date)
									{										
										// These pattern strings are added to the list of allowed
										// units, not used as .NET format strings, so their letter
										// case is not the same as in FORMATS.
										result.Add("yyyy-mm-dd");
									}
									else if (propertyDefinition.DisplayType.Value == HolebaseSI.Model.ConfigurationPack.Model.DisplayType.DateTime)
									{
										result.Add("yyyy-mm-ddThh:mm:ss.sss");
									}
									else if (propertyDefinition.DisplayType.Value == HolebaseSI.Model.ConfigurationPack.Model.DisplayType.Time)
									{										
										result.Add("HH:mm:ss");
										result.Add("HH:mm");
									}
									else if (propertyDefinition.DisplayType.Value == HolebaseSI.Model.ConfigurationPack.Model.DisplayType.Duration)
									{										
										result.Add("hh:mm:ss");
									}

									var unitDefinition = ServiceLocator.CPM.Unit.GetUnitDefinition(propertyDefinition);

									if (unitDefinition != null)
									{
										// The unit is added only once, but date patterns repeat
										// when several fields match.
										if (!result.Contains(unitDefinition.Value))
										{
											result.Add(unitDefinition.Value);
										}
									}
								}
							}


						}
					}
				}
			}

			return result.ToArray();
		}
	}
}
