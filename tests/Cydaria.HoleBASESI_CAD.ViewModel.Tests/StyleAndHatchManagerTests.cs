using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Manager.Tests;
using Cydaria.HolebaseSI.Model.ConfigurationPack.CivilStyle;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.ViewModel.GeotechnicalHatches;
using Cydaria.HoleBASESI_CAD.ViewModel.GeotechnicalStyles;
using Cydaria.HoleBASESI_CAD.ViewModel.ServiceInterfaces;
using Cydaria.HoleBASESI_CAD.Manager.Tests;
using Xunit;
using static Cydaria.HolebaseSI.Manager.Tests.InMemoryModel;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Tests
{
	/// <summary>
	/// The style and hatch managers on a fresh drawing of the CAD host stand-in, storing through
	/// the configuration pack's style manager into the recording database.
	/// </summary>
	public class StyleAndHatchManagerTests
	{
		private readonly RecordingPersistance _database;
		private readonly Answers _answers = new Answers();

		public StyleAndHatchManagerTests()
		{
			_database = OpenDrawingWithProjectsAndUsers();
			_answers.Register();
		}

		/// <summary>
		/// A fresh drawing and a new configuration pack, on the recording database returned.
		/// </summary>
		internal static RecordingPersistance OpenDrawingWithProjectsAndUsers()
		{
			FreshDrawing.Open();

			// The model holds the projects and the users, whose names the style manager shows.
			var sql = new InMemorySqlManager();
			var database = StartRecording(sql, audit: false);
			var project = new EntityDefinition("Project", "Project");
			var user = new EntityDefinition(ModelNames.AuthUser.EntityName, "User");
			sql.Add(project, user);
			sql.Add(
				Key(PropertyDefinition.NewPropertyString(project, "ProjectID", 50, DisplayType.ShortText)),
				PropertyDefinition.NewPropertyString(user, ModelNames.AuthUser.USERNAME, 50, DisplayType.ShortText),
				PropertyDefinition.NewPropertyString(user, ModelNames.AuthUser.TITLE, 50, DisplayType.ShortText),
				PropertyDefinition.NewPropertyString(user, ModelNames.AuthUser.FIRST_NAME, 50, DisplayType.ShortText),
				PropertyDefinition.NewPropertyString(user, ModelNames.AuthUser.SURNAME, 50, DisplayType.ShortText));
			ServiceLocator.CPM.Model.LoadMapping();
			// Loading the model stores its own definitions; only what the managers store is looked at.
			database.Written.Clear();
			ServiceLocator.ConfigPackId = Guid.NewGuid();
			return database;
		}

		// Saving stores the new group with its default style; applying it then makes it the
		// drawing's style group without asking about unsaved changes or storing anything again.
		[Fact]
		public void SavedStyleGroupIsAppliedWithoutBeingStoredAgain()
		{
			var manager = new GeotechnicalStyleManagerViewModel();
			manager.CreateStyleGroupCommand.Execute(null);
			var group = manager.SelectedStyleGroup;

			Assert.True(manager.Save());
			manager.ApplyCommand.Execute(null);

			Assert.Equal(new object[] { group.Source, group.GeotechnicalStyles[0].Source }, _database.Written);
			Assert.Empty(_answers.Questions);
			Assert.Equal(group.Source.Id, DocumentManager.GetStyleGroupId());
			Assert.False(manager.HasChanges);
		}

		// A new hatch is stored once, with the components the editor gave it; saving again stores
		// nothing.
		[Fact]
		public void SavedHatchIsNotStoredAgain()
		{
			var manager = new GeotechnicalHatchManagerViewModel(new NoNotifications(), new HashSet<string>());
			manager.AddCommand.Execute(null);
			var hatch = manager.SelectedHatch;
			hatch.AddComponentCommand.Execute(null);
			hatch.SelectedComponent.Colour = 1;
			Assert.True(manager.SaveCommand.CanExecute(null));

			Assert.True(manager.Save());
			Assert.True(manager.Save());

			Assert.Equal(new object[] { hatch.Source, hatch.Components[0].Source, hatch.Components[1].Source }, _database.Written);
			Assert.False(manager.HasChanges);
		}

		private sealed class NoNotifications : INotifications
		{
			public event EventHandler LocationsChanged;
			public event EventHandler StrataChanged;
			public event EventHandler StratumLocationsChanged;
			public event EventHandler<Strata.StratumLocationsEventArgs> StratumLocationsLoad;
			public event EventHandler ModellingChanged;

			public void NotifyLocationsChanged() => LocationsChanged?.Invoke(null, EventArgs.Empty);
			public void NotifyStrataChanged() => StrataChanged?.Invoke(null, EventArgs.Empty);
			public void NotifyStratumLocationsChanged() => StratumLocationsChanged?.Invoke(null, EventArgs.Empty);
			public void NotifyStratumLocationsLoad(Strata.StratumLocationsEventArgs args) => StratumLocationsLoad?.Invoke(null, args);
			public void NotifyModellingChanged() => ModellingChanged?.Invoke(null, EventArgs.Empty);
		}
	}
}
