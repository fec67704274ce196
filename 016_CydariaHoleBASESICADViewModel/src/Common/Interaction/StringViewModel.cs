namespace Cydaria.HoleBASESI_CAD.ViewModel.Common.Interaction
{
	/// <summary>
	/// A plain text message shown as the content of a message dialog.
	/// </summary>
	public class StringViewModel
	{
		public StringViewModel(string text)
		{
			Text = text;
		}

		public string Text { get; }
	}
}
