/*
 * Carries a title, message and area string for a window; all three stay settable after
 * construction.
 */
namespace Cydaria.HoleBASESI_CAD.View.UIUtilities
{
	public class RadWindowOptions
	{
		public string Title { get; set; }

		public string Message { get; set; }

		public string Area { get; set; }

		public RadWindowOptions(string title, string message, string area)
		{
			Title = title;
			Message = message;
			Area = area;
		}
	}
}
