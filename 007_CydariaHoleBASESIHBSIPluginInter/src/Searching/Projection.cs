using System;
using System.Collections.Generic;

namespace Cydaria.HoleBASESI.HBSIPluginInterface.Searching
{
	/// <summary>
	/// A single entity property to fetch in a search.
	/// </summary>
	[Serializable]
	public sealed class Projection
	{
		private readonly string _entityName;
		private readonly string _propertyName;
		/// <summary>
		/// Use this alias to map it to a property on the destination type e.g. if the entity name is BaseObjects 
		/// and target type is Object then the alias should be set to Object
		/// </summary>
		private readonly string _transformerAlias;

		public Projection(string groupName, string headerName, string alias = null)
		{
			_entityName = groupName;
			_propertyName = headerName;
			_transformerAlias = alias;
		}

		public string EntityName
		{
			get { return _entityName; }
		}

		public string PropertyName
		{
			get { return _propertyName; }
		}

		public string TransformerAlias
		{
			get { return _transformerAlias; }
		}
	}

	/// <summary>
	/// Has no custom equality, so identical projections created separately are not treated as
	/// duplicates.
	/// </summary>
	public sealed class ProjectionSet : HashSet<Projection>
	{
		public ProjectionSet()
		{
		}
	}
}
