using System;
using System.Collections.Generic;
using System.Linq;
using Cydaria.HolebaseSI.Manager.Tests;
using Cydaria.HolebaseSI.Model.ConfigurationPack.CivilStyle;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Manager.Style;
using Cydaria.HoleBASESI_CAD.ViewModel.GeotechnicalHatches;
using Cydaria.HoleBASESI_CAD.ViewModel.GeotechnicalStyles;
using Cydaria.HoleBASESI_CAD.ViewModel.Locations;
using Xunit;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Tests
{
	/// <summary>
	/// The locations palette, the style manager and the hatch manager on a fresh drawing of the CAD
	/// host stand-in, with the style groups and hatches the recording database already holds.
	/// </summary>
	public class StoredStylesHatchesAndLocationsTests
	{
		private readonly RecordingPersistance _database;

		public StoredStylesHatchesAndLocationsTests()
		{
			_database = StyleAndHatchManagerTests.OpenDrawingWithProjectsAndUsers();
			new Answers().Register();
		}

		// Until the first download the drawing has no master point group.
		[Fact]
		public void LocationsPaletteOpensOnADrawingWithNoLocationsYet()
		{
			var host = new PaletteTests.Host();

			var palette = new LocationsManagerViewModel(host, host);

			Assert.Empty(palette.Locations);
		}

		// The group's default style has its own stick, strip and plan strip; TP has a stick of its
		// own. Once the group is applied, TP keeps its stick and other types take the default's.
		[Fact]
		public void AppliedGroupGivesEachTypeItsOwnStyles()
		{
			var stick = new GeotechnicalStickStyle { Name = "Default", Diameter = 2 };
			var trialPitStick = new GeotechnicalStickStyle { Name = "Trial pit", Diameter = 3 };
			var strip = new GeotechnicalStripStyle { Name = "Strip" };
			var planStrip = new GeotechnicalPlanStripStyle { Name = "Plan strip" };
			var group = StoredGroup(
				new GeotechnicalStyle { StickStyle3d = stick.Id, StripStyle2d = strip.Id, PlanStripStyle2d = planStrip.Id },
				new GeotechnicalStyle { Type = "TP", StickStyle3d = trialPitStick.Id, StripStyle2d = strip.Id, PlanStripStyle2d = planStrip.Id });
			_database.Held.AddRange(new object[] { stick, trialPitStick, strip, planStrip });

			new GeotechnicalStyleManagerViewModel().ApplyCommand.Execute(null);

			Assert.Equal(group.Id, DocumentManager.GetStyleGroupId());
			Assert.Same(trialPitStick, DocumentManager.Get3dStickStyle("TP"));
			Assert.Same(stick, DocumentManager.Get3dStickStyle("CP"));
			Assert.Same(strip, GeotechnicalStyleDrawingUtilities.GetGeotechnicalStripComponents(group.Id).StripStyles["TP"]);
			Assert.Same(planStrip, DocumentManager.Get2dPlanStripComponent().PlanStripStyles["TP"]);
		}

		[Fact]
		public void CopiedGroupKeepsItsOneStyle()
		{
			StoredGroup(new GeotechnicalStyle(), new GeotechnicalStyle { Type = "TP" });
			var manager = new GeotechnicalStyleManagerViewModel();

			manager.CopyStyleGroupCommand.Execute(null);

			Assert.Equal(new[] { null, "TP" }, manager.SelectedStyleGroup.GeotechnicalStyles.Select(x => x.Source.Type));
		}

		// SAND is stored with its AR-SAND component; a SOLID component is added to it. Saving
		// stores the component once: a later change of the hatch stores only the hatch.
		[Fact]
		public void ComponentAddedToAStoredHatchIsStoredOnce()
		{
			var sand = new GeotechnicalHatch { Name = "SAND", Colour = 7, sysDate = DateTime.Now };
			_database.Held.Add(sand);
			_database.Held.Add(new GeotechnicalHatchComponent(0, "AR-SAND", 1, 7, 0, 1) { uui_GeotechnicalHatch = sand.Id, sysDate = DateTime.Now });
			var manager = new GeotechnicalHatchManagerViewModel(new PaletteTests.Host(), new HashSet<string>());
			var hatch = manager.Hatches.Single();

			hatch.AddComponentCommand.Execute(null);
			Assert.True(manager.Save());
			hatch.Description = "Sand";
			Assert.True(manager.Save());

			Assert.Equal(new object[] { sand, hatch.Components[1].Source, sand }, _database.Written);
			Assert.False(manager.HasChanges);
		}

		// A stored group holding the given default style and one style of a type.
		private GeotechnicalStyleGroup StoredGroup(GeotechnicalStyle defaultStyle, GeotechnicalStyle typeStyle)
		{
			var group = new GeotechnicalStyleGroup { Name = "Styles", uui_DefaultStyle = defaultStyle.Id, sysDate = DateTime.Now };
			defaultStyle.uui_GeotechnicalStyleGroup = typeStyle.uui_GeotechnicalStyleGroup = group.Id;
			_database.Held.AddRange(new object[] { group, defaultStyle, typeStyle });
			return group;
		}
	}
}
