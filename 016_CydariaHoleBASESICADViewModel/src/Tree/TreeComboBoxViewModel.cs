/*
 * Represents one entry of a tree combo box: either a data item whose text is read from a named
 * property of a DynamicModel, or an entry such as a header that shows fixed override text. The
 * constructor used picks the mode, and TreeComboType tags the entry. Text prefers the override,
 * then the property value, then an empty string. Equality matches entries by Data.Id when both
 * hold data, and otherwise by Text.
 */
using Cydaria.HolebaseSI.Model.Dynamic;
using System;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Tree
{
    public class TreeComboBoxViewModel : HBViewModel, IDisposable
	{
        private DynamicModel _data;
        private string _displayPropertyName, _displayOverride;
		protected TreeComboType _type = TreeComboType.Header;

		public string Text
		{
			get
			{
				if (_displayOverride == null)
				{
					if (_data[_displayPropertyName] != null)
						return _data[_displayPropertyName].ToString();
					else
						return string.Empty;
				}
				return _displayOverride;
			}
		}

		public virtual bool IsEnabled
		{
			// Entries with override text are disabled unless their type is Clear, so a header
			// built with display text cannot be picked, while data entries stay enabled.
			get { return _displayOverride == null || _type == TreeComboType.Clear; }
		}

		public virtual bool IsHeader
		{
			get { return _type == TreeComboType.Header; }
		}

		public string DisplayPropertyName
		{
			get { return _displayPropertyName; }
			set { _displayPropertyName = value; }
		}

		public string DisplayOverride
		{
			get { return _displayOverride; }
			set { _displayOverride = value; }
		}

		public DynamicModel Data
		{
			get { return _data; }
			set { _data = value; }
		}

		public TreeComboType Type { get { return _type; } }

		public TreeComboBoxViewModel() { }
		public TreeComboBoxViewModel(TreeComboType type, string display)
		{
			_displayOverride = display;
			_type = type;
		}

		public TreeComboBoxViewModel(DynamicModel data, string displayProperty)
		{
			_data = data;
			_type = TreeComboType.Data;
			_displayPropertyName = displayProperty;
		}

		public override bool Equals(object obj)
		{
			if (obj == null)
				return false;

			TreeComboBoxViewModel d = obj as TreeComboBoxViewModel;

			if (d == null)
				return false;
			else if (Data == null || d.Data == null)
			{
				// Used when either side lacks data: two headers both showing "Soil" compare equal,
				// and a data entry whose property value is "Soil" also equals such a header.
				if (Text == d.Text)
					return true;
			}
			else if (Data.Id == d.Data.Id)
				return true;

			return false;
		}

		public virtual TreeComboBoxViewModel Clone()
		{
			// Shallow copy, so the clone shares the same DynamicModel instance as the original.
			return MemberwiseClone() as TreeComboBoxViewModel;
		}

		public virtual void Dispose()
		{
			Data = null;
		}
	}
}
