/*
 * Picks the cell-edit DataTemplate for a grid cell from its column's view model, not from the row
 * item. Columns that are both key and parent get the Reference editor. Otherwise the column's data
 * type chooses one of the template properties, and for date-time and string columns the display
 * type refines that choice. Combinations with no matching branch return null, and an unlisted data
 * type throws.
 */
namespace Cydaria.HoleBASESI_CAD.View.Grid
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using Cydaria.HoleBASESI_CAD.ViewModel.Grid;
    using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
    using Telerik.Windows.Controls.GridView;

    public sealed class GridColumnViewModelCellEditTemplateSelector : DataTemplateSelector
    {
        #region Contructors

        public GridColumnViewModelCellEditTemplateSelector()
            : base()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// These templates are assigned from outside, typically in XAML; any left unset makes
        /// SelectTemplate return null for the columns that map to it.
        /// </summary>
        public DataTemplate Boolean { get; set; }

        public DataTemplate Date { get; set; }

        public DataTemplate DateTime { get; set; }

        public DataTemplate MultilineString { get; set; }

        public DataTemplate Numeric { get; set; }

        public DataTemplate Reference { get; set; }

        public DataTemplate SinglelineString { get; set; }

        public DataTemplate Time { get; set; }

        public DataTemplate TimeSpan { get; set; }

        #endregion

        #region Methods

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            DataTemplate template = null;

            // The container must be a GridViewCellBase whose column's DataContext is a
            // GridColumnViewModel. The item argument is never read, so every cell in a column gets
            // the same template.
            var column = (((GridViewCellBase)container).Column).DataContext as GridColumnViewModel;

            // This is checked before the data type, so a key-parent column edits through Reference
            // whatever its DataType is.
            if (column.IsKey && column.IsParent)
            {
                template = this.Reference;
            }
            else
            {
                switch (column.DataType)
                {
                    case DataType.Boolean:
                        template = this.Boolean;
                        break;
                    case DataType.DateTime:
                        // Only the Date, DateTime and Time display types are mapped; any other
                        // display type leaves the template null.
                        switch (column.DisplayType)
                        {
                            case DisplayType.Date:
                                template = this.Date;
                                break;
                            case DisplayType.DateTime:
                                template = this.DateTime;
                                break;
                            case DisplayType.Time:
                                template = this.Time;
                                break;
                        }
                        break;
                    case DataType.Integer:
                        template = this.Numeric;
                        break;
                    case DataType.PickList:
                    case DataType.ReferenceList:
                        template = this.Reference;
                        break;
                    case DataType.String:
                        // A string column whose display type is neither ShortText nor LongText
                        // gets a null template.
                        switch (column.DisplayType)
                        {
                            case DisplayType.ShortText:
                                template = this.SinglelineString;
                                break;
                            case DisplayType.LongText:
                                template = this.MultilineString;
                                break;
                        }
                        break;
                    case DataType.TimeSpan:
                        template = this.TimeSpan;
                        break;
                    // Any DataType without a case here throws, so a new DataType value needs its
                    // own branch.
                    default:
                        throw new NotImplementedException();
                }
            }

            return template;
        }

        #endregion
    }
}
