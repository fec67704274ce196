using System.Collections.Generic;
using System.Linq;
using Cydaria.HoleBASESI_CAD.Resources.UI.GeotechnicalStyle;
using Cydaria.HoleBASESI_CAD.ViewModel.GeotechnicalStyles;
using Xunit;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Tests
{
	/// <summary>
	/// Duplicate location types among the styles of one group, checked through the group view
	/// model.
	/// </summary>
	public class GeotechnicalStyleTests
	{
		// Two styles of a group given one location type both report it, and the group lists both;
		// a different type clears them.
		[Fact]
		public void StyleSharingALocationTypeIsReported()
		{
			// Two location types, so a clash and its removal can both be tried.
			var options = new GeotechnicalStyleOptions { LocationTypes = new List<string> { "CP", "RC" } };
			var groupValidation = new GroupValidation();
			var group = new GeotechnicalStyleGroupViewModel("Styles", options, groupValidation, null);
			// The group already holds one style at index 0, so the two added here sit at indices 1
			// and 2.
			group.AddStyleCommand.Execute(null);
			group.AddStyleCommand.Execute(null);
			var first = group.GeotechnicalStyles[1];
			var second = group.GeotechnicalStyles[2];

			first.Type = "CP";
			Assert.False(group.HasErrors);

			second.Type = "CP";
			// The second style carries exactly one error, the duplicate message, and the first is
			// flagged as well.
			Assert.Equal(new[] { GeotechnicalStyleView.DuplicateLocationTypeMessage }, second.Errors);
			Assert.True(first.HasErrors);
			Assert.False(group.GeotechnicalStyles[0].HasErrors);
			// The group's error list counts one error for each of the two clashing styles.
			Assert.Equal(2, group.Errors.Count());

			second.Type = "RC";
			Assert.False(second.HasErrors || first.HasErrors || group.HasErrors);
		}

		/// <summary>
		/// Group validation does nothing, so only the styles' own checks are exercised.
		/// </summary>
		private sealed class GroupValidation : IGeotechnicalStyleValidation
		{
			public void Validate()
			{
			}
		}
	}
}
