/*
 * Contract for a table section printed over sheets. It holds its data columns and table cells,
 * borders, inner grid, DataReader and heights, including how much height has already been printed.
 * It also keeps a next-to-be-used index and a read-only Finished flag. Reset, ClearTableCache and
 * SetMinValues act on that state, and TemplateClone returns a copy as a new ITableSection.
 */
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Tables {
    public interface ITableSection {
        string ReferenceObject { get; set; }
        CellBorders Borders { get; set; }
        void ClearTableCache();
        System.Collections.Generic.List<TemplateCell>
            DataColumns {
            get;
            set;
        }

        double DataHeight { get; set; }
        DataReader DataReader { get; set; }
        bool Finished { get; }
        double HeaderHeight { get; set; }
        double Height { get; set; }
        double HeightPrinted { get; set; }
        InnerGridSettings InnerGrid { get; set; }
        int NextToBeUsed { get; set; }
        bool RepeatDataOnEachSheet { get; set; }
        void Reset();
        void SetMinValues(ITableSection section);
        int TableIndex { get; set; }

        System.Collections.Generic.List<TemplateTableCell>
            TableTypeDataItems {
            get;
            set;
        }

        ITableSection TemplateClone();

        double Width { get; set; }
    }
}
