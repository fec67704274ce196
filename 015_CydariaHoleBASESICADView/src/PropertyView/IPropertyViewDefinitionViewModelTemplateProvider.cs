/*
 * Declares ten read/write properties of reference type T, one for each value kind from Boolean to
 * TimeSpan, so an implementer can hold a separate T for each kind.
 */
using System;

namespace Cydaria.HoleBASESI_CAD.View.PropertyView
{
	public interface IPropertyViewDefinitionViewModelTemplateProvider<T> where T: class
	{
		T Boolean
		{
			get;
			set;
		}

		T Date
		{
			get;
			set;
		}

		T DateTime
		{
			get;
			set;
		}

		T MultilineString
		{
			get;
			set;
		}

		T Numeric
		{
			get;
			set;
		}

		T Reference
		{
			get;
			set;
		}

		T SinglelineString
		{
			get;
			set;
		}

		T SoilBuilder
		{
			get;
			set;
		}

		T Time
		{
			get;
			set;
		}

		T TimeSpan
		{
			get;
			set;
		}
	}
}
