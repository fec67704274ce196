namespace Cydaria.HoleBASESI_CAD.ViewModel.Common
{
	/// <summary>
	/// One step of a wizard; the wizard moves on only from a valid step.
	/// </summary>
	public abstract class WizardStepViewModel : HBViewModel
	{
		public abstract bool IsValid();

		/// <summary>
		/// Tells the view that validity may have changed.
		/// </summary>
		protected void Validated()
		{
			RaisePropertyChanged(nameof(IsValid));
		}
	}
}
