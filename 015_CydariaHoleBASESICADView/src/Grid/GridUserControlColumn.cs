/*
 * A Telerik grid column that binds cells to a property path and shows each raw value through an
 * optional DistinctValues dictionary or a format string. Cell display, filter lists, group
 * headers, the distinct-value converter and clipboard copying all use GetDisplayValue for that
 * mapping. Changing DataMemberPath or DataFormatString rebuilds DataMemberBinding. Each cell and
 * edit element gets a GridUserControlCell as its DataContext, and editing reads the new value back
 * from that wrapper. The column's filter descriptor builds a constant-true expression, and
 * distinct values are kept in source order.
 */
namespace Cydaria.HoleBASESI_CAD.View.Grid
{
	using Cydaria.HoleBASESI_CAD.ViewModel.Grid;
	using Cydaria.HoleBASESI_CAD.ViewModel.PropertyView;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Linq;
	using System.Linq.Expressions;
	using Expression = System.Linq.Expressions.Expression;
	using System.Windows;
	using System.Windows.Data;
	using Telerik.Windows.Controls;
	using Telerik.Windows.Controls.GridView;



	public sealed class GridUserControlColumn
	 : GridViewBoundColumnBase
	{

		#region "Fields"


		/// <summary>
		/// A change runs UpdateDataMemberBinding, so a null or whitespace path leaves the column
		/// with no DataMemberBinding.
		/// </summary>
		public static readonly DependencyProperty DataMemberPathProperty = DependencyProperty.Register("DataMemberPath", typeof(string), typeof(GridUserControlColumn)

		, new UIPropertyMetadata(null, DataMemberPathPropertyChanged));


		public static readonly DependencyProperty DistinctValueItemTemplateProperty = DependencyProperty.Register("DistinctValueItemTemplate", typeof(DataTemplate), typeof(GridUserControlColumn), new UIPropertyMetadata(null));


		/// <summary>
		/// When this is set, display values come only from this dictionary. A key matches only when
		/// it equals the raw cell value, so keys must be of the bound property's type.
		/// </summary>
		public static readonly DependencyProperty DistinctValuesProperty = DependencyProperty.Register("DistinctValues", typeof(IDictionary), typeof(GridUserControlColumn), new UIPropertyMetadata(null));


		/// <summary>
		/// This style is never assigned as a Style. CreateFieldFilterEditor copies its setters onto
		/// the editor one by one, so triggers in it have no effect.
		/// </summary>
		public static readonly DependencyProperty FieldFilterEditorStyleProperty = DependencyProperty.Register("FieldFilterEditorStyle", typeof(Style), typeof(GridUserControlColumn), new UIPropertyMetadata(null));


		#endregion


		#region "Nested Types"

		/// <summary>
		/// The DataContext given to each cell and edit element. It also serves as the converter for
		/// its own StringValue binding, so the display mapping goes through the owning column.
		/// </summary>
		private sealed class GridUserControlCell
		 : FrameworkElement, IValueConverter
		{

			#region "Fields"


			public static readonly DependencyProperty RawValueProperty = DependencyProperty.Register("RawValue", typeof(object), typeof(GridUserControlColumn.GridUserControlCell), new UIPropertyMetadata(null));


			public static readonly DependencyProperty StringValueProperty = DependencyProperty.Register("StringValue", typeof(string), typeof(GridUserControlColumn.GridUserControlCell), new UIPropertyMetadata(null));

			private readonly GridUserControlColumn _gridUserControlColumn;

			#endregion


			#region "Properties"

			public GridUserControlColumn Column
			{
				get
				{
					return _gridUserControlColumn;
				}
			}

			public object DistinctValue
			{
				get
				{
					object rawValue = RawValue;
					if (rawValue != null)
					{
						return _gridUserControlColumn.GetDisplayValue(rawValue);
					}
					return rawValue;
				}
			}

			public object RawValue
			{
				get
				{
					return GetValue(RawValueProperty);
				}
				set
				{
					SetValue(RawValueProperty, value);
				}
			}

			public string StringValue
			{
				get
				{
					return GetValue(StringValueProperty) as string;
				}
				private set
				{
					SetValue(StringValueProperty, value);
				}
			}

			#endregion


			#region "Methods"


			/// <summary>
			/// Both bindings resolve against the row item set as DataContext. With DistinctValues,
			/// StringValue gets a new one-way binding on the same path, with this cell as converter
			/// and DataFormatString applied to the mapped result. Otherwise StringValue shares
			/// DataMemberBinding and its StringFormat. The bindings are read at construction, so a
			/// later change to DataMemberBinding reaches only cells created afterward.
			/// </summary>
			public GridUserControlCell(GridUserControlColumn gridUserControlColumn, object dataContext)
			{
				_gridUserControlColumn = gridUserControlColumn;
				DataContext = dataContext;
				if (_gridUserControlColumn.DataMemberBinding != null)
				{
					SetBinding(RawValueProperty, _gridUserControlColumn.DataMemberBinding);
					DependencyProperty dependencyProperty = StringValueProperty;
					Binding binding;
					if (_gridUserControlColumn.DistinctValues != null)
					{
						binding = new Binding(_gridUserControlColumn.DataMemberBinding.Path.Path);
						binding.Converter = this;
						binding.Mode = BindingMode.OneWay;
						binding.StringFormat = _gridUserControlColumn.DataFormatString;
					}
					else
					{
						binding = _gridUserControlColumn.DataMemberBinding;
					}
					SetBinding(dependencyProperty, binding);
				}
			}


			/// <summary>
			/// Null passes through unchanged. For example, with DistinctValues {1: "Clay"}, a raw 1
			/// becomes "Clay".
			/// </summary>
			public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
			{
				if (value != null)
				{
					return _gridUserControlColumn.GetDisplayValue(value);
				}
				return value;
			}


			public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
			{
				throw new NotImplementedException();
			}

			#endregion
		}

		/// <summary>
		/// Both CreateFilterExpression overloads return a constant true, so a filter built from
		/// this descriptor never excludes a row.
		/// </summary>
		private sealed class GridUserControlMemberColumnFilterDescriptor
		 : MemberColumnFilterDescriptor
		{

			#region "Methods"


			public GridUserControlMemberColumnFilterDescriptor(GridViewColumn column)
			 : base(column)
			{
			}


			public override Expression CreateFilterExpression(Expression instance)
			{
				return Expression.Constant(true);
			}


			protected override Expression CreateFilterExpression(ParameterExpression parameterExpression)
			{
				return Expression.Constant(true);
			}

			#endregion
		}

		#endregion


		#region "Properties"

		public string DataMemberPath
		{
			get
			{
				return GetValue(DataMemberPathProperty) as string;
			}
			set
			{
				SetValue(DataMemberPathProperty, value);
			}
		}

		public DataTemplate DistinctValueItemTemplate
		{
			get
			{
				return GetValue(DistinctValueItemTemplateProperty) as DataTemplate;
			}
			set
			{
				SetValue(DistinctValueItemTemplateProperty, value);
			}
		}

		public IDictionary DistinctValues
		{
			get
			{
				return GetValue(DistinctValuesProperty) as IDictionary;
			}
			set
			{
				SetValue(DistinctValuesProperty, value);
			}
		}

		public Style FieldFilterEditorStyle
		{
			get
			{
				return GetValue(FieldFilterEditorStyleProperty) as Style;
			}
			set
			{
				SetValue(FieldFilterEditorStyleProperty, value);
			}
		}

		/// <summary>
		/// Filter value lists show the same text as the cells because they use the same mapping.
		/// </summary>
		protected override Func<object, object> FilteringDisplayFunc
		{
			get
			{
				return GetDisplayValue;
			}
		}

		#endregion


		#region "Methods"


		/// <summary>
		/// Each column creates its own filtering control, which replaces the default one and also
		/// receives the column as its Tag.
		/// </summary>
		public GridUserControlColumn()
		{
			GridUserControlFilteringControl value = new GridUserControlFilteringControl(this);
			value.Tag = this;
			FilteringControl = value;
		}

		private static void DataMemberPathPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
		{
			(sender as GridUserControlColumn).UpdateDataMemberBinding();
		}


		/// <summary>
		/// The base element's DataContext becomes a cell wrapper, so bindings inside the element
		/// resolve against RawValue and StringValue rather than the row item.
		/// </summary>
		public override FrameworkElement CreateCellElement(GridViewCell cell, object dataItem)
		{
			FrameworkElement frameworkElement = base.CreateCellElement(cell, dataItem);
			SetDataContext(frameworkElement, dataItem);
			return frameworkElement;
		}


		/// <summary>
		/// GetNewValueFromEditor later depends on this wrapper DataContext to read the edited
		/// value.
		/// </summary>
		public override FrameworkElement CreateCellEditElement(GridViewCell cell, object dataItem)
		{
			FrameworkElement frameworkElement = base.CreateCellEditElement(cell, dataItem);
			SetDataContext(frameworkElement, dataItem);
			return frameworkElement;
		}


		public override IColumnFilterDescriptor CreateColumnFilterDescriptor()
		{
			return new GridUserControlColumn.GridUserControlMemberColumnFilterDescriptor(this);
		}


		public override FrameworkElement CreateFieldFilterEditor()
		{
			FrameworkElement frameworkElement = base.CreateFieldFilterEditor();
			if (FieldFilterEditorStyle != null)
			{
				// Each setter's value is applied as a local value on the editor, after any
				// existing local value or binding on that property is cleared.
				foreach (Setter setter in FieldFilterEditorStyle.Setters)
				{
					frameworkElement.ClearValue(setter.Property);
					frameworkElement.SetValue(setter.Property, setter.Value);
				}
			}
			return frameworkElement;
		}


		/// <summary>
		/// With DistinctValues set, a non-null value is used as a dictionary key and a missing key
		/// gives null from Hashtable-style lookups, while null is returned as is; otherwise
		/// DataMemberBinding.StringFormat is applied when there is one, and the value is returned
		/// as is when there is not.
		/// </summary>
		public object GetDisplayValue(object value)
		{
			object result;
			IDictionary distinctValues = DistinctValues;
			if (distinctValues == null)
			{
				if (DataMemberBinding == null || DataMemberBinding.StringFormat == null)
				{
					result = value;
				}
				else
				{
					// For example, the format "{0:F2}" turns 3.14159 into "3.14".
					result = string.Format(DataMemberBinding.StringFormat, value);
				}
			}
			else
			{
				result = value == null ? null : distinctValues[value];
			}
			return result;
		}


		/// <summary>
		/// Returns null unless the editor's DataContext is the wrapper set in
		/// CreateCellEditElement. RawValue holds the edited value because DataMemberBinding is
		/// two-way.
		/// </summary>
		public override object GetNewValueFromEditor(object editor)
		{
			object rawValue = null;
			FrameworkElement frameworkElement = editor as FrameworkElement;
			if (frameworkElement != null)
			{
				GridUserControlColumn.GridUserControlCell gridUserControlCell = frameworkElement.DataContext as GridUserControlColumn.GridUserControlCell;
				if (gridUserControlCell != null)
				{
					rawValue = gridUserControlCell.RawValue;
				}
			}
			return rawValue;
		}


		/// <summary>
		/// Copies the text from the column's GridColumnViewModel only when the column's DataContext
		/// and the row are both view models. Otherwise the base grid behaviour applies.
		/// </summary>
		public override object OnCopyingCellClipboardContent(object item)
		{
			object result;
			GridColumnViewModel gridColumnViewModel = base.DataContext as GridColumnViewModel;
			GridRowViewModel gridRowViewModel = item as GridRowViewModel;
			if (gridColumnViewModel == null || gridRowViewModel == null)
			{
				result = base.OnCopyingCellClipboardContent(item);
			}
			else
			{
				result = gridColumnViewModel.GetDisplayValue(gridRowViewModel);
			}
			return result;
		}

		/// <summary>
		/// DataFormatString is stored inside DataMemberBinding, so a change rebuilds the binding in
		/// the same way a DataMemberPath change does.
		/// </summary>
		protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs args)
		{
			base.OnPropertyChanged(args);
			if (args.Property == GridUserControlColumn.DataFormatStringProperty)
			{
				UpdateDataMemberBinding();
			}
		}

		private void SetDataContext(FrameworkElement frameworkElement, object dataItem)
		{
			frameworkElement.DataContext = new GridUserControlColumn.GridUserControlCell(this, dataItem);
		}

		/// <summary>
		/// Distinct values stay in source order and are sorted neither by raw value nor by display
		/// text.
		/// </summary>
		protected override IQueryable SortDistinctValues(IQueryable source)
		{
			return source;
		}

		protected override IQueryable SortDistinctValuesByFilteringDisplay(IQueryable source)
		{
			return source;
		}

		/// <summary>
		/// Builds a new two-way Binding on every call. For example, path "Depth" with format
		/// "{0:F1}" gives Binding("Depth") with StringFormat "{0:F1}", and a blank format leaves
		/// StringFormat unset.
		/// </summary>
		private void UpdateDataMemberBinding()
		{
			Binding dataMemberBinding;
			string dataMemberPath = DataMemberPath;
			if (string.IsNullOrWhiteSpace(dataMemberPath))
			{
				dataMemberBinding = null;
			}
			else
			{
				dataMemberBinding = new Binding(dataMemberPath)
				{
					Mode = BindingMode.TwoWay
				};
				string dataFormatString = DataFormatString;
				if (!string.IsNullOrWhiteSpace(dataFormatString))
				{
					dataMemberBinding.StringFormat = dataFormatString;
				}
			}
			DataMemberBinding = dataMemberBinding;
		}

		#endregion
	}
}
