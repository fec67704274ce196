/*
 * Describes one entity of the configurable model: its name, title, description, role ids and kind
 * flags. From those flags, TableName works out the database table name. Identity rests on
 * EntityName alone, because Equals, GetHashCode and KeyProperties all use it, so two definitions
 * with different Ids but the same name compare equal. Every constructor chains to the
 * parameterless one, so each new instance starts with IsActive set to true.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using NHibernate;
using NHibernate.Engine;
using Cydaria.HolebaseSI.Model.Common;

#endregion

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Model
{
	[Serializable, DataContract(Namespace = "http://www.cydaria.com/Cydaria.HolebaseSI.Model.ConfigurationPack.Model")]
	public class EntityDefinition : CPMEntity, IEntityDefinition
	{
		private string _tablePrefix;
		[DataMember]
		public virtual string EntityName { get; set; }
		[DataMember]
		public virtual bool IsCustom { get; set; }
		[DataMember]
		public virtual string Title { get; set; }
		[DataMember]
		public virtual string Description { get; set; }
		/// <summary>
		/// This property is write-only. Its value is read only by TableName, and it is used only
		/// when none of IsCustom, IsView or IsSystemView is set.
		/// </summary>
		public virtual string TablePrefix
		{
			set
			{
				_tablePrefix = value;
			}
		}

		/// <summary>
		/// The flags are checked in a fixed order: IsCustom, then IsView, then IsSystemView, then
		/// the prefix. If IsCustom and IsView are both true, the CUS_ form wins.
		/// </summary>
		public virtual string TableName
		{
			get
			{
				if (IsCustom)
				{
					// A project-scoped entity takes the project id as its suffix. Otherwise the
					// config pack id is used, with dashes turned into underscores. For example,
					// EntityName Sample with project 0f8fad5b-d9cb-469f-a165-70867728950e gives
					// CUS_Sample_0f8fad5b_d9cb_469f_a165_70867728950e.
					if (!uui_Project.HasValue)
					{
						return "CUS_" + EntityName + "_" + uui_ConfigPack.ToString().Replace("-", "_");
					}

					return "CUS_" + EntityName + "_" + uui_Project.ToString().Replace("-", "_");
				}
				if (IsView)
				{
					if (!uui_Project.HasValue)
					{
						return EntityName + "_" + uui_ConfigPack.ToString().Replace("-", "_");
					}

					return EntityName + "_" + uui_Project.ToString().Replace("-", "_");
				}
				if (IsSystemView)
				{
					return "VIEW_" + EntityName;
				}
				// With no prefix set, EntityName Sample gives COR_Sample. With prefix ABC, it
				// gives ABC_Sample.
				return _tablePrefix == null ? "COR_" + EntityName : _tablePrefix + "_" + EntityName;
			}
		}
		public virtual string AGS_Name { get; set; }
		[DataMember]
		public virtual bool IsView { get; set; }
		[DataMember]
		public virtual bool IsSystemView { get; set; }
		[DataMember]
		public virtual bool IsStatic { get; set; }
		[DataMember]
		public virtual bool IsDepthJoinTarget { get; set; }
		public virtual string NameSpace { get; set; }

		[DataMember]
		public virtual Guid? uui_CanCreateRole { get; set; }

		[DataMember]
		public virtual Guid? uui_CanEditRole { get; set; }

		[DataMember]
		public virtual Guid? uui_CanDeleteRole { get; set; }

		public EntityDefinition()
		{
			IsActive = true;
		}

		public EntityDefinition(Guid id, string entityName)
			: this()
		{
			Id = id;
			EntityName = entityName;
			Title = entityName;
		}

		public EntityDefinition(string entityName)
			: this()
		{
			EntityName = entityName;
			Title = entityName;
		}

		public EntityDefinition(string entityName, string title)
			: this()
		{
			EntityName = entityName;
			Title = title;
		}

		public override bool Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}
			var other = obj as EntityDefinition;
			return other != null && other.EntityName == EntityName;
		}

		public override int GetHashCode()
		{
			return EntityName.GetHashCode();
		}

		public override string ToString()
		{
			return EntityName;
		}

		/// <summary>
		/// This is a shallow copy: the clone keeps the same Id. Because Equals compares EntityName,
		/// the clone equals the original.
		/// </summary>
		public virtual EntityDefinition Clone()
		{
			return (EntityDefinition)MemberwiseClone();
		}

		public override List<string> KeyProperties()
		{
			var keyProps = new List<string>();
			keyProps.Add(this.GetPropertyName<EntityDefinition, string>(this, p => p.EntityName));
			return keyProps;
		}
	}
}
