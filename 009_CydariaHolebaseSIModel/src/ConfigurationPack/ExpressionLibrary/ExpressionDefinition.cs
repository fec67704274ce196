using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Runtime.Serialization;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.ExpressionLibrary
{
	/// <summary>
	/// Defines the Expression to be used in the Expression Library
	/// </summary>
	[Serializable]
	[DataContract(Namespace = "http://www.cydaria.example/Cydaria.HolebaseSI.Model.ConfigurationPack.ExpressionLibrary")]
	public class ExpressionDefinition : CPMEntity
	{
		/// <summary>
		/// Gets or sets the name of the ExpressionDefinition.
		/// </summary>
		[DataMember]
		public virtual string Name { get; set; }

		/// <summary>
		/// Gets or sets the Entity that this ExpressionDefinition applies to.
		/// </summary>
		[DataMember]
		public virtual string EntityName { get; set; }

		/// <summary>
		/// Gets or sets the description of what this ExpressionDefinition is.
		/// </summary>
		[DataMember]
		public virtual string Description { get; set; }

		/// <summary>
		/// Gets or sets the expression to execute.
		/// </summary>
		[DataMember]
		public virtual string Expression { get; set; }

		/// <summary>
		/// Returns a <see cref="string" /> that represents this instance.
		/// </summary>
		/// <returns>
		/// A <see cref="string" /> that represents this instance.
		/// </returns>
		public override string ToString()
		{
			// May return null when Name is unset.
			return Name;
		}

		/// <summary>
		/// The key properties for this instance.
		/// </summary>
		/// <returns>A list of property names.</returns>
		public override List<string> KeyProperties()
		{
			var keys = new List<string>();
			// Expressions are matched by Name alone, not by Name together with EntityName.
			keys.Add(this.GetPropertyName<ExpressionDefinition, string>(p => p.Name));
			return keys;
		}
	}
}
