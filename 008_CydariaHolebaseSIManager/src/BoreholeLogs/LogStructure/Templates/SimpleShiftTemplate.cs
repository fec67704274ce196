/*
 * A single-page template whose content is driven by shifts read from a dynamic model, with table
 * sections keyed by number. SetData clears the table caches, reads the shift list and, only when
 * the list is non-null, builds shift filters and loads entities and tables into the shared
 * lookups. ResetDynamicContent resets each table section and keeps its cache, ClearCache clears
 * the cache and then resets, and IsTableFinished reports whether every section has finished.
 */
using System.Collections.Generic;
using System.Linq;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogSettings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Tables;
using Cydaria.HolebaseSI.Model.Dynamic;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Templates
{
	public class SimpleShiftTemplate : BaseTemplate
	{
		/// <summary>
		/// Null until SetData runs, and also null when the model gives no shift list.
		/// </summary>
		private List<string> _shifts;
		private Dictionary<int, ITableSection> _tableSections;
		private Dictionary<int, TableLookup> _tableReferences;

		public SimpleShiftTemplate(Dictionary<string, EntityLookup> distinctReferences, Dictionary<int, TableLookup> tableReferences) : base(distinctReferences)
		{
			_tableReferences = tableReferences;
		}

		public List<string> Shifts
		{
			get { return _shifts; }
		}

		public Dictionary<int, ITableSection> TableSections
		{
			get { return _tableSections; }
			set { _tableSections = value; }
		}

		public Dictionary<int, TableLookup> TableReferences
		{
			get { return _tableReferences; }
		}

		/// <summary>
		/// The measurable area and the ratio are not used here; only the table sections' state is
		/// reset.
		/// </summary>
		public override void ResetDynamicContent(LogMeasurableArea measurableArea, OnePrecent precentRatio)
		{
			if (_tableSections != null)
			{
				foreach (var tableSection in _tableSections.Values)
				{
					tableSection.Reset();
				}
			}
		}
		
		/// <summary>
		/// Always one page, whatever the data.
		/// </summary>
		public override int GetPageCount()
		{
			return 1;
		}

		protected override void ClearCachedDataContent()
		{
			if (_tableSections != null)
			{
				foreach (var tableSection in _tableSections.Values)
				{
					tableSection.ClearTableCache();
				}
			}
		}

		public override bool Valid(out string errors)
		{

            // Validity depends on the distinct and table references matching the current
            // configuration, not on any loaded data.
            return DataReader.ValidateSimpleShiftTemplateAgainstCurrentConfiguration(DistinctReferences, _tableReferences, out errors);
		}

		public override void SetData(DynamicModel entity)
		{
			ClearCachedDataContent();
			List<string> shifts = DataReader.GetShifts(entity);
			// Stored even when null, so Shifts always reflects the most recent model.
			_shifts = shifts;
			if (shifts != null)
			{
				DataReader.BuildShiftFilters(DistinctReferences, shifts);
				DataReader.AddEntities(entity, DistinctReferences);
				DataReader.AddTables(entity, _tableReferences, DistinctReferences, shifts);
			}
		}

		internal bool IsTableFinished()
		{
			if (_tableSections != null)
			{
				// All returns true for an empty dictionary, so no sections counts as finished,
				// while a null dictionary counts as not finished.
				return _tableSections.Values.All(x => x.Finished);
			}
			return false;
		}



		internal void ClearCache()
		{
			if (_tableSections != null)
			{
				foreach (var tableSection in _tableSections.Values)
				{
					tableSection.ClearTableCache();
					// Unlike ResetDynamicContent, this clears the cache before resetting.
					tableSection.Reset();
				}
			}
		}
	}
}
