using System.Windows.Input;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Common.Commands
{
	/// <summary>
	/// A command with what a toolbar shows for it: name, description, image and shortcut key.
	/// </summary>
	public class CommandViewModel : CommandDecorator
	{
		public CommandViewModel(string name, string description, string imagePath, ICommand iCommand)
			: base(iCommand)
		{
			Name = name;
			Description = description;
			ImagePath = imagePath;
		}

		public string Name { get; }

		public string Description { get; }

		public string ImagePath { get; }

		public Key Key { get; set; }
	}
}
