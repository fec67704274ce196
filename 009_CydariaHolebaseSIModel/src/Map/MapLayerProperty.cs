namespace Cydaria.HolebaseSI.Model.Map
{
	/// <summary>
	/// A value a map layer offers to themes and tooltips: its type and its long and short names.
	/// </summary>
	public abstract class MapLayerProperty : IMapLayerPropertyReference
	{
		private readonly IMapLayerPropertyType _iMapLayerPropertyType;
		private readonly string _longName;
		private readonly string _shortName;

		protected MapLayerProperty(IMapLayerPropertyType iMapLayerPropertyType, string longName, string shortName)
		{
			_iMapLayerPropertyType = iMapLayerPropertyType;
			_longName = longName;
			_shortName = shortName;
		}

		public IMapLayerPropertyType IMapLayerPropertyType
		{
			get { return _iMapLayerPropertyType; }
		}

		public string LongName
		{
			get { return _longName; }
		}

		public string ShortName
		{
			get { return _shortName; }
		}

		public abstract void Accept(IMapLayerPropertyReferenceVisitor iMapLayerPropertyReferenceVisitor);

		public abstract void Accept(IMapLayerPropertyVisitor iMapLayerPropertyVisitor);
	}
}
