/*
 * A tooltip result that pairs a name with a URI value, dispatched to a tooltip result visitor
 * through Accept.
 */
namespace Cydaria.HolebaseSI.Model.Map
{
	using System;

	public sealed class UriMapLayerThemeToolTipResult : IMapLayerThemeToolTipResult
	{
		private readonly string _name;
		/// <summary>
		/// The field is not readonly, but nothing in the class reassigns it after the constructor,
		/// so Value stays fixed once the object is built.
		/// </summary>
		private Uri _value;

		public UriMapLayerThemeToolTipResult(string name, Uri value)
		{
			_name = name;
			_value = value;
		}

		public string Name
		{
			get { return _name; }
		}

		public Uri Value
		{
			get { return _value; }
		}

		public void Accept(IMapLayerThemeToolTipResultVisitor iMapLayerThemeToolTipResultVisitor)
		{
			iMapLayerThemeToolTipResultVisitor.Visit(this);
		}
	}
}
