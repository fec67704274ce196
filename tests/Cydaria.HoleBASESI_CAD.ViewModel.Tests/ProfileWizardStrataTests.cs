using System;
using System.Linq;
using Cydaria.HoleBASESI_CAD.Manager.Profiles;
using Cydaria.HoleBASESI_CAD.Manager.Tests;
using Cydaria.HoleBASESI_CAD.ViewModel.Profile;
using Cydaria.HoleBASESI_CAD.ViewModel.Profile.Wizard;
using Xunit;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Tests
{
	/// <summary>
	/// The strata that the profile view wizard offers, on a fresh drawing of the CAD host stand-in.
	/// </summary>
	public class ProfileWizardStrataTests
	{
		public ProfileWizardStrataTests()
		{
			FreshDrawing.Open();
		}

		// The profile view draws a stratum between its top and base profiles: SAND, which has only
		// its top surface in the drawing, is not offered beside CLAY.
		[Fact]
		public void WizardOffersOnlyStrataWithTopAndBaseSurfaces()
		{
			var clay = Guid.NewGuid();
			ProfileAndFenceWizardTests.StratumSurface(clay, "CLAY - Top", true, 47);
			ProfileAndFenceWizardTests.StratumSurface(clay, "CLAY - Base", false, 44);
			ProfileAndFenceWizardTests.StratumSurface(Guid.NewGuid(), "SAND - Top", true, 44);

			ProfileAndFenceWizardTests.Alignment("BH1 - BH2");

			using (var wizard = new ProfileViewWizardViewModel(new ProfileViewOptions()))
			{
				var profileStep = (ProfileStepViewModel)wizard.CurrentStep;
				profileStep.Alignment = profileStep.Alignments.Single();
				profileStep.Name = "Section A";
				wizard.NextCommand.Execute(null);

				var step = (GeotechnicalProfilesStepViewModel)wizard.CurrentStep;
				Assert.Equal(new[] { "CLAY" }, step.Profiles.Where(x => x.Type == GeotechnicalProfileType.Stratum).Select(x => x.Name));
			}
		}
	}
}
