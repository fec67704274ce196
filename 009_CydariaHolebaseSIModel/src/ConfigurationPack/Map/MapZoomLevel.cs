/*
 * Map zoom levels 1 to 20. Level01 is set to 1 and each later member counts up by one, so Level20
 * is 20. No member is 0, so a default(MapZoomLevel) value matches no named level.
 */
namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Map
{
    public enum MapZoomLevel
    {
        Level01 = 1,
        Level02,
        Level03,		
        Level04,	
        Level05,	
        Level06,	
        Level07,	
        Level08,	
        Level09,	
        Level10,	
        Level11,	
        Level12,	
        Level13,	
        Level14,	
        Level15,	
        Level16,	
        Level17,	
        Level18,	
        Level19,	
        Level20	
    }
}
