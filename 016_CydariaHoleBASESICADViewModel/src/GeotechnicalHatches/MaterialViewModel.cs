using Autodesk.AutoCAD.DatabaseServices;

namespace Cydaria.HoleBASESI_CAD.ViewModel.GeotechnicalHatches
{
	/// <summary>
	/// A render material of the drawing offered for a hatch.
	/// </summary>
	public class MaterialViewModel
	{
		public MaterialViewModel(string name, ObjectId materialId)
		{
			Name = name;
			MaterialId = materialId;
		}

		public string Name { get; }

		public ObjectId MaterialId { get; }

		public override string ToString()
		{
			return Name;
		}
	}
}
