/*
 * Chooses a group-header template by first passing the group item through the shared
 * GroupViewModelValueConverter instance, using the current UI culture. It then tests the converted
 * value: a PropertyDefinitionDereference gets Reference, and anything else, null included, gets
 * Base.
 */
namespace Cydaria.HoleBASESI_CAD.View.Grid
{
    using System.Windows;
    using System.Windows.Controls;
    using HolebaseSI.Model.Model;
    using View.Converters;

    public sealed class GridColumnViewModelGroupHeaderTemplateSelector : DataTemplateSelector
    {
        #region Contructors

        public GridColumnViewModelGroupHeaderTemplateSelector()
            : base()
        {
        }

        #endregion

        #region Properties

        public DataTemplate Base { get; set; }

        public DataTemplate Reference { get; set; }

        #endregion

        #region Methods

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            DataTemplate template = null;

            // The converter's output replaces item, so the type test below checks the converted
            // value, not the original group object.
            item = SingletonMarkupExtension<GroupViewModelValueConverter>.Instance.Convert(
                item,
                null,
                null,
                System.Threading.Thread.CurrentThread.CurrentUICulture);

            if (item is PropertyDefinitionDereference)
            {
                template = this.Reference;
            }
            else
            {
                template = this.Base;
            }

            return template;
        }

        #endregion
    }
}
