namespace Cydaria.HoleBASESI_CAD.ViewModel.Profile
{
	public enum GeotechnicalProfileType
	{
		GroundSurface,
		Stratum,
		Surface
	}

	public enum SelectedOption
	{
		ByBuffer,
		FromDrawing
	}
}
