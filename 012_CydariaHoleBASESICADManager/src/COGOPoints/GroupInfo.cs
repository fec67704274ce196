/*
 * Describes the Civil 3D point groups that the manager creates. Each subclass sets a
 * PointGroupType and derives GroupName and GroupDescription from a name through the
 * GetNameWithPrefix extension. Each also supplies the StandardPointGroupQuery that picks points by
 * their full description. The base class stamps a new group with a server timestamp, the database
 * id and the current project id, or takes all of these from the caller through its second
 * constructor. PointGroupSettings gathers a master location group, a plan strips group, lists of
 * point, surface and strata groups, and a map of excluded stratum points.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using Cydaria.HoleBASESI_CAD.Manager.Settings;
using Cydaria.HoleBASESI_CAD.Manager.Strata;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.XYZ;
using System;
using System.Collections.Generic;

namespace Cydaria.HoleBASESI_CAD.Manager.COGOPoints {

  public class PlanStripsGroupMetadata : GroupMetadataBase
  {
    /// <summary>
    /// The query of this group matches this fixed description text, not the GroupDescription built
    /// by SetName.
    /// </summary>
    public const string QUERY_TEXT = "CYTEZA_Plan_Strips";

    private string _groupName = "Plan_Strips";

    public PlanStripsGroupMetadata() : base()
    {
      Type = PointGroupType.PlanStripsGroup;
      // SetName is virtual and is called from the constructor, which works because the override
      // touches only base properties that already exist.
      SetName(_groupName);
    }

    /// <summary>
    /// Names are kept exactly as given, because SetName is not called here, so no prefix is applied
    /// a second time.
    /// </summary>
    public PlanStripsGroupMetadata(string groupName, string groupDescription, DateTime retrievalDate, Guid dbGuid, Guid projectGuid) : base(groupName, groupDescription, retrievalDate, dbGuid, projectGuid)
    {
      Type = PointGroupType.PlanStripsGroup;
    }

    public override void SetName(string name)
    {
      var prefix = name.GetNameWithPrefix();

      // If GetNameWithPrefix returned "X", GroupName becomes "X_Point_Group" and GroupDescription
      // becomes "X".
      GroupName = $"{prefix}_{"Point_Group"}";
      GroupDescription = $"{prefix}";
    }

    public override string GetName()
    {
      return GroupName;
    }

    public override StandardPointGroupQuery GetQuery()
    {
      StandardPointGroupQuery pointGroupQuery = new StandardPointGroupQuery
      {
        IncludeFullDescriptions = QUERY_TEXT
      };
      return pointGroupQuery;
    }
  };

  public class ExcludedGroupMetadata : GroupMetadataBase
  {
    public ExcludedGroupMetadata(string name) : base()
    {
      Type = PointGroupType.ExcludedGroup;
      SetName(name);
    }

    public ExcludedGroupMetadata(string groupName, string groupDescription, DateTime retrievalDate, Guid dbGuid, Guid projectGuid) : base(groupName, groupDescription, retrievalDate, dbGuid, projectGuid)
    {
      Type = PointGroupType.ExcludedGroup;
    }

    public override void SetName(string name)
    {
      var prefix = name.GetNameWithPrefix();

      GroupName = $"{prefix}_{"Point_Group"}";
      GroupDescription = $"{prefix}";
    }

    public override string GetName()
    {
      return GroupName;
    }

    public override StandardPointGroupQuery GetQuery()
    {
      StandardPointGroupQuery pointGroupQuery = new StandardPointGroupQuery
      {
        IncludeFullDescriptions = $"{Settings.Settings.Prefix}_*_{"Hidden"}"
      };
      return pointGroupQuery;
    }

  };


  public class ExcludedStrataGroupMetadata : GroupMetadataBase
  {
    public ExcludedStrataGroupMetadata(string name) : base()
    {
      Type = PointGroupType.ExcludedStrataGroup;
      SetName(name);
    }

    public ExcludedStrataGroupMetadata(string groupName, string groupDescription, DateTime retrievalDate, Guid dbGuid, Guid projectGuid)
      : base(groupName, groupDescription, retrievalDate, dbGuid, projectGuid)
    {
      Type = PointGroupType.ExcludedStrataGroup;
    }

    public override void SetName(string name)
    {
      var prefix = name.GetNameWithPrefix();

      GroupName = $"{prefix}_{"Point_Group"}";
      GroupDescription = $"{prefix}";
    }

    public override string GetName()
    {
      return GroupName;
    }

    public override StandardPointGroupQuery GetQuery()
    {
      StandardPointGroupQuery pointGroupQuery = new StandardPointGroupQuery
      {
        IncludeFullDescriptions = GroupDescription
      };
      return pointGroupQuery;
    }
  };


  public class StrataGroupMetadata : GroupMetadataBase, IXYZGroup
  {
    /// <summary>
    /// Holds the name as passed in, without the prefix; GetName returns this value rather than
    /// GroupName.
    /// </summary>
    private string _name;

    public StratumSurfaceId StratumId { get; set; }

    public string Name => _name;

    public XYZOptions XYZOptions { get; set; }

    public StrataGroupMetadata(string surfaceName) : base()
    {
      Type = PointGroupType.Stratum;
      SetName(surfaceName);
    }

    public StrataGroupMetadata(string surfaceName, string groupName, string groupDescription, DateTime retrievalDate, Guid dbGuid, Guid projectGuid) : base(groupName, groupDescription, retrievalDate, dbGuid, projectGuid)
    {
      Type = PointGroupType.Stratum;
      // The raw surface name is stored directly, because SetName would overwrite the group name
      // and description that were passed in.
      _name = surfaceName;
    }

    public override void SetName(string name)
    {
      // The raw name is recorded before the prefixed names are derived from it.
      _name = name;
      var prefix = name.GetNameWithPrefix();

      GroupName = $"{prefix}_{"Point_Group"}";
      // No GetQuery override exists here, so the base query matches descriptions equal to the
      // prefixed name followed by "_Visible".
      GroupDescription = $"{prefix}_{"Visible"}";
    }

    public override string GetName()
    {
      return Name;
    }
  };

  public class SurfaceGroupMetadata : GroupMetadataBase, IXYZGroup
  {
    private string _name;
    
    public string Name => _name;

    public XYZOptions XYZOptions { get; set; }

    /// <summary>
    /// The names are derived inline instead of through SetName, because this class's SetName only
    /// replaces GroupName.
    /// </summary>
    public SurfaceGroupMetadata(string name) : base()
    {
      Type = PointGroupType.Surface;
      _name = name;

      var prefix = name.GetNameWithPrefix();

      GroupName = $"{prefix}_{"Point_Group"}";
      GroupDescription = $"{prefix}_{"Visible"}";
    }

    public SurfaceGroupMetadata(string surfaceName, string groupName, string groupDescription, DateTime retrievalDate, Guid dbGuid, Guid projectGuid) : base(groupName, groupDescription, retrievalDate, dbGuid, projectGuid)
    {
      Type = PointGroupType.Surface;
      _name = surfaceName;
    }

    public override void SetName(string name)
    {
      // Only GroupName changes here; _name and GroupDescription, and therefore the query, keep
      // their earlier values.
      GroupName = name;
    }

    /// <summary>
    /// Sets all three names at once with no prefixing, for callers that already hold the final
    /// names.
    /// </summary>
    public void SetKnownNames(string surfaceName, string groupName, string groupDescription)
    {
      _name = surfaceName;
      GroupName = groupName;
      GroupDescription = groupDescription;
    }

    public override string GetName()
    {
      return Name;
    }
  };

  public abstract class GroupMetadataBase
  {
    /// <summary>
    /// These fields change only through the constructors, the protected setters and
    /// UpdateRetrievalDate.
    /// </summary>
    PointGroupType _type;

    DateTime _retrievalDate;

    Guid _dbId;

    Guid _projectDBId;

    string _groupName;

    string _groupDescription;


    public PointGroupType Type
    {
      get { return _type; }
      protected set { _type = value; }
    }

    public DateTime RetrievalDate => _retrievalDate;
    public Guid DbId => _dbId;

    public Guid ProjectDBId => _projectDBId;

    public string GroupName
    {
      get { return _groupName; }
      protected set { _groupName = value; }
    }

    public string GroupDescription
    {
      get { return _groupDescription; }
      protected set { _groupDescription = value; }
    }

    /// <summary>
    /// This constructor depends on ServiceLocator being set up and on a current project being open,
    /// because it reads CurrentProject.Id.
    /// </summary>
    public GroupMetadataBase()
    {
      _retrievalDate = ServiceLocator.Audit.GetServerTimestamp();
      _dbId = ServiceLocator.System.About.GetDatabaseId();
      _projectDBId = ServiceLocator.Manager.Project.CurrentProject.Id;      
    }

    /// <summary>
    /// All identifiers come from the caller and no service is contacted, so this path works without
    /// a current project.
    /// </summary>
    public GroupMetadataBase(string groupName, string groupDescription, DateTime retrievalDate, Guid dbGuid, Guid projectGuid)
    {
      _groupName = groupName;
      _groupDescription = groupDescription;
      _retrievalDate = retrievalDate;
      _dbId = dbGuid;
      _projectDBId = projectGuid;
    }

    /// <summary>
    /// Refreshes only the timestamp; the database and project ids stay as they were first set.
    /// </summary>
    public void UpdateRetrievalDate()
    {
      _retrievalDate = ServiceLocator.Audit.GetServerTimestamp();
    }

    public void UpdateRetrievalDate(DateTime retrievalDate)
    {
      _retrievalDate = retrievalDate;
    }

    public virtual string GetName()
    {
      return _groupName;
    }

    public virtual StandardPointGroupQuery GetQuery()
    {
      // Matches only points whose full description equals the group description exactly, with no
      // wildcard.
      StandardPointGroupQuery pointGroupQuery = new StandardPointGroupQuery
      {
        IncludeFullDescriptions = _groupDescription
      };
      return pointGroupQuery;
    }

    /// <summary>
    /// Does nothing here; every subclass in this file overrides it to set its own names.
    /// </summary>
    public virtual void SetName(string name)
    {

    }
  }

  public sealed class LocationGroupMetadata : GroupMetadataBase
  {
    public LocationGroupMetadata(string name) : base()
    {
      Type = PointGroupType.LocationGroup;
      SetName(name);
    }

    public LocationGroupMetadata(string groupName, string groupDescription, DateTime retrievalDate, Guid dbGuid, Guid projectGuid) : base(groupName, groupDescription, retrievalDate, dbGuid, projectGuid)
    {
      Type = PointGroupType.LocationGroup;
    }

    public override void SetName(string name)
    {
      var prefix = name.GetNameWithPrefix();

      // The master location group uses the same pattern as the excluded groups: "_Point_Group"
      // after the prefixed name, and the bare prefixed name as the description.
      GroupName = $"{prefix}_{"Point_Group"}";
      GroupDescription = $"{prefix}";
    }

    public override string GetName()
    {
      return GroupName;
    }
    
  }

  public class PointGroupMetadata : GroupMetadataBase, IXYZGroup
  {
    public XYZOptions XYZOptions { get; set; }

    public PointGroupMetadata(string name) : base()
    {
      Type = PointGroupType.PointGroup;
      SetName(name);
    }

    public PointGroupMetadata(string groupName, string groupDescription, DateTime retrievalDate, Guid dbGuid, Guid projectGuid) : base(groupName, groupDescription, retrievalDate, dbGuid, projectGuid)
    {
      Type = PointGroupType.PointGroup;      
    }

    public override void SetName(string name)
    {
      var prefix = name.GetNameWithPrefix();

      // Unlike the other subclasses, GroupName stays the raw name while only the description gets
      // the prefix and the "_Visible" suffix.
      GroupName = name;
      GroupDescription = $"{prefix}_{"Visible"}";
    }

    public override string GetName()
    {
      return GroupName;
    }
  }

  public class IncludedExcludedLocations
  {
    /// <summary>
    /// Both sets are null until a caller assigns them, because the class has no constructor that
    /// fills them.
    /// </summary>
    public HashSet<Guid> Included { get; set; }

    public HashSet<Guid> Excluded { get; set; }
  }

  public class PointGroupSettings
  {
    public LocationGroupMetadata MasterGroup { get; set; }

    public PlanStripsGroupMetadata PlanStripsGroup { get; set; }

    public List<PointGroupMetadata> PointGroups { get; set; }

    public List<SurfaceGroupMetadata> XYZSurfaces { get; set; }

    public List<StrataGroupMetadata> StrataSurfaces { get; set; }
    
    /// <summary>
    /// Maps a string key to an array of uint values, starting empty.
    /// </summary>
    public Dictionary<string, uint[]> ExcludedStratumPoints { get; set; }
    
    /// <summary>
    /// The collections start empty, but MasterGroup and PlanStripsGroup stay null until they are
    /// assigned.
    /// </summary>
    public PointGroupSettings()
    {
      PointGroups = new List<PointGroupMetadata>();

      XYZSurfaces = new List<SurfaceGroupMetadata>();

      StrataSurfaces = new List<StrataGroupMetadata>();  
      
      ExcludedStratumPoints = new Dictionary<string, uint[]>();
    }
  }

}
