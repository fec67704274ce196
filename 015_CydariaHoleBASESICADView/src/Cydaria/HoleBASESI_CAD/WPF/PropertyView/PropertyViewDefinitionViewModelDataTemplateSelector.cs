/*
 * An abstract WPF DataTemplateSelector that exposes one settable DataTemplate per kind of property
 * field, such as Boolean, Date, Numeric, Reference and SoilBuilder. SelectTemplate asks the
 * concrete subclass to turn the bound item and its container into a
 * PropertyViewDefinitionViewModel<T>. It then passes that view model to GetTemplate, whose result
 * becomes the template WPF applies. The type parameter must be a DynamicModelViewModel of itself.
 */
using Cydaria.HoleBASESI_CAD.ViewModel.PropertyView;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Cydaria.HoleBASESI_CAD.WPF.PropertyView
{
    using View.PropertyView;

    public abstract class PropertyViewDefinitionViewModelDataTemplateSelector<T>:DataTemplateSelector,IPropertyViewDefinitionViewModelTemplateProvider<DataTemplate>

        where T:DynamicModelViewModel<T>
    {
        public DataTemplate Boolean
        {
            get;set;
        }
        public DataTemplate Date
        {
            get;
            set;
        }
        public DataTemplate DateTime
        {
            get;
            set;
        }
        public DataTemplate MultilineString
        {
            get;
            set;
        }
        public DataTemplate Numeric
        {
            get;
            set;
        }
        public DataTemplate Reference
        {
            get;
            set;
        }
        public DataTemplate SinglelineString
        {
            get;
            set;
        }
        public DataTemplate SoilBuilder
        {
            get;
            set;
        }

        public DataTemplate Time
        {
            get;
            set;
        }
        public DataTemplate TimeSpan
        {
            get;
            set;
        }

        /// <summary>
        /// The method is sealed, so subclasses can only change how the view model is found, not how
        /// a template is chosen from it. The result from GetPropertyViewDefinitionViewModel is
        /// passed on to GetTemplate without a null check.
        /// </summary>
        public sealed override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var d = GetPropertyViewDefinitionViewModel(item, container);

            return this.GetTemplate(d);
        }

        /// <summary>
        /// Subclasses resolve the view model for a given item and container. The returned value is
        /// what GetTemplate uses to pick among the template properties above.
        /// </summary>
        protected abstract PropertyViewDefinitionViewModel<T> GetPropertyViewDefinitionViewModel(object item, DependencyObject container);
    }
}
