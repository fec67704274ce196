/*
 * Contract with one parameterless Validate method for geotechnical hatch view models.
 */
namespace Cydaria.HoleBASESI_CAD.ViewModel.GeotechnicalHatches
{
	public interface IGeotechnicalHatchValidation
	{
		void Validate();
	}
}
