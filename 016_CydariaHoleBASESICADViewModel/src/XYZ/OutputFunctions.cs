/*
 * Aggregation choices for XYZ output: all, average, count, max, min or sum.
 */
namespace Cydaria.HoleBASESI_CAD.ViewModel.XYZ
{
	public enum OutputFunctions
	{
		All, Average, Count, Max, Min, Sum
	}
}
