namespace Cydaria.HoleBASESI_CAD.View.UIUtilities.Controls.XYZ
{
	/// <summary>
	/// The button texts of the XYZ wizards, bound once through Instance.
	/// </summary>
	public sealed class XYZLanguage
	{
		public static XYZLanguage Instance { get; } = new XYZLanguage();

		public string T_NEXT { get { return "Next"; } }

		public string T_CANCEL { get { return "Cancel"; } }

		public string T_BACK { get { return "Back"; } }
	}
}
