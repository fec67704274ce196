/*
 * Gives configuration pack entities a shared base: links to a project and a pack, an active flag,
 * a KeyId fixed at construction, and equality by Id alone. Each subclass names the properties that
 * identify it through KeyProperties, usually building the list with GetPropertyName from property
 * lambdas, so the names are checked when the code compiles. ResetId either takes a new Id or
 * adopts the Id and pack links of a donor, and clears the sys* fields and uui_Snapshot in both
 * cases.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.Serialization;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack
{
    /// <summary>
    /// Base class that configuration pack entities inherit from.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://www.cydaria.example/Cydaria.HolebaseSI.Model.ConfigurationPack")]
    public abstract class CPMEntity : Entity, ICPMEntity
    {
        private Guid? _uui_Project;
        private Guid? _uui_ConfigPack;
        private bool _isActive;

        /// <summary>
        /// Stored and exposed only; no code in this class reads it.
        /// </summary>
        private bool _disableConfigPackIdReset;

        #region Protected Constructors

        protected CPMEntity()
            : base()
        {
            IsActive = true;
            // KeyId is set from GenerateId here and nowhere else in this class; ResetId replaces
            // Id but leaves KeyId as it was at construction.
            KeyId = GenerateId();
        }

        #endregion

        #region Public Properties

        public virtual Guid? uui_Project
        {
            get { return _uui_Project; }
            set { _uui_Project = value; }
        }

        public virtual Guid? uui_ConfigPack
        {
            get { return _uui_ConfigPack; }
            set { _uui_ConfigPack = value; }
        }

        [DataMember]
        public virtual bool IsActive
        {
            get { return _isActive; }
            set { _isActive = value; }
        }

        [DataMember]
        public virtual Guid KeyId { get; set; }

        public virtual bool DisableConfigPackIdReset
        {
            get { return _disableConfigPackIdReset; }
            set { _disableConfigPackIdReset = value; }
        }

        #endregion

        #region Public Methods

        public virtual void ResetId(CPMEntity donorObject = null)
        {
            // Without a donor only Id changes; uui_Project and uui_ConfigPack keep their current
            // values.
            if (donorObject == null)
            {
                Id = GenerateId();
            }
            else
            {
                Id = donorObject.Id;
                uui_Project = donorObject.uui_Project;
                uui_ConfigPack = donorObject.uui_ConfigPack;
            }
            // These fields are cleared in both branches, so a reset object carries no sys* values
            // or snapshot link from its earlier state.
            this.sysAction = null;
            this.sysActionDesc = null;
            this.sysDate = null;
            this.sysUser = null;
            this.uui_Snapshot = null;
        }

        protected virtual string GetPropertyName<TSource, TProperty>(TSource source, Expression<Func<TSource, TProperty>> propertyLambda)
        {
            Type type = typeof(TSource);

            // The body must be a bare member access: p => p.Name.Trim() is a method call, so the
            // cast yields null and the first exception is thrown.
            MemberExpression member = propertyLambda.Body as MemberExpression;
            if (member == null)
                throw new ArgumentException(string.Format("Expression '{0}' refers to a method, not a property.", propertyLambda.ToString()));

            PropertyInfo propInfo = member.Member as PropertyInfo;
            if (propInfo == null)
                throw new ArgumentException(string.Format("Expression '{0}' refers to a field, not a property.", propertyLambda.ToString()));

            // The property is accepted only when TSource is its reflected type or a subclass of
            // that type; the source argument plays no part in the check.
            if (type != propInfo.ReflectedType && !type.IsSubclassOf(propInfo.ReflectedType))
                throw new ArgumentException(string.Format("Expresion '{0}' refers to a property that is not from type {1}.", propertyLambda.ToString(), type));

            return propInfo.Name;
        }

        /// <summary>
        /// The form the key property lists call, without a source; the source is never read.
        /// </summary>
        protected string GetPropertyName<TSource, TProperty>(Expression<Func<TSource, TProperty>> propertyLambda)
        {
            return GetPropertyName(default(TSource), propertyLambda);
        }

        public override bool Equals(object obj)
        {
            bool areEqual = false;

            // Only Id is compared, so objects of two different subclasses with the same Id are
            // equal, and null or any non-CPMEntity gives false.
            CPMEntity configPackEntity = obj as CPMEntity;
            if (configPackEntity != null)
            {
                areEqual = configPackEntity.Id == this.Id;
            }

            return areEqual;
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// In the subclasses shown here this returns a list of property names, an empty list, or
        /// null when no key applies.
        /// </summary>
        public abstract List<string> KeyProperties();

        #endregion
    }
}
