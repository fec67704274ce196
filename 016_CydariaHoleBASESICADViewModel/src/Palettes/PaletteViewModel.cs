using System;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Palettes
{
	/// <summary>
	/// A palette that follows the drawing's changes while visible. While hidden, a change is only
	/// noted, and the palette is read again once shown.
	/// </summary>
	public abstract class PaletteViewModel : HBViewModel
	{
		private bool _isVisible = true;

		/// <summary>
		/// Set while a change waits for the palette to be shown; Refresh clears it.
		/// </summary>
		protected bool RefreshRequired { get; set; }

		public bool IsVisible
		{
			get { return _isVisible; }
			set
			{
				if (SetProperty(ref _isVisible, value) && value && RefreshRequired)
				{
					Refresh();
				}
			}
		}

		public abstract void Refresh();

		/// <summary>
		/// Handles the drawing's change notifications.
		/// </summary>
		protected void DrawingChanged(object sender, EventArgs e)
		{
			if (_isVisible)
			{
				Refresh();
			}
			else
			{
				RefreshRequired = true;
			}
		}
	}
}
