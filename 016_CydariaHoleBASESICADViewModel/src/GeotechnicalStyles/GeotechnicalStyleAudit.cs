using Cydaria.HolebaseSI.Model.Auth;

namespace Cydaria.HoleBASESI_CAD.ViewModel.GeotechnicalStyles
{
	/// <summary>
	/// Who created and last changed a style group, whether it is the drawing's current group and
	/// whether the user may edit it.
	/// </summary>
	public class GeotechnicalStyleAudit
	{
		public AuthUserBasicDetails CreatedBy { get; set; }

		public AuthUserBasicDetails ModifiedBy { get; set; }

		public bool IsCurrent { get; set; }

		public bool IsEditable { get; set; }
	}
}
