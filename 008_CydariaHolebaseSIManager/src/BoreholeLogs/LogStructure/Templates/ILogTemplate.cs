/*
 * Contract for a log template that carries its section content, default settings, page margins, a
 * version number, width and height ratios and a graph flag. SetData binds the template to a
 * DynamicModel entity. DataReader and DistinctReferences are read-only. Valid reports the result
 * as a bool and gives error text through its out parameter.
 */
using System;
using System.Collections.Generic;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogSettings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.PageSettings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.LogProperties;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Scales;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Legend;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.DataItems;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.ItemsGrid;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Tables;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HolebaseSI.Model.Project;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Templates {
	public interface ILogTemplate {
		DynamicSection Content { get; set; }
		void ClearSpecialCellsOnly();
		DataReader DataReader { get; }
		DefaultTemplateSettings DefaultTemplateSettings { get; set; }
		double Version { get; set; }
		Dictionary<string, EntityLookup> DistinctReferences { get; }
		bool GraphTemplate { get; set; }
		double HeightRatio { get; set; }
		string Name { get; set; }
		PageMargin PageMargins { get; set; }
		void SetData(DynamicModel entity);
		bool Valid(out string errors);
		double WidthRatio { get; set; }
	}
}
