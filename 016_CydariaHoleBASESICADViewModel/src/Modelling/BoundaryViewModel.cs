using System;
using System.Windows.Media;
using Autodesk.Civil;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Modelling
{
	/// <summary>
	/// A stratum of the drawing offered for a boundary, with its surface colour. Selecting it tells
	/// the boundary manager, which marks it.
	/// </summary>
	public class BoundaryViewModel : HBViewModel
	{
		private readonly Action _selectedChanged;
		private bool _selected;

		public BoundaryViewModel(Action selectedChanged)
		{
			_selectedChanged = selectedChanged;
		}

		public Guid PicklistId { get; set; }

		public string Name { get; set; }

		public SolidColorBrush SurfaceColour { get; set; }

		public bool Selected
		{
			get { return _selected; }
			set
			{
				if (SetProperty(ref _selected, value) && value)
				{
					_selectedChanged();
				}
			}
		}
	}

	/// <summary>
	/// A kind of surface boundary offered for choice.
	/// </summary>
	public class BoundaryTypeViewModel
	{
		public string DisplayName { get; set; }

		public SurfaceBoundaryType SurfaceBoundaryType { get; set; }
	}
}
