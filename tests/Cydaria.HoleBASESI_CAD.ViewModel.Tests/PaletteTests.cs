/*
 * Drives the locations and strata palettes against a new drawing for each test. PaletteHost is
 * both the palettes' data source and their notifier: it creates a master point group on
 * construction, places COGO points in it, and raises change events by hand. StratumSurface builds
 * flat TIN surfaces tagged with a stratum id and a top or base flag. The palettes read the drawing
 * when they are made and again only when an event arrives.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.XYZ;
using Cydaria.HoleBASESI_CAD.Manager.COGOPoints;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Manager.Locations;
using Cydaria.HoleBASESI_CAD.Manager.Strata;
using Cydaria.HoleBASESI_CAD.Manager.XYZ;
using Cydaria.HoleBASESI_CAD.Model.Strata;
using Cydaria.HoleBASESI_CAD.Model.XYZ;
using Cydaria.HoleBASESI_CAD.ViewModel.Locations;
using Cydaria.HoleBASESI_CAD.ViewModel.ServiceInterfaces;
using Cydaria.HoleBASESI_CAD.ViewModel.Strata;
using Cydaria.HoleBASESI_CAD.Manager.Tests;
using Xunit;
using HBSI = Cydaria.HoleBASESI_CAD.Model.HBSIEntities;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Tests
{
	/// <summary>
	/// The locations and strata palettes on a fresh drawing of the CAD host stand-in, with no
	/// project connected.
	/// </summary>
	public class PaletteTests
	{
		public PaletteTests()
		{
			FreshDrawing.Open();
		}

		[Fact]
		public void LocationsPaletteListsTheDrawingsLocationsAndFollowsTheirChanges()
		{
			// BH2 is placed before BH1 to show that the palette lists by id rather than by
			// placement order.
			var host = new PaletteHost();
			host.PlaceLocation("BH2", 160, 210);
			host.PlaceLocation("BH1", 100, 200);
			var palette = new LocationsManagerViewModel(host, host);

			Assert.Equal(new[] { "BH1", "BH2" }, palette.Locations.Select(x => x.LocationId));
			// Index 1 is BH2 after sorting, so its northing is the 210 it was placed at.
			Assert.Equal(210m, palette.Locations[1].Northing);

			// Placing a point alone does not refresh the palette; the LocationsChanged event makes
			// it read the drawing again.
			host.PlaceLocation("BH3", 120, 220);
			host.NotifyLocationsChanged();

			Assert.Equal(new[] { "BH1", "BH2", "BH3" }, palette.Locations.Select(x => x.LocationId));
		}

		// A hidden palette does not read the drawing on a change, but does once it is shown again.
		[Fact]
		public void HiddenLocationsPaletteCatchesUpWhenShown()
		{
			var host = new PaletteHost();
			host.PlaceLocation("BH1", 100, 200);
			// Set in the initialiser, after the constructor has already read BH1.
			var palette = new LocationsManagerViewModel(host, host) { IsVisible = false };

			host.PlaceLocation("BH2", 160, 210);
			host.NotifyLocationsChanged();
			Assert.Single(palette.Locations);

			palette.IsVisible = true;
			Assert.Equal(2, palette.Locations.Count);
		}

		// A location picked in the drawing is selected in the palette; deleting it, once the user
		// agrees, takes its point out of the drawing and the palette lists the rest.
		[Fact]
		public void LocationPickedInTheDrawingIsDeletedFromIt()
		{
			// Registered so the delete confirmation is answered Yes.
			var answers = new Answers();
			answers.Register();
			var host = new PaletteHost();
			host.PlaceLocation("BH1", 100, 200);
			host.PlaceLocation("BH2", 160, 210);
			var palette = new LocationsManagerViewModel(host, host);
			// Index 1 is BH2 after sorting.
			var picked = palette.Locations[1].Location.CogoPointId;
			// Delete is unavailable until a location is selected.
			Assert.False(palette.DeleteCommand.CanExecute(null));

			// Queued on the editor, so the pick in the drawing made by SelectCommand returns BH2's
			// point.
			Application.DocumentManager.MdiActiveDocument.Editor.Answers.Enqueue(new[] { picked });
			palette.SelectCommand.Execute(null);
			Assert.Equal("BH2", palette.SelectedLocation.LocationId);
			palette.DeleteCommand.Execute(null);

			// Exactly one confirmation was asked before the delete.
			Assert.Single(answers.Questions);
			Assert.Equal(new[] { "BH1" }, palette.Locations.Select(x => x.LocationId));
			Assert.True(picked.IsErased);
		}

		[Fact]
		public void StrataPaletteListsTheDrawingsStrataAndHidesOne()
		{
			// Top and base share the clay id and so make one stratum; sand has only a top surface.
			var clay = Guid.NewGuid();
			var clayTop = StratumSurface(clay, "CLAY - Top", true, 47);
			var clayBase = StratumSurface(clay, "CLAY - Base", false, 44);
			StratumSurface(Guid.NewGuid(), "SAND - Top", true, 44);
			var host = new PaletteHost();
			var palette = new StrataManagerViewModel(host, host);

			Assert.Equal(new[] { "CLAY", "SAND" }, palette.Strata.Select(x => x.Name));
			var stratum = palette.Strata[0];
			// Both clay surfaces end up on the one stratum.
			Assert.Equal((clayTop, clayBase, StratumState.NotFound), (stratum.TopSurface.SurfaceId, stratum.BaseSurface.SurfaceId, stratum.State));
			Assert.True(stratum.IsVisible);

			// Hiding the stratum hides both of its surfaces in the drawing.
			stratum.IsVisible = false;

			using (var transaction = DocumentManager.Database.TransactionManager.StartTransaction())
			{
				Assert.False(((TinSurface)transaction.GetObject(clayTop, OpenMode.ForRead)).Visible);
				Assert.False(((TinSurface)transaction.GetObject(clayBase, OpenMode.ForRead)).Visible);
			}
			// After the event the palette rebuilds from the drawing, and only clay reads back as
			// hidden.
			host.NotifyStrataChanged();
			Assert.False(palette.Strata[0].IsVisible);
			Assert.True(palette.Strata[1].IsVisible);
		}

		/// <summary>
		/// Builds a flat surface on the four corners of a 100 by 100 square, all at the given
		/// level; each point gets a new database id and an id such as "CLAY - Top(0, 0)".
		/// </summary>
		private static ObjectId StratumSurface(Guid stratumId, string name, bool isTop, double level)
		{
			var values = new[] { (0, 0), (100, 0), (0, 100), (100, 100) }
				.Select(p => new XYZMVPointValues { LocationDBId = Guid.NewGuid(), LocationId = name + p, X = p.Item1, Y = p.Item2, Z = level, Vs = new object[0] })
				.ToList();
			// The stratum id and IsTop flag are what pair a top surface with its base.
			var group = new StrataGroupMetadata(name, name + "_Point_Group", name + "_Visible", DateTime.Now, Guid.Empty, Guid.Empty)
			{
				XYZOptions = new XYZOptions { SearchDefinition = new SearchDefinition(new EntityDefinition("StratumDetails")) },
				StratumId = new StratumSurfaceId { StratumId = stratumId, IsTop = isTop }
			};
			return XYZManager.CreateSurface(group, values);
		}

		/// <summary>
		/// Serves the palettes as the plug-in does: the locations read from the drawing, no geology
		/// pick lists, and its notifications.
		/// </summary>
		internal class Host : INotifications, ILocationsPaletteManager
		{
			/// <summary>
			/// Raised only by the Notify methods below, with a null sender.
			/// </summary>
			public event EventHandler LocationsChanged;
			public event EventHandler StrataChanged;
			public event EventHandler StratumLocationsChanged;
			public event EventHandler<StratumLocationsEventArgs> StratumLocationsLoad;
			public event EventHandler ModellingChanged;

			public void NotifyLocationsChanged() => LocationsChanged?.Invoke(null, EventArgs.Empty);
			public void NotifyStrataChanged() => StrataChanged?.Invoke(null, EventArgs.Empty);
			public void NotifyStratumLocationsChanged() => StratumLocationsChanged?.Invoke(null, EventArgs.Empty);
			public void NotifyStratumLocationsLoad(StratumLocationsEventArgs args) => StratumLocationsLoad?.Invoke(null, args);
			public void NotifyModellingChanged() => ModellingChanged?.Invoke(null, EventArgs.Empty);

			/// <summary>
			/// Locations come from the points in the drawing, not from a database.
			/// </summary>
			public List<ACADLocation> GetACADLocationsFromTheDrawing() => COGOPointsManager.GetLocationsAndMasterPointsFromTheDrawing();

			public IEnumerable<PropertyDefinition> GetGeologyPickLists() => Enumerable.Empty<PropertyDefinition>();
		}

		/// <summary>
		/// The host on a drawing that already holds the master point group of an earlier download,
		/// whose stamps come from the database, which is not here.
		/// </summary>
		private sealed class PaletteHost : Host, IStrataPaletteManager
		{
			/// <summary>
			/// Shared by the constructor and PlaceLocation, so every placed point joins the same
			/// master group.
			/// </summary>
			private readonly LocationGroupMetadata _group = new LocationGroupMetadata("Locations", "CYTEZA_Locations", DateTime.Now, Guid.NewGuid(), Guid.NewGuid());

			public PaletteHost()
			{
				using (var transaction = DocumentManager.Database.TransactionManager.StartTransaction())
				{
					// Stored as the drawing's master group so the drawing read finds it; without
					// the commit the group is discarded when the transaction ends.
					DocumentManager.StoreMasterGroups(COGOPointsManager.CreatePointGroup(_group, transaction), ObjectId.Null);
					transaction.Commit();
				}
			}

			public void PlaceLocation(string id, double easting, double northing)
			{
				var location = new HBSI.Location { Id = Guid.NewGuid(), LocationId = id, LocationType = "CP", Easting = (decimal)easting, Northing = (decimal)northing, GroundLevel = 50 };
				// Converts the location with the current vertical exaggeration and adds its point
				// to the master group.
				COGOPointsManager.AddMasterCOGOPoints(LocationManager.GetLocationsAsBoreholes(new[] { location }, Manager.Settings.Settings.VerticalExaggeration), _group);
			}
		}
	}
}
