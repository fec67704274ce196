/*
 * Tests that drive the profile view wizard, the fence update manager and the profile view
 * modelling palette on a new drawing, using fixtures built by two helpers. Alignment turns a
 * two-vertex polyline into an alignment. StratumSurface builds a flat surface from four corner
 * points and tags it with a stratum id and a top or base flag. The wizard test reads the chosen
 * stratum back from the options the wizard filled, then passes those same options to
 * ProfileManager.CreateProfiles. That call also fills NewProfiles and CrossSections.
 */
using System;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.XYZ;
using Cydaria.HoleBASESI_CAD.Manager.COGOPoints;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions;
using Cydaria.HoleBASESI_CAD.Manager.Modelling;
using Cydaria.HoleBASESI_CAD.Manager.Profiles;
using Cydaria.HoleBASESI_CAD.Manager.XYZ;
using Cydaria.HoleBASESI_CAD.Manager.Strata;
using Cydaria.HoleBASESI_CAD.Model.XYZ;
using Cydaria.HoleBASESI_CAD.ViewModel.Fences;
using Cydaria.HoleBASESI_CAD.ViewModel.Modelling;
using Cydaria.HoleBASESI_CAD.ViewModel.Profile;
using Cydaria.HoleBASESI_CAD.ViewModel.Profile.Wizard;
using Cydaria.HoleBASESI_CAD.ViewModel.ServiceInterfaces;
using Cydaria.HoleBASESI_CAD.Manager.Tests;
using Xunit;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Tests
{
	/// <summary>
	/// The profile view wizard and the fence manager on a fresh drawing of the CAD host stand-in,
	/// with no project connected.
	/// </summary>
	public class ProfileAndFenceWizardTests
	{
		public ProfileAndFenceWizardTests()
		{
			// xunit builds a new instance for every test, so each test starts on its own drawing,
			// free of the surfaces and alignments made by the others.
			FreshDrawing.Open();
		}

		// The stratum CLAY, drawn as its top and base surfaces, is ticked in the wizard's second
		// step; its profiles are then made along the alignment with the hatch between them.
		[Fact]
		public void StratumChosenInTheProfileWizardIsProfiled()
		{
			var clay = Guid.NewGuid();
			// The top is flat at 47 and the base at 44, so the stratum is 3 units thick everywhere
			// along the alignment.
			var top = StratumSurface(clay, "CLAY - Top", true, 47);
			var bottom = StratumSurface(clay, "CLAY - Base", false, 44);
			var alignmentId = Alignment("BH1 - BH2");
			var options = new ProfileViewOptions();

			using (var wizard = new ProfileViewWizardViewModel(options))
			{
				var profileStep = (ProfileStepViewModel)wizard.CurrentStep;
				profileStep.Alignment = profileStep.Alignments.Single();
				profileStep.Name = "Section A";
				// The second step lists strata only once an alignment and name are set on the
				// first step.
				wizard.NextCommand.Execute(null);

				var step = (GeotechnicalProfilesStepViewModel)wizard.CurrentStep;
				var stratum = step.Profiles.Single(x => x.Type == GeotechnicalProfileType.Stratum);
				Assert.Equal("CLAY", stratum.Name);
				// Until a stratum is ticked, the options hold no checked surfaces at all.
				Assert.False(options.CheckedGeotechnicalSurfaces.HasValue);
				stratum.IsChecked = true;
			}

			// The options are read after the wizard is disposed, because they are the object the
			// test passed in.
			var geology = options.CheckedGeotechnicalSurfaces.Geologies.Single();
			Assert.Equal((clay, top, bottom, true), (geology.StratumId.Value, geology.TopSurface.SurfaceId, geology.BaseSurface.SurfaceId, geology.Hatch));

			// The options are passed by ref, and the call writes the new profiles and cross
			// sections back into them.
			ProfileManager.CreateProfiles(ref options);

			var profile = options.NewProfiles.StrataProfiles.Single();
			Assert.Equal(clay, profile.StratumId);
			Assert.Single(options.CrossSections);
			using (var transaction = DocumentManager.Database.TransactionManager.StartTransaction())
			{
				var alignment = (Alignment)transaction.GetObject(alignmentId, OpenMode.ForRead);
				// Only the stratum's top and base profiles are on the alignment, in that order.
				Assert.Equal(new[] { profile.TopProfileId, profile.BaseProfileId }, alignment.GetProfileIds().Cast<ObjectId>());
			}
		}

		[Fact]
		public void FenceManagerOnADrawingWithoutFencesListsNone()
		{
			// The drawing has an alignment but no fence, so the manager has nothing to list or
			// rebuild.
			Alignment("BH1 - BH2");

			using (var manager = new FenceUpdateManagerViewModel())
			{
				Assert.Empty(manager.Fences);
				Assert.False(manager.RebuildCommand.CanExecute(null));
			}
		}

		// The user hatched the band between two profiles of their own, which carry no stratum
		// metadata; entering and leaving edit mode leaves that hatch area in the view.
		[Fact]
		public void EditModeKeepsAHatchAreaItCannotRebuild()
		{
			// The two surfaces get unrelated stratum ids, so they do not form a stratum pair.
			var top = StratumSurface(Guid.NewGuid(), "CLAY - Top", true, 47);
			var bottom = StratumSurface(Guid.NewGuid(), "CLAY - Base", false, 44);
			var alignmentId = Alignment("BH1 - BH2");
			var styles = CivilApplication.ActiveDocument.Styles;
			var viewId = ProfileView.Create(alignmentId, new Point3d(0, -100, 0), "Section A", styles.ProfileViewBandSetStyles.First(), styles.ProfileViewStyles.First());
			using (var transaction = DocumentManager.Database.TransactionManager.StartTransaction())
			{
				// These profiles are made directly from the surfaces, not through ProfileManager,
				// so they carry none of its metadata.
				var topProfile = Autodesk.Civil.DatabaseServices.Profile.CreateFromSurface("Own top", alignmentId, top, ObjectId.Null, styles.ProfileStyles.First(), ObjectId.Null);
				var baseProfile = Autodesk.Civil.DatabaseServices.Profile.CreateFromSurface("Own base", alignmentId, bottom, ObjectId.Null, styles.ProfileStyles.First(), ObjectId.Null);
				((ProfileView)transaction.GetObject(viewId, OpenMode.ForWrite)).HatchAreas.Add("Own fill", topProfile, baseProfile, styles.ShapeStyles.First());
				transaction.Commit();
			}

			using (var modelling = new ProfileViewModelling2ViewModel(new PaletteTests.Host(), new Section(viewId)))
			{
				Assert.NotNull(modelling.SectionProfileModel);
			}

			using (var transaction = DocumentManager.Database.TransactionManager.StartTransaction())
			{
				// The hatch area is matched by name, and it must be the only one left in the view.
				Assert.Equal(new[] { "Own fill" }, ((ProfileView)transaction.GetObject(viewId, OpenMode.ForRead)).HatchAreas.Select(x => x.Name));
			}
		}

		/// <summary>
		/// A minimal palette manager that always hands back the same model for one view; its edit
		/// mode calls do nothing.
		/// </summary>
		private sealed class Section : IProfileViewModellingPaletteManager
		{
			private readonly SectionProfileModel2 _model;

			public Section(ObjectId viewId) => _model = new SectionProfileModel2 { ProfileViewId = viewId };

			public ISectionProfileModel GetSectionProfileModel() => _model;
			public void SectionEditMode(ISectionProfileModel sectionProfile) { }
			public void ExitSectionEditMode() { }
		}

		internal static ObjectId Alignment(string name)
		{
			ObjectId polylineId;
			using (var transaction = new NestedAcadTransaction())
			{
				var polyline = new Polyline();
				// The line runs from (0,50) to (100,50), across the middle of the 100 by 100
				// square that StratumSurface covers, so every profile stays on the surface.
				polyline.AddVertexAt(0, new Point2d(0, 50), 0, 0, 0);
				polyline.AddVertexAt(1, new Point2d(100, 50), 0, 0, 0);
				polylineId = transaction.Save(polyline);
			}
			return ProfileManager.CreateAlignment(polylineId, name, true);
		}

		internal static ObjectId StratumSurface(Guid stratumId, string name, bool isTop, double level)
		{
			// Four corners at one level make a flat plane. Each point's LocationId is the name
			// followed by its tuple, such as "CLAY - Top(0, 0)", so the ids are unique within a
			// surface.
			var values = new[] { (0, 0), (100, 0), (0, 100), (100, 100) }
				.Select(p => new XYZMVPointValues { LocationDBId = Guid.NewGuid(), LocationId = name + p, X = p.Item1, Y = p.Item2, Z = level, Vs = new object[0] })
				.ToList();
			var group = new StrataGroupMetadata(name, name + "_Point_Group", name + "_Visible", DateTime.Now, Guid.Empty, Guid.Empty)
			{
				XYZOptions = new XYZOptions { SearchDefinition = new SearchDefinition(new EntityDefinition("StratumDetails")) },
				StratumId = new StratumSurfaceId { StratumId = stratumId, IsTop = isTop }
			};
			return XYZManager.CreateSurface(group, values);
		}
	}
}
