/*
 * Gives the profile view palette a section profile model and enters or leaves section edit mode
 * for it.
 */
using Cydaria.HoleBASESI_CAD.Manager.Modelling;

namespace Cydaria.HoleBASESI_CAD.ViewModel.ServiceInterfaces
{
	public interface IProfileViewModellingPaletteManager
	{
		ISectionProfileModel GetSectionProfileModel();
		void SectionEditMode(ISectionProfileModel sectionProfile);
		void ExitSectionEditMode();
	}
}
