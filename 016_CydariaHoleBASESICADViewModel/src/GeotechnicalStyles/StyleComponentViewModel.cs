using System;

namespace Cydaria.HoleBASESI_CAD.ViewModel.GeotechnicalStyles
{
	/// <summary>
	/// A named, stored style that can be chosen from a list.
	/// </summary>
	public class StyleComponentViewModel
	{
		public StyleComponentViewModel(string name, Guid id)
		{
			Name = name;
			Id = id;
		}

		public string Name { get; }

		public Guid Id { get; }

		public override string ToString()
		{
			return Name;
		}
	}
}
