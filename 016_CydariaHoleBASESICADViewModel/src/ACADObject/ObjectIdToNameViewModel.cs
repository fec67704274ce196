using Autodesk.AutoCAD.DatabaseServices;
using Cydaria.HoleBASESI_CAD.Manager.ACADObject;

namespace Cydaria.HoleBASESI_CAD.ViewModel.ACADObject
{
	/// <summary>
	/// ViewModel class around an ObjectId and name - for showing to the user.
	/// This class exists for controls that need a Dependency Property to bind to.
	/// </summary>
	public class ObjectIdToNameViewModel
	{
		private ObjectIdToName _source;
		private ObjectId _id;
		private string _name;

		public ObjectIdToName Source
		{
			get
			{
				return _source;
			}
			set
			{
				_source = value;
			}
		}

		public ObjectId Id
		{
			get
			{
				return _id;
			}
			set
			{
				_id = value;
			}
		}

		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				_name = value;
			}
		}

		/// <summary>
		/// Copies Id and Name once; later changes to the source are not reflected.
		/// </summary>
		public ObjectIdToNameViewModel(ObjectIdToName objectIdToName)
		{
			_source = objectIdToName;
			_id = objectIdToName.Id;
			_name = objectIdToName.Name;
		}

		public override string ToString()
		{
			// Returns the name so combo boxes and lists display it without a template.
			return _name;
		}
	}
}
