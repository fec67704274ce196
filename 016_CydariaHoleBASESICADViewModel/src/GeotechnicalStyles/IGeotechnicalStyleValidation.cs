/*
 * Contract with one parameterless Validate method for geotechnical style view models.
 */
namespace Cydaria.HoleBASESI_CAD.ViewModel.GeotechnicalStyles
{
	public interface IGeotechnicalStyleValidation
	{
		void Validate();
	}
}
