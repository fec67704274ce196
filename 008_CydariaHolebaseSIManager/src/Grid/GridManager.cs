/*
 * Builds database queries for configured grids, runs them, and writes grid or XYZ point data out
 * to delimited files. GetGridCriteria turns a grid definition and search into Criteria;
 * GetGridData runs that through DoGetGridData and can convert unit columns afterwards. For grids
 * that are neither view grids nor the Project entity, DoGetGridData first makes sure a database
 * view exists, creating it through MakeGridIndexedView under a lock. If a query on such a view
 * fails, the view is dropped and the query retried once. ExportData and ExportXYZData stream
 * results to files, and the flag helpers compare column and grid modes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Cydaria.HolebaseSI.Manager.Common.CSV;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Grid;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Model;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Grid;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Units;
using Cydaria.HolebaseSI.Model.Model;
using Cydaria.HolebaseSI.Model.XYZ;

namespace Cydaria.HolebaseSI.Manager.Grid
{
	public sealed class GridManager
	{
		/// <summary>
		/// Serialises the check for an existing grid view and its creation in DoGetGridData, so two
		/// threads cannot both try to create the same view.
		/// </summary>
		private readonly object _viewCreateLock = new();

		public GridManager ()
		{
		}

		/// <summary>
		/// Returns an empty error list when fileInfo is null, and then writes nothing. Any failure
		/// while writing is logged and reported with the same already-open message, whether or not
		/// it was an IOException.
		/// </summary>
		public ValidationErrors ExportXYZData (string[] headers, ExportColumns exportColumns, List<XYZValue> xyzValues, FileInfo fileInfo, bool useQuotes, bool includeHeaders, bool includeLocationIDs)
		{
			ValidationErrors validationErrors = new();
			// Column count per row: X, Y and one data column make 3; Z plus value make 4; a
			// location ID column adds 1, so Z, value and IDs give 5.
			int buffer = 3;
			if (exportColumns == ExportColumns.ZColumnAndValueColumn)
            {
				buffer = 4;
            }
			if (includeLocationIDs)
            {
				buffer = buffer + 1;
            }
			if (fileInfo != null)
			{
				try
				{
					// The existing file is removed before being recreated with exclusive write
					// access, and rows are written as ASCII.
					fileInfo.Delete();
					using FileStream stream = fileInfo.Open(FileMode.Create, FileAccess.Write, FileShare.None);
					using StreamWriter writer = new(stream, Encoding.ASCII);
					if (includeHeaders)
					{
						writer.WriteLine(ServiceLocator.Manager.CSV.Delimit(headers));
					}
					foreach (XYZValue xyzValue in xyzValues)
					{
						// Unfilled slots stay null when exportColumns matches none of the branches
						// below.
						string[] contents = new string[buffer];
						if (includeLocationIDs)
                        {
							// Null location IDs and X values become empty cells; Y, Z and the
							// value are copied as they are.
							if (xyzValue.LocationID == null)
							{
								contents[0] = "";
							}
							else
							{
								contents[0] = xyzValue.LocationID;
							}
							if (xyzValue.X == null)
							{
								contents[1] = "";
							}
							else
							{
								contents[1] = xyzValue.X;
							}
							contents[2] = xyzValue.Y;
							if (exportColumns == ExportColumns.ZColumnAndValueColumn)
							{
								contents[3] = xyzValue.Z;
								contents[4] = xyzValue.OperatorValue;
							}
							else if (exportColumns == ExportColumns.ZColumn)
							{
								contents[3] = xyzValue.Z;
							}
							else if (exportColumns == ExportColumns.ValueColumn)
							{
								contents[3] = xyzValue.OperatorValue;
							}
						}
						else
                        {
							
							if (xyzValue.X == null)
							{
								contents[0] = "";
							}
							else
							{
								contents[0] = xyzValue.X;
							}
							contents[1] = xyzValue.Y;
							if (exportColumns == ExportColumns.ZColumnAndValueColumn)
							{
								contents[2] = xyzValue.Z;
								contents[3] = xyzValue.OperatorValue;
							}
							else if (exportColumns == ExportColumns.ZColumn)
							{
								contents[2] = xyzValue.Z;
							}
							else if (exportColumns == ExportColumns.ValueColumn)
							{
								contents[2] = xyzValue.OperatorValue;
							}
						}

						string delimited = ServiceLocator.Manager.CSV.Delimit(contents);
						if (useQuotes)
						{
							// Wraps each cell in quotes by replacing every comma, so a row
							// delimited as 1,2,3 becomes "1","2","3".
							const string QuoteComma = "\",\"";
							delimited = "\"" + delimited.Replace(",", QuoteComma) + "\"";
						}
						writer.WriteLine(delimited);
					}

					writer.Flush();
				}
				catch (IOException ioException)
				{
					Log.Error("Unable to access file", ioException);
					validationErrors.Add(new ValidationError(HoleBASESI.CoreResources.ValidationMessages.GridResources.ErrorSavingFileAsItIsAlreadyOpen, ValidationStatus.Failure));
				}
				catch (Exception exception)
				{
					Log.Error("Exception", exception);
					validationErrors.Add(new ValidationError(HoleBASESI.CoreResources.ValidationMessages.GridResources.ErrorSavingFileAsItIsAlreadyOpen, ValidationStatus.Failure));
				}
			}

            return validationErrors;
		}

		public void Load (Guid guid, out IGridDefinition iGridDefinition)
		{
			// Loads the definition through the configuration pack's grid service and hands it back
			// through the out parameter.
			ServiceLocator.CPM.Grid.Load(guid, out iGridDefinition);
		}

		public GridColumnDefinition GetGridColumnDefinition (IGridDefinition iGridDefinition, string gridColumnDefinitionAlias)
		{
			// Single throws if no column, or more than one column, has the given alias.
			return iGridDefinition.GridColumnDefinitions.Single(x => ServiceLocator.Manager.Model.GetAlias(x).Equals(gridColumnDefinitionAlias));
		}

		public Criteria GetGridCriteria (IGridDefinition iGridDefinition, SearchDefinition searchDefinition, TreatPickListAs treatPickListAs = TreatPickListAs.Value)
		{
			// A blank EntityName is reported as ArgumentNullException on the definition, before
			// any criteria are built.
			if (string.IsNullOrWhiteSpace(iGridDefinition.EntityName))
			{
				throw new ArgumentNullException(nameof(iGridDefinition), "IGridDefinition must be validated before calling GetGridData");
			}

			// Requests data rows, a total count and a filtered count in one query, without adding
			// the main entity id automatically.
			Criteria criteria = new(searchDefinition)
			{
				IncludeTotalCountCriteria = true,
				IncludeDataCriteria = true,
				IncludeFilteredCountCriteria = true,
				IncludeMainEntityId = false,
				TreatPickListAs = treatPickListAs
			};

			// If there are grouping columns then include the count of the number of results returned in the grouping columns of the grid
			bool hasNoGroupings = searchDefinition.Groupings.Count == 0;
			if (!hasNoGroupings)
			{
				criteria.IncludeGroupCount = true;
			}

			// Aggregate mode applies only to view grids with no search groupings and at least one
			// column whose PropertyName starts with "#".
			bool hasAggregateColumns = 
				(iGridDefinition.GridType == GridType.ViewGrid) ?
					hasNoGroupings && iGridDefinition.GridColumnDefinitions.Any(IsAggregateViewColumn) :
					false;
			// Resolved even when it goes unused, because the aggregate and view-grid branches do
			// not add it.
			IPropertyDefinition mainEntityIdProperty = ServiceLocator.Manager.Model.GetIdentifierPropertyDefinition(iGridDefinition);
			if (!hasAggregateColumns)
			{
				// View grids project the Location Id; other grids project their own id only when
				// ungrouped, so grouped rows are not split per entity.
				if (iGridDefinition is ViewGridDefinition)
				{
					PropertyDefinition locationIDProperty = ServiceLocator.CPM.Model.GetProperty(ModelNames.Location.EntityName, "Id");
					criteria.Projections.Add(new Projection(locationIDProperty, treatPickListAs: treatPickListAs));
				}
				else if (hasNoGroupings)
				{
					// If there are no groupings, get the identifier for the main entity
					criteria.Projections.Add(new Projection(mainEntityIdProperty, treatPickListAs: treatPickListAs));
				}
			}

			foreach (GridColumnDefinition gridColumnDefinition in iGridDefinition.GridColumnDefinitions)
			{
				// In aggregate mode every column becomes a grouping, carrying its aggregate when
				// the "#" prefix parsed; otherwise columns already grouped are not also projected.
				if (hasAggregateColumns)
				{
					Grouping grouping = new(gridColumnDefinition);
					if (IsAggregateViewColumn(gridColumnDefinition, out Aggregate aggregate))
					{
						grouping.Aggregate = aggregate;
					}
					criteria.SearchDefinition.Groupings.Add(grouping);
				}
				else if (!criteria.SearchDefinition.Groupings.Any(g => g.Equals(gridColumnDefinition)))
				{
					Projection projection =
						new(gridColumnDefinition, treatPickListAs: treatPickListAs)
						{
						};

					criteria.Projections.Add(projection);
				}
			}

			// Parent entity columns also bring in that parent's Id so rows can be traced back to
			// it, unless that Id is already a grouping.
			foreach (GridColumnDefinition gridColumnDefinition in iGridDefinition.GridColumnDefinitions)
			{
				if (gridColumnDefinition.IsParentEntityColumn.GetValueOrDefault(false))
				{
					IPropertyDefinition parentIdPropertyDefinition = ServiceLocator.CPM.Model.GetProperty(gridColumnDefinition.EntityName, "Id");
					if (!criteria.SearchDefinition.Groupings.Any(g => g.Equals(parentIdPropertyDefinition)))
					{
						criteria.Projections.Add
							(new Projection(parentIdPropertyDefinition, treatPickListAs: treatPickListAs));
					}
				}
			}

			criteria.IsDistinct = true;

			return criteria;
		}

		public CriteriaResult<object[]> GetGridData (IGridDefinition iGridDefinition, SearchDefinition searchDefinition, TreatPickListAs treatPickListAs = TreatPickListAs.Value , UnitsMode unitsMode=UnitsMode.Primary, Dictionary<string, UnitValueConverter> unitConvertersByAlias=null)
		{
			// The criteria are built once and reused by the retry, so IndexedViewName set by the
			// first attempt is still present in the catch block.
			Criteria criteria = GetGridCriteria(iGridDefinition, searchDefinition, treatPickListAs);

			CriteriaResult<object[]> result = null;
			try
			{
				result = DoGetGridData(iGridDefinition, criteria);
			}
			catch (Exception e)
			{
				Log.Error("Error getting grid data", e);
				// Only a failure on an indexed-view grid is retried: the view is dropped so the
				// second DoGetGridData finds it missing and rebuilds it. A second failure
				// propagates to the caller.
				if (!string.IsNullOrEmpty(criteria.IndexedViewName))
				{
					Log.Error($"Deleting view and Retrying ...");
					ServiceLocator.DirectSQLManager.DeleteView(criteria.IndexedViewName);
					result = DoGetGridData(iGridDefinition, criteria);
				}
				else
				{
					throw e;
				}
			}

			// Conversion happens in place, column by column, matched on result alias. Columns
			// with no converter keep their stored units. It is skipped entirely unless the
			// mode is Display and converters are supplied. A retried fetch is converted too.
			if (unitsMode == UnitsMode.Secondary && unitConvertersByAlias != null)
			{
				// Conversion runs in place when unitsMode is Secondary and converters are given;
				// each alias with a converter has that column replaced in every row.
				for (int j = 0; j < result.Aliases.Length; j++)
				{
					if (unitConvertersByAlias.TryGetValue(result.Aliases[j], out UnitValueConverter uvc))
					{
						foreach (object[] objects in result.Results)
						{
							objects[j] = uvc.ConvertToSecondaryUnits(objects[j]);
						}
					}
				}
			}

			return result;
		}

		private CriteriaResult<object[]> DoGetGridData(IGridDefinition iGridDefinition, Criteria criteria)
		{
			// View grids and the Project entity are queried directly; every other grid is read
			// through its generated view.
			if (!(iGridDefinition is ViewGridDefinition) && iGridDefinition.EntityName != "Project")
			{
				string gridViewName = ServiceLocator.CPM.Grid.GetGridIndexedViewName(iGridDefinition);
				List<string> indexList = new();
				lock (_viewCreateLock)
				{
					// The existence check returns the view's index names; a newly created view
					// returns the names MakeGridIndexedView recorded instead.
					if (!ServiceLocator.DirectSQLManager.DoesViewExistInDatabase(gridViewName, out indexList))
					{
						indexList = MakeGridIndexedView(iGridDefinition);
					}
				}

				// Marks the query as indexed only when at least one index name came back.
				if (indexList.Count > 0)
				{
					criteria.IsViewIndexed = true;
				}

				criteria.IndexedViewName = gridViewName;
			}

			CriteriaResult<object[]> result = null;
			// The query runs inside a Main database transaction, attached to the criteria before
			// Execute and disposed once results are returned.
			using (HBSQLTransaction tran = new(HBSQLTransaction.DBType.Main))
			{
				criteria.Transaction = tran.Transaction;
				result = ServiceLocator.Manager.Model.Execute<object[]>(criteria);
			}

			return result;
		}

		/// <summary>
		/// Creates the database view backing a non-view grid and returns the names of any indexes
		/// it adds; view grids get no view and an empty list. Errors are logged with the grid name
		/// and rethrown.
		/// </summary>
		private List<string> MakeGridIndexedView(IGridDefinition iGridDefinition)
		{
			bool hasSchemaBinding = false;
			bool hasIndexes = false;
			List<string> indexList = new List<string>();
			if (!(iGridDefinition is ViewGridDefinition))
			{
				try
				{
					// Built from a blank search with pick lists as ids, so the view holds stored
					// ids rather than display text.
					Criteria criteria = GetGridCriteria(iGridDefinition, new SearchDefinition(iGridDefinition), TreatPickListAs.Id);
					PropertyDefinition idProperty = ServiceLocator.CPM.Model.GetProperty(iGridDefinition, "Id");
					// Adds the entity's Id projection if GetGridCriteria did not already include
					// it, since the clustered index below is keyed on it.
					if (criteria.Projections.FirstOrDefault(p => p.EntityName == idProperty.EntityName && p.PropertyName == idProperty.PropertyName) == null)
					{
						criteria.Projections.Add(new Projection(idProperty));
					}
					foreach (IPropertyDefinition gridPropDef in iGridDefinition.GridColumnDefinitions)
					{
						PropertyDefinition propertyDefinition = ServiceLocator.CPM.Model.GetProperty(gridPropDef);
						if (propertyDefinition.Type == DataType.PickList)
						{
							// Pick-list columns, projected above as their stored id, get a second
							// projection holding the pick list's value. Its alias is the display alias
							// with "uui_" replaced by "str_", so both can sit in the view side by side.
							string alias = ServiceLocator.Manager.Model.GetAlias(propertyDefinition).Replace("uui_", "str_");
							criteria.Projections.Add(new Projection(propertyDefinition, alias, TreatPickListAs.Value));
						}
					}
					// ClearWhere drops the search filter from the built SQL, so the view covers
					// all rows and filtering happens when it is queried.
					criteria.IsCreatingIndexedView = true;
					CriteriaResult result = ServiceLocator.Manager.Model.Build(criteria);
					string indexedViewName = ServiceLocator.CPM.Grid.GetGridIndexedViewName(iGridDefinition);
					result.SQLBuilder.ClearWhere();
					SQLCriteria sqlCriteria = result.SQLBuilder.Build(true);
					string schemaBinder = string.Empty;
					// Schema binding is used only when hasIndexes is set and the SQL has no outer
					// joins; then DISTINCT is left off. Otherwise the view is unbound and
					// DISTINCT.
					if (hasIndexes && !result.SQLBuilder.HasOuterJoins)
					{
						schemaBinder = "WITH SCHEMABINDING";
						sqlCriteria.IsDistinct = false;
						hasSchemaBinding = true;
					}
					else
					{
						sqlCriteria.IsDistinct = true;
						hasSchemaBinding = false;
					}
					// Runs CREATE VIEW with the view name in brackets, followed by the SQL text
					// built above.
					ServiceLocator.DirectSQLManager.ExecuteNonQuery("CREATE VIEW [" + indexedViewName + "] " + schemaBinder + " AS " + sqlCriteria.EstimatedExecuteSQL, null);
					if (hasIndexes && hasSchemaBinding)
					{
						try
						{
							PropertyDefinition entityId = ServiceLocator.CPM.Model.GetProperty(iGridDefinition, "Id");
							string essIdAlias = ServiceLocator.Manager.Model.GetAlias(entityId);
							// Key properties feed the nonclustered index; keys with aliases A and
							// B give the column list "[A] ASC,[B] ASC" once the trailing comma is
							// trimmed.
							IEnumerable<PropertyDefinition> keyPropertyDefs = ServiceLocator.CPM.Model.GetKeyPropertiesForTree(iGridDefinition, false, false);
							StringBuilder sbKeys = new StringBuilder();
							foreach (PropertyDefinition end in keyPropertyDefs)
							{
								string endAlias = ServiceLocator.Manager.Model.GetAlias(end);
								sbKeys.Append("[" + endAlias + "] ASC,");
							}
							string clusterSQLTemplate = @"
                        CREATE UNIQUE CLUSTERED INDEX [{1}] ON [dbo].[{0}]
                        (
	                        [{2}] ASC
                        )WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]
                    ", nonClusterSQLTemplate = @"
                        CREATE NONCLUSTERED INDEX [{1}] ON [dbo].[{0}]
                        (
	                        {2}
                        )WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]
                    ";
							string clusterIndexName = "IX_" + indexedViewName + "_CLUSTERED";
							string nonClusterIndexName = "IX_" + indexedViewName + "_KeyFields";
							// The unique clustered index is keyed on the entity Id alias; the
							// nonclustered key-field index is appended only when key properties
							// exist, and both run in one batch.
							string indexSQL = string.Format(clusterSQLTemplate, indexedViewName, clusterIndexName, essIdAlias);
							if (keyPropertyDefs.Count() > 0)
							{
								indexSQL += string.Format(nonClusterSQLTemplate, indexedViewName, nonClusterIndexName, sbKeys.ToString().TrimEnd(','));
							}
							indexList.Add(clusterIndexName);
							indexList.Add(nonClusterIndexName);
							ServiceLocator.DirectSQLManager.ExecuteNonQuery(indexSQL, null);
						}
						catch (Exception ex)
						{
							Log.Error("Error adding indexes to view. Grid : " + iGridDefinition.Name, ex);
							throw ex;
						}
					}
				}
				catch (Exception exception)
				{
					Log.Error("Error creating grid view. Grid : " + iGridDefinition.Name, exception);
					throw exception;
				}
			}
			return indexList;
		}

		/// <summary>
		/// Convenience overload that discards the parsed aggregate.
		/// </summary>
		private static bool IsAggregateViewColumn(GridColumnDefinition gridColumnDefinition)
		{
			Aggregate aggregate = Aggregate.None;
			return IsAggregateViewColumn(gridColumnDefinition, out aggregate);
		}

		/// <summary>
		/// Any PropertyName starting with "#" counts as aggregate, even if parsing fails. For "#Max
		/// Depth" the rest is split on spaces and "Max" is passed to Enum.TryParse. A failed parse
		/// logs a warning and leaves aggregate at the enum's default value.
		/// </summary>
		private static bool IsAggregateViewColumn(GridColumnDefinition gridColumnDefinition, out Aggregate aggregate)
		{
			aggregate = Aggregate.None;

			bool isAggregateViewColumn = gridColumnDefinition.PropertyName.StartsWith("#");
			if (isAggregateViewColumn)
			{
				string[] pieces = gridColumnDefinition.PropertyName.Substring(1).Split(' ');
				if (pieces.Length == 0)
				{
					Log.Warning("Invalid Aggregate View column header {0}; could not extract an aggregate type", gridColumnDefinition.Header);
				}
				else if (!Enum.TryParse(pieces[0], out aggregate))
				{
					Log.Warning("Invalid Aggregate View column header {0}; could not match an aggregate type", gridColumnDefinition.Header);
				}
			}

			return isAggregateViewColumn;
		}

		public void ExportData (IGridDefinition iGridDefinition, SearchDefinition searchDefinition, GridColumnMode gridColumnMode, FileInfo fileInfo)
		{
			Dictionary<PropertyDefinition, PropertyDefinitionDereferences> dereferenceTable = new ();
			Dictionary<PropertyDefinition, PropertyDefinitionMetadata> metadataTable = new ();

			// Resets paging so the whole dataset is fetched, with pick lists as values and primary
			// units.
			searchDefinition.FirstResult = 0;
			searchDefinition.MaxResults = 0; // Do not apply this to an export as you do want to download the entire dataset

			CriteriaResult<object[]> criteriaResult = GetGridData(iGridDefinition, searchDefinition);

			// Output goes through a 1 MiB buffer and is written as UTF-8; an existing file is
			// overwritten.
			using (BufferedStream fileBuffer = new (fileInfo.Open(FileMode.Create, FileAccess.Write, FileShare.None), 1048576))
			{
				using StreamWriter streamWriter = new (fileBuffer, Encoding.UTF8);

				// Only columns whose Visibility includes gridColumnMode are written, and headers
				// and data cells use this same set in the same order.
				IEnumerable<GridColumnDefinition> availableGridColumnDefinitions = 
					iGridDefinition.GridColumnDefinitions
					.Where(gridColumnDefinition =>
					{
						return gridColumnDefinition.Visibility.HasFlag(gridColumnMode);
					});
				string[] headers = availableGridColumnDefinitions.Select (ServiceLocator.Manager.CSV.GetGridHeader).ToArray();
				streamWriter.WriteLine(ServiceLocator.Manager.CSV.Delimit(headers));

				foreach (object[] result in criteriaResult.Results)
				{
					// The dereference and metadata dictionaries are created once per export and
					// passed to every GetDatum call.
					string[] data = availableGridColumnDefinitions.Select(gridColumnDefinition => 
							ServiceLocator.Manager.CSV.GetDatum(iGridDefinition, gridColumnDefinition, criteriaResult.Aliases, result, dereferenceTable, metadataTable)
						).ToArray();

					streamWriter.WriteLine(ServiceLocator.Manager.CSV.Delimit(data));
				}

				streamWriter.Flush();
			}
		}

		public bool IsAvailable(GridColumnMode columnGridColumnMode, GridColumnMode gridGridColumnMode)
		{
			return IsPresent(columnGridColumnMode, gridGridColumnMode);
		}

		private static bool IsPresent(GridColumnMode columnGridColumnMode, GridColumnMode gridGridColumnMode)
		{
			// Both modes must be non-zero, because HasFlag with a zero argument is always true.
			// For example, a column mode holding flags A and B is present for grid mode A, but not
			// for grid mode 0.
			return columnGridColumnMode != 0 && gridGridColumnMode != 0 && columnGridColumnMode.HasFlag(gridGridColumnMode);
		}

		public bool IsVisible(GridColumnMode columnGridColumnMode, GridColumnMode gridGridColumnMode)
		{
			return IsPresent(columnGridColumnMode, gridGridColumnMode);
		}

		public IEnumerable<ViewMetadata> ListAllViews()
		{
			return ServiceLocator.CPM.Grid.ListAllViews();
		}
	}
}
