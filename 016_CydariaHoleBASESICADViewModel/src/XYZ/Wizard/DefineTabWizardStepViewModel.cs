using Cydaria.HoleBASESI_CAD.ViewModel.Common;

namespace Cydaria.HoleBASESI_CAD.ViewModel.XYZ.Wizard
{
	/// <summary>
	/// Names the surface or point group; a point group can also carry further values of its
	/// locations.
	/// </summary>
	public class DefineTabWizardStepViewModel : WizardStepViewModel
	{
		private string _name;

		public DefineTabWizardStepViewModel(MVPointGroupViewModel multiValues)
		{
			MultiValues = multiValues;
		}

		public string Name
		{
			get { return _name; }
			set
			{
				if (SetProperty(ref _name, value))
				{
					Validated();
				}
			}
		}

		/// <summary>
		/// The further values of a point group's points; null for a surface.
		/// </summary>
		public MVPointGroupViewModel MultiValues { get; }

		public override bool IsValid()
		{
			return !string.IsNullOrWhiteSpace(_name);
		}
	}
}
