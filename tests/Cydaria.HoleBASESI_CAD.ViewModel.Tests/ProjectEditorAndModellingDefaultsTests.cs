using System;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Manager.Profiles;
using Cydaria.HoleBASESI_CAD.ViewModel.Modelling;
using Cydaria.HoleBASESI_CAD.ViewModel.Project;
using Xunit;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Tests
{
	/// <summary>
	/// The project editor and the modelling defaults dialog on a fresh drawing of the CAD host
	/// stand-in, with the projects and users the in-memory database holds.
	/// </summary>
	public class ProjectEditorAndModellingDefaultsTests
	{
		public ProjectEditorAndModellingDefaultsTests()
		{
			StyleAndHatchManagerTests.OpenDrawingWithProjectsAndUsers();
			new Answers().Register();
		}

		// The project was deleted since the list was read: the editor opens blank and can't save.
		[Fact]
		public void EditorOfAProjectNoLongerStoredOpensBlank()
		{
			var editor = new ProjectViewModel(Guid.NewGuid());

			Assert.Null(editor.ProjectId);
			Assert.False(editor.SaveCommand.CanExecute(null));
		}

		// The stored profile view style and band set are no longer in the drawing; a change of
		// hatch is still saved, and the stored names are kept.
		[Fact]
		public void DefaultsAreSavedWhenTheStoredStyleIsGone()
		{
			DocumentManager.SaveModellingSectionDefaults(new ModellingSectionDefaults { Buffer = 20, Hatch = true, ProfileViewStyleName = "Gone", ProfileViewBandSetName = "Gone too" });
			var dialog = new ModellingDefaultsViewModel();

			dialog.Hatch = false;
			dialog.SaveCommand.Execute(null);

			Assert.True(dialog.Finished);
			Assert.False(DocumentManager.ModellingSectionDefaults.Hatch);
			Assert.Equal("Gone", DocumentManager.ModellingSectionDefaults.ProfileViewStyleName);
			Assert.Equal("Gone too", DocumentManager.ModellingSectionDefaults.ProfileViewBandSetName);
		}
	}
}
