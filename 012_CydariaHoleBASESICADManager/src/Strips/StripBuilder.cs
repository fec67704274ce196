/*
 * Draws one borehole log strip per location into the AutoCAD model space, driven by a repetitive
 * log template. A template is loaded from the document store, or from the embedded Geology_Code
 * resource when that fails. It may have unsupported items stripped out, and it is kept only if it
 * validates. SetLocations then fetches the location rows and their averaged orientation and
 * inclination in one SQL round trip and binds them to the template. For each strip the caller
 * calls SetStripIndex and then DrawStrip inside a transaction. DrawStrip walks the columns outward
 * from a centre column and hands each data series to a drawer for text, hatch rectangles, symbols,
 * graphs, bar charts, water strikes or lines. Every drawer ends in AddNewlyCreatedDBObject, which
 * offsets the entity, rotates it by the projected orientation, appends it to model space and
 * records its id per location in shared maps that the caller reads back, together with the hatch
 * collections.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Xml;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;
using Cydaria.HoleBASESI_CAD.Manager.Common;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Manager.Settings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.DrawingHelpers;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogSettings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.DataItems;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Legend;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Scales;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Templates;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model.ConfigurationPack.VectorSymbols;
using Cydaria.HolebaseSI.Model.Documents;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HoleBASESI_CAD.Manager.Strips.SymbolsManagement;
using ModelNames = Cydaria.HolebaseSI.Manager.Persistance.ModelNames;
using Exception = System.Exception;
using Constants = Cydaria.HoleBASESI_CAD.Manager.Common.Constants;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums;

namespace Cydaria.HoleBASESI_CAD.Manager.Strips
{
    /// <summary>
    /// All per-draw state lives in fields: origin, current location, transaction, graphic and
    /// exaggeration. An instance therefore draws one strip at a time, and each DrawStrip call
    /// overwrites the state left by the previous one.
    /// </summary>
    public class StripBuilder
    {
        /// <summary>
        /// Templates whose Version is at least this value get their header rows drawn. For example,
        /// 1.2 falls back to the scale-to-legend header and 1.3 uses header rows.
        /// </summary>
        private const double COLUMN_HEADER_MIN_SUPPORT_VERSION = 1.3;

        /// <summary>
        /// Drawing units of the working database's current annotation scale, read once in the
        /// constructor. GetText multiplies every text style height by it.
        /// </summary>
        private double _civilScale;
        /// <summary>
        /// Parallel to _orderedLocations: entry i holds the Id of _orderedLocations[i].
        /// GetLocationIndex searches it, and the resulting index is also used to pick
        /// _template.DynamicSections in DrawStrip.
        /// </summary>
        private Guid[] _orderedLocationIds;
        /// <summary>
        /// Location rows in the order the SQL query returned them, as passed to _template.SetData.
        /// </summary>
        private DynamicModel[] _orderedLocations;
        /// <summary>
        /// One averaged orientation/inclination row per location, as returned by SetLocations. It
        /// may hold no row for a location that has no inclination records, in which case
        /// GetOrientationAndInclination returns null.
        /// </summary>
        private IList<OrientationAndInclination> _orientationAndInclination;
        /// <summary>
        /// Assigned only when a template passes Valid in InitialiseTemplate. A failed
        /// initialisation leaves any earlier template in place but sets _valid to false.
        /// </summary>
        private RepetativeTemplate _template;
        /// <summary>
        /// Gates SetLocations. Nothing is queried or bound while this is false.
        /// </summary>
        private bool _valid;

        /// <summary>
        /// Created anew by every DrawStrip call and set back to null when it returns, so the
        /// drawing helpers that use it are only usable while a strip is being drawn.
        /// </summary>
        private StripGraphic _graphic;
        /// <summary>
        /// The caller's transaction, stored by DrawStrip and used by every append to model space
        /// and by the block table lookups.
        /// </summary>
        private Transaction _transaction;
        /// <summary>
        /// Working multiplier from depth to drawing Y distance. It is reset from _realExaggeration
        /// on each DrawStrip and may be replaced by the projected value when an alignment direction
        /// is given.
        /// </summary>
        private double _verticalExaggeration;
        /// <summary>
        /// The exaggeration requested by InitialiseTemplate. It stays fixed so each strip's
        /// projection starts from the same base value.
        /// </summary>
        private double _realExaggeration;

        /// <summary>
        /// Strip origin X. It is added to every column offset in GetXOffset and is the centre of
        /// the orientation rotation.
        /// </summary>
        private double _xOffset;
        /// <summary>
        /// Strip origin Y, the top of the strip. Depths are drawn downward from it, and header
        /// blocks are stacked upward from it.
        /// </summary>
        private double _yOffset;
        /// <summary>
        /// Smallest column X offset at which an image (hatch) column was drawn. It is compared
        /// across calls by SetXHatchOrigin and turned into the per-location hatch origin by
        /// GetHatchOrigin.
        /// </summary>
        private double? _xHatchOrigin;

        /// <summary>
        /// Location selected by SetStripIndex. It is the key for every per-location map entry that
        /// drawing produces.
        /// </summary>
        private Guid _currentLocation;
        /// <summary>
        /// Index of _currentLocation in _orderedLocationIds, or -1 when the id is unknown, in which
        /// case DrawStrip draws no columns.
        /// </summary>
        private int _currentIndex;
        /// <summary>
        /// Rotation in radians applied around the strip origin to every entity. It is null or 0
        /// when no alignment direction was given or the projection collapsed.
        /// </summary>
        private double? _orientation;

        /// <summary>
        /// Backing field of SymbolCache. Some helpers read this field directly, so it is only
        /// populated after the property has been read at least once.
        /// </summary>
        private SymbolCache _symbolCache;

        /// <summary>
        /// Rebuilt for each strip by DrawStrip from the image columns: one entry per image item
        /// listing its legends top to bottom.
        /// </summary>
        private List<OrderedStrata> _orderedStrata;
        /// <summary>
        /// Shared output across all strips. It maps each location to the ids drawn for it and each
        /// hatchable entity id back to its location.
        /// </summary>
        private ProjectedStripIds _projectedObjectsMap;
        /// <summary>
        /// Ids of every entity appended since the last SetLocations call, in append order.
        /// </summary>
        private List<ObjectId> _newObjectIds;
        /// <summary>
        /// Hatch boundary ids grouped by the prefixed legend name. The caller must assign this
        /// dictionary before image columns are drawn, because nothing here creates it.
        /// </summary>
        private Dictionary<string, ObjectIdCollection> _hatchedObjectsByStyle;
        /// <summary>
        /// Bar and legend polylines grouped by fill colour. Like the style map, it must be assigned
        /// by the caller before bar charts or legends are drawn.
        /// </summary>
        private Dictionary<Autodesk.AutoCAD.Colors.Color, ObjectIdCollection> _hatchObjectsByColour;
        /// <summary>
        /// Strip scale as a factor, set by DrawStrip from a percentage (100 gives 1). It scales
        /// column widths and symbol sizes.
        /// </summary>
        private double _stripScaleOverride = 1;
        /// <summary>
        /// Text scale as a factor, set by DrawStrip from a percentage. It multiplies text heights
        /// and scale marker heights.
        /// </summary>
        private double _textScaleOverride = 1;

        /// <summary>
        /// Local units per template height or font unit. GetHeightInLocalUnits, GetTextInLocalUnits
        /// and GetFontDescriptorOptions multiply by it. For example, a padding of 0.5 becomes 1.0.
        /// </summary>
        private double _textHeightOnePrecentInLocalUnits = 2.0f;
        /// <summary>
        /// Local units per template width unit, before the strip scale. For example, a column width
        /// of 10 at 100% strip scale gives 25.
        /// </summary>
        private double _widthOnePrecentInLocalUnits = 2.5f;

        /// <summary>
        /// Created lazily with whatever _transaction holds at the first read. If it is read before
        /// any DrawStrip, the cache is built with a null transaction. The setter lets a caller
        /// share one cache between builders.
        /// </summary>
        public SymbolCache SymbolCache
        {
            get
            {
                if (_symbolCache == null)
                {
                    _symbolCache = new SymbolCache(_transaction);
                }

                return _symbolCache;
            }
            set => _symbolCache = value;
        }

        /// <summary>
        /// Strata sequences collected for the last drawn strip. They are replaced on each DrawStrip
        /// that has columns.
        /// </summary>
        public List<OrderedStrata> OrderedStrata => _orderedStrata;

        public ProjectedStripIds ProjectedObjectsMap => _projectedObjectsMap;

        /// <summary>
        /// Null until SetLocations has run. SetLocations replaces the list on every call.
        /// </summary>
        public List<ObjectId> NewObjectIds => _newObjectIds;

        /// <summary>
        /// Exposed so the caller can supply the dictionary before drawing and read the grouped ids
        /// afterwards.
        /// </summary>
        public Dictionary<string, ObjectIdCollection> HatchedObjectsByStyle
        {
            get => _hatchedObjectsByStyle;
            set => _hatchedObjectsByStyle = value;
        }

        /// <summary>
        /// Shared with DrawBarCharts, DrawEmptyBarChart and AddBarHatches. Bar charts add their
        /// colour key before any rectangle is registered against it.
        /// </summary>
        public Dictionary<Autodesk.AutoCAD.Colors.Color, ObjectIdCollection> HatchObjectsByColour
        {
            get => _hatchObjectsByColour;
            set => _hatchObjectsByColour = value;
        }

        /// <summary>
        /// Changing this changes text heights, legend spacing and the font size used to name and
        /// size new text styles.
        /// </summary>
        public double TextHeightOnePrecentInLocalUnits
        {
            get => _textHeightOnePrecentInLocalUnits;
            set => _textHeightOnePrecentInLocalUnits = value;
        }

        /// <summary>
        /// Cache of text styles keyed by the strip prefix plus the font descriptor string. It is
        /// filled by GetTextStyle so each distinct font is looked up or created only once per
        /// builder.
        /// </summary>
        public Dictionary<string, TextStyleTableRecord> TextStyles { get; set; }

        /// <summary>
        /// Reads _template.Version, so it must only be evaluated after a template has been set.
        /// </summary>
        private bool DisplayColumnHeaders => _template.Version >= COLUMN_HEADER_MIN_SUPPORT_VERSION;

        private StripLayerNames _layerNames;

        /// <summary>
        /// When null, text and symbols keep their default layer. Only code in the same assembly can
        /// set it.
        /// </summary>
        public StripLayerNames LayerNames
        {
            get { return _layerNames; }
            internal set { _layerNames = value; }
        }
        /// <summary>
        /// Each builder starts with its own projected-object map and text style cache. Hatch maps
        /// and layer names must be supplied separately.
        /// </summary>
        public StripBuilder()
        {
            _projectedObjectsMap = new ProjectedStripIds();

            TextStyles = new Dictionary<string, TextStyleTableRecord>();

            // Taken from the database that is the working one at construction. A later change of
            // annotation scale does not reach this instance.
            _civilScale = HostApplicationServices.WorkingDatabase.Cannoscale.DrawingUnits;
        }

        /// <summary>
        /// Parses the named template and removes expression items and items bound to unsupported
        /// entities. It returns the distinct unsupported entity names. The parsed template is
        /// discarded, so the builder's own _template is untouched. A blank or unknown name yields
        /// an empty sequence with hasExpressions false.
        /// </summary>
        public IEnumerable<string> GetRestrictedEntitiesByGeotechnicalModule(string name, out bool hasExpressions)
        {
            hasExpressions = false;
            var restrictedList = Enumerable.Empty<string>();
            if (!string.IsNullOrWhiteSpace(name))
            {
                var doc = LoadTemplate(name);

                if (doc != null)
                {
                    var template = new TemplateReader().GetTemplate(doc, name) as RepetativeTemplate;
                    // RestrictTemplates edits the template's cells in place. Only its returned
                    // names and expression flag matter here.
                    restrictedList = RestrictTemplates(ref template, out hasExpressions);
                }
            }

            return restrictedList;
        }

        /// <summary>
        /// Copies the exaggeration, the validity flag and a new template built from the same
        /// distinct references and Content. Locations, layer names, hatch maps, text styles and the
        /// symbol cache are not carried over. The clone therefore needs SetLocations and its own
        /// hatch dictionaries before it can draw.
        /// </summary>
        public StripBuilder CloneBuilder() => new StripBuilder
        {
            _verticalExaggeration = _verticalExaggeration,
            _realExaggeration = _realExaggeration,
            _template = new RepetativeTemplate(_template.DistinctReferences) { Content = _template.Content },
            _valid = _valid
        };

        /// <summary>
        /// Sets both exaggerations, loads and parses the template, and validates it. The result is
        /// cached in _valid. A missing or blank name falls back to the embedded Geology_Code
        /// template; the fallback then goes through the same restriction and validation.
        /// </summary>
        public bool InitialiseTemplate(string name, double verticalExaggeration)
        {
            _verticalExaggeration = verticalExaggeration;
            _realExaggeration = verticalExaggeration;
            // Cleared first so that any failure below leaves the builder unable to bind locations.
            _valid = false;
            XmlDocument doc = null;
            if (!string.IsNullOrWhiteSpace(name))
            {
                doc = LoadTemplate(name);
            }

            if (doc == null)
            {
                // The resource name is the executing assembly's name followed by the fixed
                // relative path, so renaming the assembly changes the lookup.
                using (
                    var manifestResourceStream =
                        Assembly.GetExecutingAssembly()
                            .GetManifestResourceStream(
                                string.Format("{0}.{1}", Assembly.GetExecutingAssembly().GetName().Name,
                                    @"ProfileTemplates.Geology_Code.xml")))
                {
                    doc = new XmlDocument();
                    doc.Load(manifestResourceStream);
                }

                // Logged after the fallback has been loaded, and also when no name was given at
                // all.
                Log.Error($"Failed to load '{name ?? string.Empty}' template, will use fallback Geology_Code template");
            }

            // The fallback branch has always assigned doc by this point, so this only skips when
            // the fallback load itself failed.
            if (doc != null)
            {
                var template = new TemplateReader().GetTemplate(doc, name) as RepetativeTemplate;

                // In the geotechnical module, unsupported and expression items are removed before
                // validation, so validation sees the reduced template. The restriction results are
                // ignored.
                if (Constants.IsGeotechnicalModule)
                {
                    var isRestricted = false;
                    RestrictTemplates(ref template, out isRestricted);
                }

                string message = null;
                // message receives the validation errors. It is only logged when validation fails.
                _valid = template.Valid(out message);
                if (_valid)
                {
                    _template = template;
                }
                else
                {
                    Log.Error(
                    $"Failed to validate template'{name}', Following errors occurred: {message}");
                }
            }

            return _valid;
        }

        /// <summary>
        /// Returns null until a template with dynamic sections exists, otherwise the deepest scale
        /// depth the template reports.
        /// </summary>
        public double? GetMaxScaleDepth()
        {
            double? maxDepth = null;
            if (_template != null && _template.DynamicSections != null)
            {
                maxDepth = _template.GetMaxScaleDepth();
            }

            return maxDepth;
        }

        /// <summary>
        /// Same guard as GetMaxScaleDepth, returning the template's maximum scale height.
        /// </summary>
        public double? GetMaxScaleHeight()
        {
            double? maxHeight = null;
            if (_template != null && _template.DynamicSections != null)
            {
                maxHeight = _template.GetMaxScaleHeight();
            }

            return maxHeight;
        }

        /// <summary>
        /// Always starts a fresh _newObjectIds list, even when the template is invalid. Ids are
        /// written to a temporary table keyed by a session value so both queries can join on it.
        /// When no rows come back, the previous location arrays are kept.
        /// </summary>
        public void SetLocations(IList<Guid> locationIds)
        {
            _newObjectIds = new List<ObjectId>();
            if (_valid)
            {
                var session = ServiceLocator.DirectSQLManager.CreateTemporarySession(locationIds);
                // The INNER JOIN on the temporary table limits the rows to the requested ids. The
                // LEFT JOIN keeps locations whose type has no pick-list row.
                var locationsExtract = SQLCriteria.ForEntity(ModelNames.Location.EntityName, "l");
                locationsExtract.AddJoin("INNER JOIN sys_temporary t ON t.[KEY] = l.Id AND t.session = @session");
                locationsExtract.AddJoin("LEFT JOIN CPM_PickList p ON p.Id = l.LocationType");
                locationsExtract.AddParameter("@session", session);
                locationsExtract.ReturnType = typeof(DynamicModel);
                // Rows are grouped per location so each location yields one averaged row. The
                // projections name their output after OrientationAndInclination properties so the
                // results map onto that type.
                var inclinationExtract = SQLCriteria.ForEntity("OrientationAndInclination", "i");
                inclinationExtract.AddJoin("INNER JOIN sys_temporary t ON t.[KEY] = i." + ModelNames.Location.EntityName +" AND t.session = @session");
                inclinationExtract.AddParameter("@session", session);
                inclinationExtract.Sql += " GROUP BY i.LocationDetails";
                inclinationExtract.Projections.Add(new Cydaria.HolebaseSI.Model.Persistance.SQLProjection(ModelNames.GetPropertyName<OrientationAndInclination>(x => x.LocationId), "i." + ModelNames.Location.EntityName));
                // Missing orientations count as 0 in the average. For example, rows of 40 and null
                // average to 20.
                inclinationExtract.Projections.Add(new Cydaria.HolebaseSI.Model.Persistance.SQLProjection(ModelNames.GetPropertyName<OrientationAndInclination>(x => x.Orientation), "CONVERT(FLOAT,AVG(ISNULL(i.Orientation, 0)))"));
                // Missing inclinations count as 90, which is vertical in the projection maths. For
                // example, rows of 80 and null average to 85.
                inclinationExtract.Projections.Add(new Cydaria.HolebaseSI.Model.Persistance.SQLProjection(ModelNames.GetPropertyName<OrientationAndInclination>(x => x.Inclination), "CONVERT(FLOAT,AVG(ISNULL(i.Inclination, 90)))"));
                inclinationExtract.ReturnType = typeof(OrientationAndInclination);
                // Both criteria run in one call, and the result list keeps their order: index 0
                // holds locations and index 1 holds inclinations.
                var results = ServiceLocator.DirectSQLManager.List(new[] { locationsExtract, inclinationExtract });

                var details = results[0] as IList<DynamicModel>;
                var inclinations = results[1] as IList<OrientationAndInclination>;

                // The temporary rows are removed as soon as both result sets are in memory.
                ServiceLocator.DirectSQLManager.DeleteTemperaryItems(session);

                // Stored even when no locations were found. It may be null if the second result is
                // not a list of that type.
                _orientationAndInclination = inclinations;
                if (details != null && details.Count > 0)
                {
                    // The order here comes from the query results, not from the order of
                    // locationIds.
                    _orderedLocations = details.ToArray();

                    _orderedLocationIds = new Guid[_orderedLocations.Length];
                    for (var i = 0; i < _orderedLocations.Length; i++)
                    {
                        _orderedLocationIds[i] = _orderedLocations[i].Id;
                    }

                    // The template is bound to all locations at once. DrawStrip later takes
                    // DynamicSections at the same index as the location's position in
                    // _orderedLocations.
                    _template.SetData(_orderedLocations);
                }
            }
        }

        /// <summary>
        /// Requires SetLocations to have filled _orderedLocationIds. The data reader's entity
        /// number moves only for a known id. For an unknown id, _currentIndex becomes -1 and
        /// DrawStrip draws no columns.
        /// </summary>
        public void SetStripIndex(Guid id)
        {
            var index = GetLocationIndex(id);
            if (index > -1)
            {
                _template.DataReader.EntityNumber = index;
            }

            _currentLocation = id;
            _currentIndex = index;
        }

        /// <summary>
        /// x and y are the strip's top origin. stripScale and textScale are percentages. When
        /// alignmentDirectionInDegrees is null, the strip stays unrotated with the requested
        /// exaggeration. Entities are appended through the given transaction, which must stay open
        /// for the whole call.
        /// </summary>
        public void DrawStrip(double x, double y, double stripScale, double textScale, double? alignmentDirectionInDegrees, Transaction transaction)
        {
            _xOffset = x;
            _yOffset = y;
            // For example, 50 becomes 0.5, halving column widths and symbol scales. A value of 100
            // leaves them unchanged.
            _stripScaleOverride = stripScale / 100.0f;
            _textScaleOverride = textScale / 100.0f;
            // Reset here so an exaggeration projected for the previous strip does not carry over
            // to this one.
            _verticalExaggeration = _realExaggeration;
            
            _transaction = transaction;
            _graphic = new StripGraphic(transaction);

            if (_layerNames != null)
                _graphic.LayerName = _layerNames.SymbolsLayer;

            // Columns are drawn only for a location found in SetLocations. The hatch origin below
            // is still recorded either way.
            if (_currentIndex > -1)
            {
                _orientation = null;
                if (alignmentDirectionInDegrees != null)
                {
                    // May be null when the location has no averaged inclination row. It is passed
                    // as is to the projection helper.
                    var inclinationAndOrientation = GetOrientationAndInclination();
                    _verticalExaggeration = _realExaggeration;
                    // Returns the rotation for the projected borehole and, through the ref
                    // argument, replaces _verticalExaggeration with the projected one.
                    _orientation = Angles.GetProjectedOrientationAndInclination(inclinationAndOrientation,
                        alignmentDirectionInDegrees.Value,
                        ref _verticalExaggeration);

                    // When the projected exaggeration rounds to zero at four decimals (for example
                    // 0.00004), the rotation is dropped. The near-zero exaggeration still applies
                    // to the depths drawn below.
                    if (Math.Round(_verticalExaggeration, 4) == 0)
                    {
                        _orientation = null;
                    }
                }

                // The section at the current index supplies the flattened columns for this
                // location.
                DrawStrip(_template.DynamicSections[_currentIndex].FlattenedContentCells);
            }

            // _xHatchOrigin keeps the smallest image-column offset seen by this builder. The
            // stored origin is that offset plus this strip's X at the strip's top Y.
            var hatchOrigin = GetHatchOrigin();
            if (hatchOrigin.HasValue)
            {
                _projectedObjectsMap.HatchedObjectsOrigins[_currentLocation] = hatchOrigin.Value;
            }


            // Drawing helpers that use _graphic are invalid once this returns.
            _graphic = null;
        }

        /// <summary>
        /// Returns the location at the index chosen by the last SetStripIndex. The id parameter
        /// plays no part in the lookup.
        /// </summary>
        public DynamicModel GetLocation(Guid id) => _orderedLocations[_currentIndex];

        /// <summary>
        /// Returns null when SetLocations produced no averaged row for the current location.
        /// </summary>
        public OrientationAndInclination GetOrientationAndInclination() =>
            _orientationAndInclination.FirstOrDefault(x => x.LocationId == _currentLocation);

        /// <summary>
        /// Converts the stored inclination (from horizontal) to an angle from vertical and rotates
        /// a unit vector about X by it. It scales the vector's Y by the exaggeration, then turns it
        /// about Y by the orientation less the alignment and half of HalfCircleInRadians. The
        /// result is the atan of the projected X over the scaled Y. _verticalExaggeration becomes
        /// the length of the projected XY vector. A vertical hole (90) returns orientation minus
        /// alignment and keeps the exaggeration.
        /// </summary>
        private double GetProjectedOrientationAndInclination(double alignmentDirectionInRadians)
        {
            var inclinationAndOrientation = GetOrientationAndInclination();
            _verticalExaggeration = _realExaggeration;

            var inclination = inclinationAndOrientation.Inclination;
            // For example, an inclination of 60 from horizontal becomes 30 from vertical.
            inclination = 90 - inclination;
            var inclinationInRadians = inclination.ToRadians();
            var orientationInRadians = inclinationAndOrientation.Orientation.ToRadians();
            // The orientation becomes relative to the section alignment, in radians.
            orientationInRadians = orientationInRadians - alignmentDirectionInRadians;
            var orientation = orientationInRadians;
            //downwards
            if (inclinationAndOrientation.Inclination != 90)
            {
                // Rotating (0,1,0) about X by 30 degrees gives (0, 0.866, 0.5): Y is the vertical
                // part and Z the out-of-plane part.
                var origin = Point3d.Origin;
                const double z = 1;
                var pointDown = new Point3d(0, z, 0);
                var rotated =
                    pointDown.TransformBy(Matrix3d.Rotation(inclinationInRadians, Vector3d.XAxis, origin));
                var pointY = rotated.Y * _verticalExaggeration;
                var rotatedWithoutExaggeration = new Point3d(rotated.X, pointY, rotated.Z);
                var angle = Math.Atan(-rotated.Z / pointY);
                // With a quarter-turn Y rotation, (0, 0.866, 0.5) at exaggeration 1 becomes (0.5,
                // 0.866, 0). This gives an orientation of atan(0.5/0.866), which is 30 degrees,
                // and a projected exaggeration of 1.
                var orientationAngle = rotatedWithoutExaggeration.TransformBy(Matrix3d.Rotation(orientationInRadians - Constants.HalfCircleInRadians / 2, Vector3d.YAxis, origin));
                var orientationAngleYZ = new Point3d(orientationAngle.X, orientationAngle.Y, 0);

                orientation = Math.Atan(orientationAngle.X / pointY);
                // Inclinations above 180, or between -180 and 0, describe an upward hole, so the
                // angle is turned by a further half circle.
                if (inclinationAndOrientation.Inclination > 180 || (inclinationAndOrientation.Inclination < 0 && inclinationAndOrientation.Inclination > -180))
                {
                    orientation += Constants.HalfCircleInRadians;
                }
                // Only the X and Y of the rotated point count, so the out-of-plane component is
                // dropped from the exaggeration.
                _verticalExaggeration = orientationAngleYZ.DistanceTo(origin);
            }

            return orientation;
        }

        /// <summary>
        /// Picks the column that the strip is centred on. With no image column it takes the middle
        /// index by count (5 cells give 2). With one image column it takes that column. With
        /// several it takes the middle image column by floor. For example, image columns at 1, 3
        /// and 4 give floor(3/2) = 1, which is column 3.
        /// </summary>
        private int GetCentreColumn(List<TemplateContentCell> cells)
        {
            var centreColumn = 0;

            var presentationTypeCells = new List<int>();
            // A cell counts once even if it holds several image items, because the inner loop
            // breaks on the first match.
            for (var i = 0; i < cells.Count; ++i)
            {
                foreach (var item in cells[i].TemplateItems)
                {
                    if (item.PresentationType == PresentationType.Image)
                    {
                        presentationTypeCells.Add(i);
                        break;
                    }
                }
            }

            if (presentationTypeCells.Count == 0)
            {
                centreColumn = cells.Count() / 2;
            }
            else if (presentationTypeCells.Count == 1)
            {
                centreColumn = presentationTypeCells[0];
            }
            else if (presentationTypeCells.Count > 0)
            {
                int middleIndex = Convert.ToInt32(Math.Floor((double)presentationTypeCells.Count / 2));

                centreColumn = presentationTypeCells[middleIndex];
            }
            return centreColumn;
        }
        /// <summary>
        /// Lays out columns in two passes from the centre column: first rightward to the last cell,
        /// then leftward to the first. Each pass moves its edge only when a column actually
        /// produced objects. Empty columns therefore take no space, and zero or negative widths are
        /// logged and skipped.
        /// </summary>
        private void DrawStrip(List<TemplateContentCell> cells)
        {
            if (cells.Count() > 0)
            {
                // Collected before any drawing so the strata order reflects this strip's image
                // columns.
                _orderedStrata = GetOrderedGeologies(cells);

                var centreColumn = GetCentreColumn(cells);

                // The offset equals minus half the centre column width, which centres that column
                // on the strip origin. For example, width 10 at 100% strip scale gives -12.5, so
                // the column spans -12.5 to 12.5.
                double xOffset = GetWidthInLocalUnits((cells[centreColumn].Width / 2 - cells[centreColumn].Width));

                // The leftward pass starts again from the centre column's left edge.
                double originalXOffset = xOffset;
                // Render from the centre column rightward to the end
                for (int x = centreColumn; x < cells.Count(); x++)
                {
                    // Converted with the strip scale. For example, width 8 at 50% gives 8 × 2.5 ×
                    // 0.5 = 10.
                    double colWidth = GetWidthInLocalUnits(cells[x].Width);
                    if (colWidth <= 0)
                    {
                        Log.Error($"[Strips Column] width is to small: '{colWidth}'. Column ignored");
                        continue;
                    }

                    double xOff = xOffset;
                    double columnWidth = colWidth;
                    // Padding shrinks the drawn width on both sides but not the space the column
                    // takes. The edge still advances by the full colWidth.
                    if (cells[x].TextPresentation != null && cells[x].TextPresentation.HorizontalTextPadding > 0)
                    {
                        var columnPadding = GetWidthInLocalUnits(cells[x].TextPresentation.HorizontalTextPadding);
                        // For example, colWidth 25 with padding 1 (2.5 local) leaves 20, drawn
                        // from xOffset + 2.5. If the padding would leave zero or less, it is
                        // ignored and the full width is used.
                        var paddedWidth = colWidth - 2 * columnPadding;
                        if (paddedWidth <= 0)
                        {
                            Log.Information($"[Strips Column] horizontal padding is to big, Padding of '{cells[x].TextPresentation.HorizontalTextPadding}' is being ignored (column width: '{colWidth}')");
                        }
                        else
                        {
                            columnWidth = paddedWidth;
                            xOff = xOffset + columnPadding;
                        }
                    }

                    AddHeader(cells[x], columnWidth, xOff);

                    // The count is taken after AddHeader, so only content objects decide whether
                    // the column takes space. A column with a header but no content is overlapped
                    // by the next column.
                    int projectedObjectsStart = _projectedObjectsMap.ProjectedObjects.ContainsKey(_currentLocation) ? _projectedObjectsMap.ProjectedObjects[_currentLocation].GroupedObjects.Count : 0;

                    AddContentColumn(cells[x], columnWidth, xOff);

                    int projectedObjectsFinish = _projectedObjectsMap.ProjectedObjects.ContainsKey(_currentLocation) ? _projectedObjectsMap.ProjectedObjects[_currentLocation].GroupedObjects.Count : 0;

                    // if no objects created, skip xOffset increment
                    if (projectedObjectsStart != projectedObjectsFinish)
                        xOffset += colWidth;
                }

                // Restores the centre column's left edge for the leftward pass, whatever the
                // rightward pass advanced to.
                xOffset = originalXOffset;

                // render from the centre column leftward to the start
                if (centreColumn > 0)
                {
                    // Columns left of the centre are placed so that their right edge meets the
                    // current left edge.
                    for (int x = centreColumn - 1; x >= 0; x--)
                    {
                        double colWidth = GetWidthInLocalUnits(cells[x].Width);
                        // Computed before the width check. For a skipped column it is simply
                        // discarded.
                        double paddedXOffset = xOffset - colWidth;
                        if (colWidth <= 0)
                        {
                            Log.Error($"[Strips Column] width is to small: '{colWidth}'. Column ignored");
                            continue;
                        }

                        // Padding works as in the rightward pass, with the inset measured from the
                        // column's left edge.
                        double xOff = paddedXOffset;
                        double columnWidth = colWidth;
                        if (cells[x].TextPresentation != null && cells[x].TextPresentation.HorizontalTextPadding > 0)
                        {
                            var columnPadding = GetWidthInLocalUnits(cells[x].TextPresentation.HorizontalTextPadding);
                            var paddedWidth = colWidth - 2 * columnPadding;
                            if (paddedWidth <= 0)
                            {
                                Log.Information($"[Strips Column] horizontal padding is to big, Padding of '{cells[x].TextPresentation.HorizontalTextPadding}' is being ignored (column width: '{colWidth}')");
                            }
                            else
                            {
                                columnWidth = paddedWidth;
                                xOff = paddedXOffset + columnPadding;
                            }
                        }

                        // Headers are drawn before the object count, so here too only content
                        // moves the left edge.
                        AddHeader(cells[x], columnWidth, xOff);

                        var projectedObjectsStart = _projectedObjectsMap.ProjectedObjects.ContainsKey(_currentLocation) ? _projectedObjectsMap.ProjectedObjects[_currentLocation].GroupedObjects.Count : 0;

                        AddContentColumn(cells[x], columnWidth, xOff);

                        var projectedObjectsFinish = _projectedObjectsMap.ProjectedObjects.ContainsKey(_currentLocation) ? _projectedObjectsMap.ProjectedObjects[_currentLocation].GroupedObjects.Count : 0;

                        // if no objects created, skip xOffset increment
                        if (projectedObjectsStart != projectedObjectsFinish)
                            xOffset = paddedXOffset;
                    }
                }
            }
        }

        /// <summary>
        /// For every image item that is depth related, records its entity, its legend code and the
        /// legend sequence of the cell's content top to bottom. Consecutive repeats are collapsed.
        /// For example, legends A, A, B, A give A, B, A.
        /// </summary>
        private List<OrderedStrata> GetOrderedGeologies(List<TemplateContentCell> cells)
        {
            var orderedStrata = new List<OrderedStrata>();
            for (var i = 0; i < cells.Count; ++i)
            {
                foreach (var item in cells[i].TemplateItems)
                {
                    // A cell with two such items yields two entries, each built from the whole
                    // cell content.
                    if (item.PresentationType == PresentationType.Image && item is TemplateDepthRelatedItem)
                    {
                        var tableItem = item as TemplateDepthRelatedItem;

                        var orderedStratum = new OrderedStrata
                        {
                            Entity = tableItem.ReferenceObject,
                            Property = tableItem.LegendCode
                        };

                        foreach (SingleTypeData data in cells[i].GetContent(null))
                        {
                            // Reset for each data series, so a legend repeated across series
                            // boundaries is listed again.
                            string legendPrevEntry = null;
                            foreach (var depthRelatedItem in data.DepthRelatedData)
                            {
                                if (depthRelatedItem.Legend != legendPrevEntry)
                                {
                                    orderedStratum.Strata.Add(depthRelatedItem.Legend);
                                    legendPrevEntry = depthRelatedItem.Legend;
                                }
                            }
                        }

                        orderedStrata.Add(orderedStratum);
                    }
                }
            }

            return orderedStrata;
        }

        /// <summary>
        /// Add appropriate header based on the inclusion of column headers option
        /// </summary>
        /// <param name="templateContentCell"></param>
        /// <param name="width"></param>
        /// <param name="xOffset"></param>
        private void AddHeader(TemplateContentCell templateContentCell, double width, double xOffset)
        {
            // Header rows take precedence for templates of version 1.3 or later. When they are
            // drawn, no scale-to-legend header is added for the same column.
            if (templateContentCell.HeaderRows != null && DisplayColumnHeaders)
            {
                AddHeaderRows(templateContentCell.HeaderRows, width, xOffset);
                return;
            }

            // Legacy and current legend lists are independent. A column with both gets both drawn
            // at the same position.
            if (templateContentCell.ScaleToLegendHeader)
            {
                if (templateContentCell.ScaleToLegendsLegacy.Count > 0)
                {
                    AddScaleToLegendHeaderLegacy(templateContentCell.ScaleToLegendsLegacy, width, xOffset);
                }
                if (templateContentCell.ScaleToLegends.Count > 0)
                {
                    AddScaleToLegendHeader(templateContentCell.TextPresentation, templateContentCell.ScaleToLegends, width, xOffset);
                }
            }
        }

        /// <summary>
        /// Add the header rows defined in the template
        /// This has the option to specify text for all of the rows, text is typically isupplied only for the final row, this is similar to legend option.
        /// That is the header is defined through the column and occupies the same height as the linear data in the column.
        /// Each element in the column can be configured to display different text.
        /// Theoretically the header can be shrunk such that in occupies no vertical space and on the title, or headers can be placed centrally in the column.
        /// </summary>
        /// <param name="headerRows"></param>
        /// <param name="width"></param>
        /// <param name="xOffset"></param>
        private void AddHeaderRows(IEnumerable<TemplateRow> headerRows, double width, double xOffset)
        {
            // The same version check as AddHeader, so calling this directly on an older template
            // draws nothing.
            if (DisplayColumnHeaders)
            {
                // Only the last cell of the last header row is rendered. Text in earlier rows or
                // cells is not drawn.
                var legendItem = headerRows.LastOrDefault()?.Cells.LastOrDefault();
                if (legendItem != null)
                {
                    TextPresentation textPresentation = legendItem.TextPresentation;
                    string cellContents = legendItem.GetContent();

                    // The cell height is passed so that top- or middle-attached header text can be
                    // lifted above the strip top.
                    TextOptions textOptions = BuildTextOptionsForColumnHeader(textPresentation, width, legendItem.CellHeight);

                    MText text = GetText(cellContents, textOptions);

                    // The text location already holds the in-cell offsets, so adding the column X
                    // and _yOffset places it relative to the strip top.
                    AddNewlyCreatedDBObject(text, xOffset, _yOffset);
                }
            }
        }

        /// <summary>
        /// Cells with a positive Group or a table data item draw nothing here. For templates from
        /// 1.4 on, graph-like series use the padded width and inset. Text, images, symbols,
        /// installations, water strikes and lines always use the full column width.
        /// </summary>
        private void AddContentColumn(TemplateContentCell cell, double width, double xOffset)
        {
            double paddedWidth, paddingOffset;
            var paddingApplied = ApplyGraphPadding(cell.TextPresentation, width, out paddedWidth, out paddingOffset);
            if (cell.Group <= 0 && cell.TableTypeDataItem == null)
            {
                // Each series is drawn by the handler for its presentation type. Types not listed
                // in the switch are silently skipped.
                foreach (SingleTypeData sortedData in cell.GetContent(null))
                {
                    switch (sortedData.PresentationType)
                    {
                        case PresentationType.Text:
                            DrawTextColumn(sortedData, cell, width, xOffset);
                            break;
                        case PresentationType.Image:
                            DrawImageColumn(sortedData, width, xOffset);
                            // Records this column's left edge as a candidate for the location's
                            // hatch origin.
                            SetXHatchOrigin(xOffset);
                            break;
                        case PresentationType.Installation:
                            DrawInstallations(sortedData, width, xOffset);
                            break;
                        case PresentationType.WaterStrike:
                            DrawWaterStrikeColumn(sortedData, width, xOffset, cell.Width);
                            break;
                        case PresentationType.Graph:
                            DrawGraph(sortedData, paddedWidth, xOffset + paddingOffset);
                            break;
                        case PresentationType.ConnectorBarGraph:
                            DrawConnectorBarGraph(sortedData, paddedWidth, xOffset + paddingOffset);
                            break;
                        case PresentationType.ScatterGraph:
                            DrawScatterGraph(sortedData, paddedWidth, xOffset + paddingOffset);
                            break;
                        case PresentationType.BarChart:
                            DrawBarCharts(sortedData, paddedWidth, xOffset + paddingOffset);
                            break;
                        case PresentationType.PointSymbol:
                            DrawPointSymbols(sortedData, width, xOffset);
                            break;
                        case PresentationType.HorizontalLine:
                            DrawLineColumn(sortedData, width, xOffset);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Draws one rectangle per range item, from its top depth for (base - top) × exaggeration.
        /// It files each rectangle under its prefixed legend name for hatching, and maps each
        /// rectangle back to the current location. Items that are not RangeDataItem are skipped.
        /// </summary>
        private void DrawImageColumn(SingleTypeData sortedData, double width, double xOffset)
        {
            RangeDataItem rangeDataItem = null;
            for (int sortedDataCounter = 0; sortedDataCounter < sortedData.DepthRelatedData.Count; sortedDataCounter++)
            {
                rangeDataItem = sortedData.DepthRelatedData[sortedDataCounter] as RangeDataItem;

                if (rangeDataItem != null) {
                    
                    // Don't use RangeDataItem Height as the Hatching algorithm can terminate being Delayed in some situations.
                    double height = (rangeDataItem.BaseDepth - rangeDataItem.TopDepth) * _verticalExaggeration;
                    var entity = _graphic.DrawRectangle(height, width);
                    // For example, top 2 and base 5 at exaggeration 10 give a height of 30, placed
                    // at _yOffset - 20.
                    double yOffset = _yOffset - rangeDataItem.TopDepth * _verticalExaggeration;
                    AddNewlyCreatedDBObject(entity, xOffset, yOffset);

                    // The key must match the name under which the caller creates the hatch style,
                    // so it carries the same settings prefix.
                    string sortedDataLegend = Settings.Settings.GetNameWithPrefix(rangeDataItem.Legend);

                    if (!_hatchedObjectsByStyle.ContainsKey(sortedDataLegend))
                    {
                        _hatchedObjectsByStyle.Add(sortedDataLegend,
                            new ObjectIdCollection());
                    }

                    // Requires HatchedObjectsByStyle to have been supplied by the caller. The
                    // entity id exists only after AddNewlyCreatedDBObject has appended it.
                    _hatchedObjectsByStyle[sortedDataLegend].Add(entity.Id);
                    _projectedObjectsMap.HatchedObjectsByStyle.Add(entity.Id, _currentLocation);
                }
            }
        }

        /// <summary>
        /// Skips the whole column unless all three water strike blocks are defined in the drawing.
        /// Each item is then drawn by StripGraphic at its base depth, with an index counting down
        /// from the last item.
        /// </summary>
        private void DrawWaterStrikeColumn(SingleTypeData sortedData, double width, double xOffset, double templateColumnWidth)
        {
            var blockTable = _transaction.GetObject(Document.DocumentManager.Database.BlockTableId, OpenMode.ForRead) as BlockTable;
            if (!blockTable.Has("CYTEZA_WaterStrike_Strike"))
            {
                Log.Error("Water Strike skipped: Water Strike's 'Strike' block could not be found");
                return;
            }
            if (!blockTable.Has("CYTEZA_WaterStrike_Level"))
            {
                Log.Error("Water Strike skipped: Water Strike's 'Level' block could not be found"); 
                return;
            }
            if (!blockTable.Has("CYTEZA_WaterStrike_Connector"))
            {
                Log.Error("Water Strike skipped: Water Strike's 'Connector' block could not be found");
                return;
            }

            // Used to number levels in reverse. With 3 items the indices passed are 2, 1 and 0.
            int totalWaterStrikeLevels = sortedData.DepthRelatedData.Count;            
            var templateWaterStrike = sortedData.TemplateItem as TemplateLinearPointSymbolItem;
            // The style's scale (or 1,1,1) is multiplied on both axes by the strip scale. For
            // example, 1.5 at 50% gives 0.75.
            var templateWaterStrikeScale = GetScale(templateWaterStrike.Style?.Scale);
            templateWaterStrikeScale = GetAdjustedScale(templateWaterStrikeScale, true, true);
            IRangeDataItem sortedDataItem = null;
            for (int sortedDataCounter = 0; sortedDataCounter < sortedData.DepthRelatedData.Count; sortedDataCounter++)
            {
                sortedDataItem = sortedData.DepthRelatedData[sortedDataCounter];
                double waterStrikeHeight = 0;
                if (sortedDataItem != null)
                {
                    waterStrikeHeight = (sortedDataItem.BaseDepth - sortedDataItem.TopDepth) * _verticalExaggeration;

                    // templateColumnWidth is the raw template width, not converted to local units,
                    // unlike width.
                    List<Entity> symbolEntity = _graphic.DrawWaterStrike(waterStrikeHeight, width, totalWaterStrikeLevels - sortedDataCounter - 1, _transaction, templateWaterStrike, templateWaterStrikeScale, templateColumnWidth);
                    // Anchored at the item's base depth rather than its top.
                    var yOffset = _yOffset - sortedDataItem.BaseDepth * _verticalExaggeration;
                    AddNewlyCreatedDBObjects(symbolEntity, xOffset, yOffset);
                }
            }
        }

        /// <summary>
        /// One MText per item, anchored at the item's top depth. All items share the alignment and
        /// style built once from the cell.
        /// </summary>
        private void DrawTextColumn(SingleTypeData sortedData, TemplateContentCell cell, double width, double xOffset)
        {
            TextOptions textOptions = BuildTextOptions(cell, width);
            for (int sortedDataCounter = 0; sortedDataCounter < sortedData.DepthRelatedData.Count; sortedDataCounter++)
            {
                MText text = GetText(sortedData.DepthRelatedData[sortedDataCounter], textOptions);
                // For example, top depth 3 at exaggeration 10 places the text at _yOffset - 30.
                var yOffset = _yOffset - sortedData.DepthRelatedData[sortedDataCounter].TopDepth * _verticalExaggeration;
                AddNewlyCreatedDBObject(text, xOffset, yOffset);
            }
        }

        private MText GetText(DepthRelatedItem item, TextOptions textOptions)
        {
            // A null ToString result becomes an empty MText rather than failing.
            string text = (item.ToString() ?? string.Empty);

            return GetText(text, textOptions);
        }

        /// <summary>
        /// The location comes from the options. An explicit width overrides the options width, as
        /// used for bar labels and legend descriptions. The height is taken from the style, not
        /// from textOptions.TextHeight.
        /// </summary>
        private MText GetText(string text, TextOptions textOptions, double? width = null)
        {
            MText dBText = new MText();

            dBText.Location = new Point3d(textOptions.XOffset, textOptions.YOffset, 0);
            dBText.Contents = text;
            dBText.Width = width.HasValue ? width.Value : textOptions.Width;

            dBText.Attachment = textOptions.AttachmentPoint;

            if (textOptions.TextStyle != null)
            {
                dBText.TextStyleId = textOptions.TextStyle.ObjectId;
                dBText.Annotative = textOptions.TextStyle.Annotative;
                // For example, a style size of 2.5 with drawing units 1 at 80% text scale gives
                // 2.0.
                dBText.TextHeight = textOptions.TextStyle.TextSize * _civilScale * _textScaleOverride;
            }

            // Text goes to the text layer when layer names are set, which is separate from the
            // symbols layer used by _graphic.
            if (_layerNames != null)
                dBText.Layer = _layerNames.TextLayer;

            return dBText;
        }

        /// <summary>
        /// Uses the cell's data alignment mode, which can pick a bottom or middle attachment. It
        /// always adds the horizontal shift: width for right and width/2 for centre.
        /// </summary>
        private TextOptions BuildTextOptions(TemplateContentCell cell, double width)
        {
            double xOffsetBecauseOfAlignment = 0;
            AttachmentPoint attachmentPoint = GetAttachmentPoint(cell.TextPresentation.HorizontalTextAlignment,
                cell.DataVerticalAlignment, width, out xOffsetBecauseOfAlignment);

            TextOptions textOptions = CreateTextOptions(cell.TextPresentation, attachmentPoint,
                width);

            textOptions.XOffset += xOffsetBecauseOfAlignment;
            return textOptions;
        }

        /// <summary>
        /// Uses the content vertical alignment. The horizontal shift is added only on request.
        /// Callers in this file use the default and position the text themselves.
        /// </summary>
        private TextOptions BuildTextOptions(TextPresentation textPresentation, double width, bool addHorizontalOffset = false)
        {
            double xOffsetBecauseOfAlignment = 0;
            AttachmentPoint attachmentPoint = GetAttachmentPoint(textPresentation.HorizontalTextAlignment,
                textPresentation.VerticalTextAlignment, width, out xOffsetBecauseOfAlignment);

            TextOptions textOptions = CreateTextOptions(textPresentation, attachmentPoint,
                width);
            if (addHorizontalOffset)
            {
                textOptions.XOffset += xOffsetBecauseOfAlignment;
            }
            return textOptions;
        }

        /// <summary>
        /// Besides the horizontal shift, it raises top-attached text by the full cell height and
        /// middle-attached text by half of it. For example, cellHeight 12 gives 12 or 6. Bottom
        /// attachments stay at 0. cellHeight is used as given, not converted to local units.
        /// </summary>
        private TextOptions BuildTextOptionsForColumnHeader(TextPresentation textPresentation, double width, double cellHeight)
        {
            double xOffsetBecauseOfAlignment = 0;
            AttachmentPoint attachmentPoint = GetAttachmentPoint(textPresentation.HorizontalTextAlignment,
                textPresentation.VerticalTextAlignment, width, out xOffsetBecauseOfAlignment);

            TextOptions textOptions = CreateTextOptions(textPresentation, attachmentPoint,
                width);
            textOptions.XOffset += xOffsetBecauseOfAlignment;

            switch (attachmentPoint)
            {
                case AttachmentPoint.TopLeft:
                case AttachmentPoint.TopCenter:
                case AttachmentPoint.TopRight:
                    textOptions.YOffset = cellHeight;
                    break;
                case AttachmentPoint.MiddleLeft:
                case AttachmentPoint.MiddleCenter:
                case AttachmentPoint.MiddleRight:
                    textOptions.YOffset = 0.5 * cellHeight;
                    break;
            }

            return textOptions;
        }

        /// <summary>
        /// Produces the attachment, width, height and style for a text. XOffset and YOffset start
        /// at their defaults and are adjusted by the callers.
        /// </summary>
        private TextOptions CreateTextOptions(TextPresentation textPresentation, AttachmentPoint attachmentPoint, double width)
        {
            var padding = GetWidthInLocalUnits(textPresentation.HorizontalTextPadding);
            double textHeightInCivilUnits = GetHeightInLocalUnits(textPresentation.CellFontSize);
            // May create a text style in the working database as a side effect.
            TextStyleTableRecord style = GetTextStyle(textPresentation);

            return new TextOptions
            {
                AttachmentPoint = attachmentPoint,
                TextHeight = textHeightInCivilUnits,
                Width = width,
                //MText width is inclusive of padding draw method does not handle padding
                TextStyle = style
            };
        }

        /// <summary>
        /// For example, a cell font size of 5 with the default 2.0 units gives a descriptor size of
        /// 10.
        /// </summary>
        private FontDescriptorOptions GetFontDescriptorOptions(TextPresentation textPresentation)
        {
            return new FontDescriptorOptions(
                textPresentation.CellTypeface,
                textPresentation.CellFontSize * _textHeightOnePrecentInLocalUnits);
        }

        /// <summary>
        /// Returns a text style for the presentation's font, cached in TextStyles by a prefixed
        /// descriptor name. If the drawing already has a style of that name, that style is reused
        /// as it stands. Otherwise a new one is added in its own committed transaction. On failure
        /// the error is logged and the unsaved new record is returned, and nothing is cached, so
        /// the next call tries again.
        /// </summary>
        public TextStyleTableRecord GetTextStyle(TextPresentation textPresentation)
        {
            var fontDescriptor = GetFontDescriptorOptions(textPresentation);
            // The name encodes the prefix plus the whole descriptor, so any change in family,
            // weight or size produces a separate style.
            var fontDescriptorString = string.Format("{0}{1}", Cydaria.HoleBASESI_CAD.Manager.Settings.Settings.StripPrefix, fontDescriptor.ToString());

            TextStyleTableRecord textStyle = null;
            if (TextStyles.ContainsKey(fontDescriptorString))
            {
                textStyle = TextStyles[fontDescriptorString];
            }
            else
            {
                textStyle = new TextStyleTableRecord();
                textStyle.Name = fontDescriptorString;
                textStyle.Font = new FontDescriptor(fontDescriptor.FontFamily, fontDescriptor.Bold, fontDescriptor.Italic, 0, 0);
                textStyle.Annotative = AnnotativeStates.NotApplicable;
                textStyle.ObliquingAngle = 0;
                textStyle.SetPaperOrientation(true);

                // Imperial drawings store a size reduced by the fixed factor. Metric drawings
                // store the descriptor size unchanged.
                if (HostApplicationServices.WorkingDatabase.Measurement == Autodesk.AutoCAD.DatabaseServices.MeasurementValue.English)
                {
                    textStyle.TextSize = fontDescriptor.FontSize * 0.012;                    
                }
                else
                {
                    textStyle.TextSize = fontDescriptor.FontSize;
                }
                textStyle.XScale = 1;
                textStyle.IsVertical = false;

                // Uses a separate transaction on the working database rather than the drawing
                // transaction, and commits it immediately.
                using (var trans = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
                {
                    try
                    {
                        var textStyleTable = trans.GetObject(HostApplicationServices.WorkingDatabase.TextStyleTableId,
                            OpenMode.ForRead) as TextStyleTable;

                        // When the name exists, the record built above is not added. The existing
                        // style is read back below, keeping its own settings.
                        if (textStyleTable.Has(fontDescriptorString))
                        {
                            var textStyleCheck = textStyleTable[fontDescriptorString];
                        }
                        else
                        {
                            textStyleTable.UpgradeOpen();
                            textStyleTable.Add(textStyle);
                            trans.AddNewlyCreatedDBObject(textStyle, true);
                        }

                        // Reopened by name so that both branches cache the record held by the
                        // database.
                        textStyle = trans.GetObject(textStyleTable[fontDescriptorString], OpenMode.ForRead) as
                            TextStyleTableRecord;

                        trans.Commit();
                        TextStyles.Add(fontDescriptorString, textStyle);
                    }
                    catch (Exception ex)
                    {
                        Log.Error("Failed to create/retrieve text style", ex);
                        trans.Abort();
                    }
                }
            }

            return textStyle;
        }

        /// <summary>
        /// Distance below a bar's top at which a label is anchored. Top gives 0, centre gives half
        /// the height and bottom gives the full height.
        /// </summary>
        private double GetYOffsetForRangeItems(VerticalContentAlignment verticalAlignment, double height)
        {
            var offset = 0d;
            switch (verticalAlignment)
            {
                case (VerticalContentAlignment.Centre):
                    offset = height / 2;
                    break;
                case (VerticalContentAlignment.Bottom):
                    offset = height;
                    break;
            }

            return offset;
        }

        /// <summary>
        /// Added to a symbol's Y. Top lifts it by half its height, bottom lowers it by half and
        /// centre leaves it. For example, a symbol 4 high moves by +2, -2 or 0.
        /// </summary>
        private double GetYOffsetBasedOnVerticalContentAlignment(VerticalContentAlignment verticalAlignment, double height)
        {
            var offset = 0d;
            switch (verticalAlignment)
            {
                case VerticalContentAlignment.Top:
                    offset = height / 2;
                    break;
                case VerticalContentAlignment.Bottom:
                    offset = -height /2;
                    break;
                case VerticalContentAlignment.Centre:
                    break;
            }

            return offset;
        }

        /// <summary>
        /// Right gives the full width, center half of it, and anything else 0.
        /// </summary>
        private double GetXOffsetBasedOnHorizontalAlignment(TextAlignment textAlignment, double width)
        {
            var offset = 0d;
            if (textAlignment == TextAlignment.Center)
            {
                offset = width / 2;
            }
            else if (textAlignment == TextAlignment.Right)
            {
                offset = width;
            }

            return offset;
        }

        /// <summary>
        /// The same mapping for content alignment. For example, width 20 gives 10 for centre and 20
        /// for right.
        /// </summary>
        private double GetXOffsetBasedOnHorizontalContentAlignment(HorizontalContentAlignment alignment, double width)
        {
            var offset = 0d;
            if (alignment == HorizontalContentAlignment.Centre)
            {
                offset = width / 2;
            }
            else if (alignment == HorizontalContentAlignment.Right)
            {
                offset = width;
            }

            return offset;
        }

        /// <summary>
        /// The horizontal alignment picks the attachment column and the X shift. The data mode
        /// picks the row: bottom, middle or top. A mode not listed keeps TopLeft even for right or
        /// centre text, while the X shift still follows the horizontal alignment.
        /// </summary>
        private AttachmentPoint GetAttachmentPoint(TextAlignment textAlignment,
            DataVerticalAlignment verticalAlignment, double width ,out double xOffset)
        {
            var attachmentType = AttachmentPoint.TopLeft;
            xOffset = 0;
            if (textAlignment == TextAlignment.Right)
            {
                switch (verticalAlignment)
                {
                    case DataVerticalAlignment.BottomLeftAndRotate:
                    case DataVerticalAlignment.BottomRightAndRotate:
                        attachmentType = AttachmentPoint.BottomRight;
                        break;
                    case DataVerticalAlignment.BottomLeftAndCenterAndRotate:
                    case DataVerticalAlignment.BottomRightAndCenterAndRotate:
                        attachmentType = AttachmentPoint.MiddleRight;
                        break;
                    case DataVerticalAlignment.ToTopAndRotate:
                        attachmentType = AttachmentPoint.TopRight;
                        break;
                }
                xOffset = width;
            }
            else if (textAlignment == TextAlignment.Center)
            {
                switch (verticalAlignment)
                {
                    case DataVerticalAlignment.BottomLeftAndRotate:
                    case DataVerticalAlignment.BottomRightAndRotate:
                        attachmentType = AttachmentPoint.BottomCenter;
                        break;
                    case DataVerticalAlignment.BottomLeftAndCenterAndRotate:
                    case DataVerticalAlignment.BottomRightAndCenterAndRotate:
                        attachmentType = AttachmentPoint.MiddleCenter;
                        break;
                    case DataVerticalAlignment.ToTopAndRotate:
                        attachmentType = AttachmentPoint.TopCenter;
                        break;
                }
                xOffset = width / 2;
            }
            else
            {
                switch (verticalAlignment)
                {
                    case DataVerticalAlignment.BottomLeftAndRotate:
                    case DataVerticalAlignment.BottomRightAndRotate:
                        attachmentType = AttachmentPoint.BottomLeft;
                        break;
                    case DataVerticalAlignment.BottomLeftAndCenterAndRotate:
                    case DataVerticalAlignment.BottomRightAndCenterAndRotate:
                        attachmentType = AttachmentPoint.MiddleLeft;
                        break;
                    case DataVerticalAlignment.ToTopAndRotate:
                        attachmentType = AttachmentPoint.TopLeft;
                        break;
                }
            }

            return attachmentType;
        }

        /// <summary>
        /// All three vertical values are mapped, so the attachment always matches both alignments.
        /// The X shift is width for right, width/2 for centre and 0 otherwise.
        /// </summary>
        private AttachmentPoint GetAttachmentPoint(TextAlignment horizontalAlignment, VerticalContentAlignment verticalAlignment, double width, out double xOffset)
        {
            var attachmentType = AttachmentPoint.TopLeft;
            xOffset = 0;
            if (horizontalAlignment == TextAlignment.Right)
            {
                switch (verticalAlignment)
                {
                    case (VerticalContentAlignment.Centre):
                        attachmentType = AttachmentPoint.MiddleRight;
                        break;
                    case (VerticalContentAlignment.Top):
                        attachmentType = AttachmentPoint.TopRight;
                        break;
                    case (VerticalContentAlignment.Bottom):
                        attachmentType = AttachmentPoint.BottomRight;
                        break;
                }

                xOffset = width;
            }
            else if (horizontalAlignment == TextAlignment.Center)
            {
                switch (verticalAlignment)
                {
                    case (VerticalContentAlignment.Centre):
                        attachmentType = AttachmentPoint.MiddleCenter;
                        break;
                    case (VerticalContentAlignment.Top):
                        attachmentType = AttachmentPoint.TopCenter;
                        break;
                    case (VerticalContentAlignment.Bottom):
                        attachmentType = AttachmentPoint.BottomCenter;
                        break;
                }

                xOffset = width / 2;
            }
            else
            {
                switch (verticalAlignment)
                {
                    case (VerticalContentAlignment.Top):
                        attachmentType = AttachmentPoint.TopLeft;
                        break;
                    case (VerticalContentAlignment.Centre):
                        attachmentType = AttachmentPoint.MiddleLeft;
                        break;
                    case (VerticalContentAlignment.Bottom):
                        attachmentType = AttachmentPoint.BottomLeft;
                        break;
                }
            }

            return attachmentType;
        }
        /// <summary>
        /// Draws each bar as a rectangle from its start to (value - Min)/(Max - Min) of the width,
        /// optionally mirrored, and registers it for colour filling. It then places each label
        /// either on the bar or on the space beside it. A chart without Min and Max, or with Max ≤
        /// Min, is skipped.
        /// </summary>
        private void DrawBarCharts(SingleTypeData sortedData, double width, double xColumnOffset)
        {
            var templateBarChart = sortedData.TemplateItem as TemplateDepthRelatedBarChartItem;

            if (templateBarChart.Max == null || templateBarChart.Min == null)
            {
                Log.Debug("[Quick Log - Bar Chart] Min or Max value could not be estimated (used to calculate available values range within the column). Bar Chart column will be skipped");
                return;
            }

            // Defines the value span that maps onto the column width.
            double valuesRange = templateBarChart.Max.Value - templateBarChart.Min.Value;

            if (valuesRange <= 0)
            {
                Log.Debug("[Quick Log - Bar Chart] Min and Max values match (available values range equal to zero). Bar Chart column will be skipped");
                return;
            }

            // A positive fixed bar height gives every bar the same depth. Otherwise each bar spans
            // its own top to base.
            double barChartHeight = templateBarChart.FixedBarHeight * _verticalExaggeration;
            // The options are built once per label slot. Bar label values are matched to these
            // slots by index.
            var labelsTotal = templateBarChart.Labels == null ? 0 : templateBarChart.Labels.Length;
            var labelTextOptions = new TextOptions[labelsTotal];
            for (int counter = 0; counter < labelsTotal; counter++)
            {
                labelTextOptions[counter] = BuildTextOptions(templateBarChart.Labels[counter].TextPresentation, width);
            }

            Autodesk.AutoCAD.Colors.Color barColour = null;
            if (sortedData.DepthRelatedData.Count > 0)
            {
                var barChartColour = templateBarChart.GetBackgroundColour();
                // The fill colour is taken only from strings longer than seven characters that do
                // not start with 00 or #00. Otherwise bars get no fill registration.
                if (barChartColour.Length > 7 && !(barChartColour.StartsWith("00") || barChartColour.StartsWith("#00")))
                {
                    barColour = _graphic.GetACADColourFromHexStringOrDefault(barChartColour);
                    if (barColour != null)
                    {
                        // The key is added here so DrawEmptyBarChart can append to it without
                        // checking.
                        if (!_hatchObjectsByColour.ContainsKey(barColour))
                        {
                            _hatchObjectsByColour.Add(barColour, new ObjectIdCollection());
                        }
                    }
                }
            }

            // The border colour comes from the top border only. It stays null when no top border
            // colour is set.
            Autodesk.AutoCAD.Colors.Color borderColor = null;
            if (templateBarChart.CellGraphics.Borders.TopBorder != null && !string.IsNullOrWhiteSpace(templateBarChart.CellGraphics.Borders.TopBorder.ColourString))
            {
                borderColor = _graphic.GetACADColourFromHexStringOrDefault(templateBarChart.CellGraphics.Borders.TopBorder.ColourString);
            }

            double xOffsetBar = 0;

            BarChartDataItem barchartitem = null;
            for (int sortedDataCounter = 0; sortedDataCounter < sortedData.DepthRelatedData.Count; sortedDataCounter++)
            {
                barchartitem = sortedData.DepthRelatedData[sortedDataCounter] as BarChartDataItem;

                if (barchartitem != null)
                {
                    // For example, with Min 0, Max 50 and width 20, a value of 25 ends at 10.
                    // Values at or above Max end at the full width.
                    double maxXRight = barchartitem.BarValue >= templateBarChart.Max.GetValueOrDefault()
                        ? width
                        : (barchartitem.BarValue - templateBarChart.Min.Value) / valuesRange * width;

                    double xOffsetBar1 = xOffsetBar;

                    // A per-item X offset above Min moves the bar's start. For example, an offset
                    // of 10 with the figures above starts at 4.
                    if (templateBarChart.HasXOffset && barchartitem.XOffset > templateBarChart.Min.Value)
                    {
                        xOffsetBar1 = (barchartitem.XOffset - templateBarChart.Min.Value) / valuesRange * width;
                    }

                    // Depths converted to drawing distances below the strip top.
                    double barTop = barchartitem.TopDepth * _verticalExaggeration;
                    double barBase = barchartitem.BaseDepth * _verticalExaggeration;
                    if (barChartHeight > 0)
                    {
                        barBase = barTop + barChartHeight;
                    }

                    double centre = (barBase - barTop) / 2;
                    double barChartDepth = barBase - barTop;
                    if (barChartDepth >= 0)
                    {
                        double xOffsetBarRectangle = xOffsetBar1;
                        double maxXRightRectangle = maxXRight;
                        // Inverted charts mirror the span. A bar from 0 to 10 in width 20 is drawn
                        // from 10 to 20.
                        if (templateBarChart.Invert)
                        {
                            xOffsetBarRectangle = width - maxXRight;
                            maxXRightRectangle = width - xOffsetBar1;
                        }

                        // Despite its name, this is the bar's horizontal length. It becomes the
                        // rectangle width and the on-bar label width.
                        double height = Math.Abs(maxXRightRectangle - xOffsetBarRectangle);
                        // Bars whose start is not left of their end draw no rectangle, but their
                        // labels are still placed.
                        if (xOffsetBar1 < maxXRight)
                        {
                            DrawEmptyBarChart(templateBarChart, height, barChartDepth, xColumnOffset + xOffsetBarRectangle, barTop, borderColor, barColour);
                        }


                        if (labelsTotal > 0)
                        {
                            // Each value uses the template label and options at the same index, so
                            // an item must not carry more values than the template has labels.
                            for (var x = 0; x < barchartitem.LabelValues.Length; x++)
                            {
                                // Left-located labels sit over the bar itself. When inverted, they
                                // start at the mirrored bar's left edge.
                                double labelWidth = height;
                                double labelsOffset = templateBarChart.Invert ? xOffsetBarRectangle : 0;
                                //have to make sure the right label gets the right padding and width
                                //they start off in the same position, but have to be localised to the end
                                if (templateBarChart.Labels[x].LabelLocation == TextAlignment.Right)
                                {
                                    // Right-located labels take the remaining width beside the
                                    // bar. For example, width 20 with a bar of 10 gives 10 of
                                    // label width, starting at the bar end, or at 0 when inverted.
                                    labelWidth = width - height;
                                    labelsOffset = templateBarChart.Invert ? 0 : maxXRight;
                                }

                                MText text = GetText(barchartitem.LabelValues[x], labelTextOptions[x], labelWidth);

                                // The text box is given the bar's depth so the vertical alignment
                                // offset below lines up with it.
                                text.Height = barChartDepth;
                                var yOffset = GetYOffsetForRangeItems(
                                    templateBarChart.Labels[x].TextPresentation.VerticalTextAlignment, barChartDepth);

                                labelsOffset += GetXOffsetBasedOnHorizontalAlignment(
                                    templateBarChart.Labels[x].TextPresentation.HorizontalTextAlignment, labelWidth);

                                // The label's Y counts down from the strip top by the bar top plus
                                // the alignment offset inside the bar.
                                AddNewlyCreatedDBObject(text, xColumnOffset + labelsOffset, _yOffset - barTop - yOffset);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// barRight is the rectangle's width and height is its depth. The rectangle is placed at
        /// column X x and at y below the strip top. When a background colour is given, it is added
        /// to the colour hatch group under a key that DrawBarCharts created beforehand.
        /// </summary>
        private void DrawEmptyBarChart(TemplateDepthRelatedBarChartItem templateItem, double barRight, double height, double x, double y, Autodesk.AutoCAD.Colors.Color bordersColour, Autodesk.AutoCAD.Colors.Color backgroundColour)
        {
            Polyline entity = null;
            // The border colour is applied only when all borders share one style. Otherwise the
            // rectangle keeps its default colour.
            if (templateItem.CellGraphics.Borders.AreAllBordersTheSame)
            {
                entity = _graphic.DrawRectangle(height, barRight);
                entity.Color = bordersColour;
                AddNewlyCreatedDBObject(entity, x, _yOffset - y);
            }
            else
            {
                entity = _graphic.DrawRectangle(height, barRight);
                AddNewlyCreatedDBObject(entity, x, _yOffset - y);
            }

            if (entity != null && backgroundColour != null)
            {
                // Also mapped back to the current location so the caller can tie the fill to this
                // strip.
                _hatchObjectsByColour[backgroundColour].Add(entity.Id);

                _projectedObjectsMap.HatchedObjectsByColour.Add(entity.Id, _currentLocation);
            }
        }

        /// <summary>
        /// Returns an unappended rectangle placed at topLeft. The caller decides where and when it
        /// is added.
        /// </summary>
        private Polyline GetBarForLegend(Point2d topLeft, double width, double height, Autodesk.AutoCAD.Colors.Color borderColor)
        {
            Polyline poly = _graphic.GetRectangle(topLeft, height, width);
            poly.Color = borderColor;
            return poly;
        }

        /// <summary>
        /// Must run after the polylines have been appended, because registration uses their ids.
        /// Both header drawers call it after AddNewlyCreatedDBObjects.
        /// </summary>
        private void AddBarHatches(Dictionary<Autodesk.AutoCAD.Colors.Color, List<Polyline>> barsToHatch)
        {
            foreach (var colourGroup in barsToHatch)
            {
                foreach (var barPoly in colourGroup.Value)
                {
                    if (!_hatchObjectsByColour.ContainsKey(colourGroup.Key))
                    {
                        _hatchObjectsByColour.Add(colourGroup.Key, new ObjectIdCollection());
                    }
                    _hatchObjectsByColour[colourGroup.Key].Add(barPoly.Id);
                    _projectedObjectsMap.HatchedObjectsByColour.Add(barPoly.Id, _currentLocation);
                }
            }
        }

        /// <summary>
        /// Applies only to templates from version 1.4 on with a text presentation. It insets by the
        /// padding on both sides. For example, width 25 with padding 1 gives 20, starting at offset
        /// 2.5. Returns true only when the width actually changed.
        /// </summary>
        private bool ApplyGraphPadding(TextPresentation textPresentation, double width, out double paddedWidth, out double paddedOffset)
        {
            if (_template.Version >= 1.4 && textPresentation != null)
            {
                var padding = GetWidthInLocalUnits(textPresentation.HorizontalTextPadding);
                paddedWidth = width - 2 * padding;
                paddedOffset = padding;
            }
            else
            {
                paddedWidth = width;
                paddedOffset = 0;
            }

            return paddedWidth != width;
        }

        /// <summary>
        /// The padded width and inset are computed here, so the header is laid out inside the same
        /// margins as padded graphs in this column.
        /// </summary>
        public void AddScaleToLegendHeader(TextPresentation textPresentation, List<KeyValuePair<IFixedScale, LegendKey>> scalesToLegends, double width, double xOffset)
        {
            double paddedWidth, paddingOffset;
            ApplyGraphPadding(textPresentation, width, out paddedWidth, out paddingOffset);
            AddScaleToLegendPaddedHeader(scalesToLegends, paddedWidth, paddingOffset + xOffset);
        }

        /// <summary>
        /// Stacks legends and scales downward from 0 in alternating order. The first, third, and so
        /// on pair draw the legend then the scale. The second, fourth, and so on draw the scale
        /// first. Everything is built at relative Y and moved up by the final negative height, so
        /// the block's bottom sits on the strip top.
        /// </summary>
        private void AddScaleToLegendPaddedHeader(List<KeyValuePair<IFixedScale, LegendKey>> scalesToLegends, double width, double xOffset)
        {
            var scaleFeaturesToPrint = new List<Entity>();
            var barsToHatch = new Dictionary<Autodesk.AutoCAD.Colors.Color, List<Polyline>>();

            double height = 0f;
            bool isFirstScale = true;
            // Vertical gap between scale parts. It equals 0.2 local units with the default text
            // unit.
            var scaleGap = GetHeightInLocalUnits(0.1);
            foreach (var pair in scalesToLegends)
            {
                // For pairs after the first of each alternation, the scale is drawn above the
                // legend.
                if (!isFirstScale)
                {
                    if (pair.Key.Values != null && pair.Key.Values.Length > 0)
                    {
                        scaleFeaturesToPrint.AddRange(DrawFixedHorizontalScale(pair.Key.GetScale(), width, ref height, isFirstScale,
                            xOffset, scaleGap));
                    }
                }

                // Because height grows more negative downward, the key's top padding is taken
                // before its items and its bottom padding after them.
                double spacingAbove = 0;
                double spacingBelow = 0;
                if (pair.Value.Settings.Padding != null)
                {
                    spacingAbove = GetHeightInLocalUnits(pair.Value.Settings.Padding.Bottom);
                    spacingBelow = GetHeightInLocalUnits(pair.Value.Settings.Padding.Top);
                }

                height = height - spacingBelow;
                AddLegendItems(width, ref scaleFeaturesToPrint, ref barsToHatch, ref height, pair.Value);
                height = height - spacingAbove;
                if (isFirstScale)
                {
                    if (pair.Key.Values != null && pair.Key.Values.Length > 0)
                    {
                        scaleFeaturesToPrint.AddRange(DrawFixedHorizontalScale(pair.Key.GetScale(), width, ref height,
                            isFirstScale, xOffset, scaleGap));
                    }
                }

                // Flips the order for the next pair, so pairs alternate between legend-first and
                // scale-first.
                isFirstScale = !isFirstScale;
            }

            if (scaleFeaturesToPrint.Count > 0)
            {
                // For example, a final height of -30 moves every feature up by 30 above _yOffset,
                // so the stack spans _yOffset to _yOffset + 30.
                AddNewlyCreatedDBObjects(scaleFeaturesToPrint, xOffset, _yOffset - height);

                AddBarHatches(barsToHatch);
            }
        }

        /// <summary>
        /// Builds a key and description for each shown legend record at the current height. It lays
        /// the records out in a row or a column, shifts them for the key's horizontal alignment,
        /// and lowers height by the space they used. Returns the new height.
        /// </summary>
        private double AddLegendItems(double width, ref List<Entity> features,
            ref Dictionary<Autodesk.AutoCAD.Colors.Color, List<Polyline>> barsToHatch, ref double height,
            LegendKey legendKey)
        {
            double printedHorizontallyItemsHeight = 0.0;

            // Minimum row height for each item. A taller key or description overrides it.
            double legendItemHeight = GetHeightInLocalUnits(legendKey.Settings.ItemSettings.LegendItemHeight);
            double legendItemHorizontalMargin =
                GetWidthInLocalUnits(legendKey.Settings.ItemSettings.LegendItemHorizontalMargin);
            double legendItemVerticalMargin =
                GetHeightInLocalUnits(legendKey.Settings.ItemSettings.LegendItemVerticalMargin);
            double keyDescriptionHorizontalMargin =
                GetWidthInLocalUnits(legendKey.Settings.ItemSettings.KeyDescriptionHorizontalMargin);

            double legendWidth = 0.0;
            var legendItems = new List<StripLegendItem>();
            foreach (IFixedLegend legendRecord in legendKey.LegendItems)
            {
                // Hidden records produce neither a key nor text and take no space.
                if (!legendRecord.ShowLegend)
                    continue;

            		var offset = new Point2d(0, height);
            		StripLegendItem stripLegendItem = AddLegendItem(offset, width, ref features, ref barsToHatch, legendRecord, keyDescriptionHorizontalMargin);
							
								legendItems.Add(stripLegendItem);
            }

            // Horizontal orientation puts items in one row. Any other orientation, or missing
            // settings, stacks them vertically.
            if (legendKey.Settings != null && legendKey.Settings.Orientation == LegendOrientation.Horizontal)
            {
                legendWidth = AddItemsHorizontally(height, legendKey, ref printedHorizontallyItemsHeight, legendItemHeight, legendItemHorizontalMargin, legendItems);
            }
            else
            {
                legendWidth = AddItemsVertically(height, legendKey, ref printedHorizontallyItemsHeight, legendItemHeight, legendItemVerticalMargin, legendItems);
            }

            // Runs after layout because it needs the total width the layout produced.
            AlignLegendItemsHorizontally(width, legendKey, legendWidth, legendItems);

            // The layout returns a negative height, so adding it moves height down.
            height += printedHorizontallyItemsHeight;

            return height;
        }

        /// <summary>
        /// Places items left to right separated by the margin. Each item's key and text are lowered
        /// by half its printed height so they centre on the row. Returns the total row width, and
        /// stores the tallest item as a negative height. For example, widths 10 and 8 with margin 2
        /// sit at 0 and 12, for a total of 20.
        /// </summary>
        private double AddItemsHorizontally(double height, LegendKey legendKey, ref double printedHorizontallyItemsHeight, double itemHeight, double itemsHorizontalMargin, List<StripLegendItem> legendItems)
        {
            double lastItemsHorizontalMargin = 0;
            double printedItemHeight = 0;
            double legendItemLeftPosition = 0;

            foreach (var legendItem in legendItems)
            {
                // No margin is added before the first item.
                legendItemLeftPosition += lastItemsHorizontalMargin;

                double offsetX = legendItemLeftPosition;
                double legendItemWidth = 0.0;
                double legendItemHeight = 0.0;
                double legendDescriptionHeight = 0.0;

								// The printed height is the tallest of the row minimum, the key
								// and the description.
								if (legendItem.Key != null)
								{
										legendItemHeight = GetEntityHeight(legendItem.Key);
										var legendEntityWidth = GetEntityWidth(legendItem.Key);
										printedItemHeight = Math.Max(itemHeight, legendItemHeight);
										legendItemWidth = GetEntityWidth(legendItem.Key);
								}

                if (legendItem.Description != null)
                {
                    legendDescriptionHeight = legendItem.Description.ActualHeight;
                    printedItemHeight = Math.Max(printedItemHeight, legendDescriptionHeight);
                    // A key and a description together take both widths plus the key–description
                    // margin. A description alone takes just its own width.
                    legendItemWidth = (legendItemWidth > 0 && legendItem.Description.ActualWidth > 0) ? legendItemWidth + legendItem.Description.ActualWidth + legendItem.KeyDescriptionHorizontalMargin : legendItem.Description.ActualWidth;
                }

                if (legendItem.Key != null)
                {
                    // A key that is flat but has width, such as a line, still gets a height of 0.1
                    // so it is offset and counted.
                    if (printedItemHeight == 0 && GetEntityWidth(legendItem.Key) > 0)
                    {
                        printedItemHeight = 0.1;
                    }
                }

                if (legendItem.Key != null)
                {
                    legendItem.Key.TransformBy(Matrix3d.Displacement(new Vector3d(offsetX, -(printedItemHeight / 2), 0)));
                }

                if (legendItem.Description != null)
                {
                    legendItem.Description.TransformBy(Matrix3d.Displacement(new Vector3d(offsetX, -(printedItemHeight / 2), 0)));
                }

                // printedItemHeight carries over to the next item when that item has neither key
                // nor description.
                legendItemLeftPosition += legendItemWidth;
                lastItemsHorizontalMargin = itemsHorizontalMargin;

                if (printedItemHeight > printedHorizontallyItemsHeight)
                {
                    printedHorizontallyItemsHeight = printedItemHeight;
                }
            }

            // Returned negative so that AddLegendItems can add it to height to move downward.
            printedHorizontallyItemsHeight = -printedHorizontallyItemsHeight;
            return legendItemLeftPosition;
        }

        /// <summary>
        /// Stacks items downward with the vertical margin between them, each centred in its own
        /// printed height. It accumulates the used height (negative) through the ref parameter and
        /// returns the widest item. For example, heights 4 and 6 with margin 1 centre at -2 and -8,
        /// ending at -11.
        /// </summary>
        private double AddItemsVertically(double height, LegendKey legendKey, ref double printedHorizontallyItemsHeight, double itemHeight, double itemsVerticalMargin, List<StripLegendItem> legendItems)
        {
            double lastItemsVerticalMargin = 0;
            double offsetY = 0;
            double printedItemHeight = 0;
            double itemsWidth = 0;

            foreach (var legendItem in legendItems)
            {
                // The margin is subtracted before every item but the first.
                printedHorizontallyItemsHeight -= lastItemsVerticalMargin;

                double legendItemWidth = 0.0;
                double legendItemHeight = 0.0;
                double legendDescriptionHeight = 0.0;

								if (legendItem.Key != null)
								{
										legendItemHeight = GetEntityHeight(legendItem.Key);
										// A taller key or description raises the item height above
										// the configured minimum.
										printedItemHeight = Math.Max(itemHeight, legendItemHeight);
										legendItemWidth = GetEntityWidth(legendItem.Key);
								}

                if (legendItem.Description != null)
                {
                    legendDescriptionHeight = legendItem.Description.ActualHeight;
                    printedItemHeight = Math.Max(printedItemHeight, legendDescriptionHeight);
                    legendItemWidth = (legendItemWidth > 0 && legendItem.Description.ActualWidth > 0) ? legendItemWidth + legendItem.Description.ActualWidth + legendItem.KeyDescriptionHorizontalMargin : legendItem.Description.ActualWidth;
                }

                // Zero-height keys with width get 0.1, as in the horizontal layout.
                if (legendItem.Key != null)
                {
                    if (printedItemHeight == 0 && GetEntityWidth(legendItem.Key) > 0)
                    {
                        printedItemHeight = 0.1;
                    }
                }

                // The first displacement value moves items in X. It stays 0 here, so every item
                // keeps its left edge.
                if (legendItem.Key != null)
                {
                    legendItem.Key.TransformBy(Matrix3d.Displacement(new Vector3d(offsetY, printedHorizontallyItemsHeight - printedItemHeight / 2, 0)));
                }

                if (legendItem.Description != null)
                {
                    legendItem.Description.TransformBy(Matrix3d.Displacement(new Vector3d(offsetY, printedHorizontallyItemsHeight - printedItemHeight / 2, 0)));
                }

                // Moves the running height below this item before the next item is placed.
                printedHorizontallyItemsHeight -= printedItemHeight;
                lastItemsVerticalMargin = itemsVerticalMargin;

                if (legendItemWidth > itemsWidth)
                {
                    itemsWidth = legendItemWidth;
                }
            }

            return itemsWidth;
        }

        /// <summary>
        /// Shifts every key and description by one X offset. Left alignment leaves them at 0.
        /// Centre puts the legend in the middle of the padded area, and right puts it against the
        /// right padding.
        /// </summary>
        private void AlignLegendItemsHorizontally(double width, LegendKey legendKey, double legendWidth, List<StripLegendItem> legendItems)
        {
            double paddingLeft = 0;
            double paddingRight = 0;
            double xOffset = 0;

            if (legendKey.Settings.Padding != null)
            {
                paddingLeft = GetWidthInLocalUnits(legendKey.Settings.Padding.Left);
                paddingRight = GetWidthInLocalUnits(legendKey.Settings.Padding.Right);
            }

            switch (legendKey.Settings.HorizontalAlignment)
            {
                case HorizontalContentAlignment.Centre:
                    // For example, width 40, left 2, right 4 and legend 20 give 2 + 17 - 10 = 9.
                    xOffset = paddingLeft + (width - (paddingLeft + paddingRight)) / 2 - legendWidth / 2;
                    break;
                case HorizontalContentAlignment.Right:
                    // With the same figures, right alignment gives 40 - 24 = 16.
                    xOffset = width - (legendWidth + paddingRight);
                    break;
            }

            foreach (var legendItem in legendItems)
            {
                if (legendItem.Key != null)
                {
                    legendItem.Key.TransformBy(Matrix3d.Displacement(new Vector3d(xOffset, 0, 0)));
                }

                if (legendItem.Description != null)
                {
                    legendItem.Description.TransformBy(Matrix3d.Displacement(new Vector3d(xOffset, 0, 0)));
                }
            }
        }

        /// <summary>
        /// Creates the key entity for a line, bar or symbol record, with its description to the
        /// right. Both are added to features, unappended. Bars are also queued for colour filling.
        /// A record of any other type gets no key, only text.
        /// </summary>
        private StripLegendItem AddLegendItem(Point2d offset, double width, ref List<Entity> features, ref Dictionary<Autodesk.AutoCAD.Colors.Color, List<Polyline>> barsToHatch, IFixedLegend legendRecord, double keyDescriptionHorizontalMargin)
        {
            var legendItem = new StripLegendItem();

            // A record's own settings override the key-level margin. The chosen margin is stored
            // on the item for the layout step.
            double localKeyDescriptionHorizontalMargin = legendRecord.Settings == null ? keyDescriptionHorizontalMargin : GetWidthInLocalUnits(legendRecord.Settings.KeyDescriptionHorizontalMargin);
            legendItem.KeyDescriptionHorizontalMargin = localKeyDescriptionHorizontalMargin;

            double keyWidth = 0;
            if (legendRecord is FixedLegendLine)
            {
                var legendLineRecord = legendRecord as FixedLegendLine;

                Autodesk.AutoCAD.Colors.Color lineColor = _graphic.GetACADColourFromHexStringOrDefault(legendLineRecord.Line.ColourString);
                double lineLength = GetWidthInLocalUnits(legendLineRecord.LineLength);
                keyWidth = lineLength;
                // A horizontal line of the legend's line length, starting at the offset.
                Polyline3d line = GetLine(new Point3d(offset.X, offset.Y, 0), new Point3d(offset.X + lineLength, offset.Y, 0), lineColor);
                features.Add(line);
								legendItem.Key = line;
            }
            else if (legendRecord is FixedLegendBarChart)
            {
                // The bar rectangle is built at the offset and then displaced by the offset and
                // half its height.
                var barChartLegendRecord = legendRecord as FixedLegendBarChart;
                double height = GetHeightInLocalUnits(barChartLegendRecord.Height);
                keyWidth = GetWidthInLocalUnits(barChartLegendRecord.Width);
                Autodesk.AutoCAD.Colors.Color borderColor = _graphic.GetACADColourFromHexStringOrDefault(barChartLegendRecord.Graphics.Borders.ColourString);
                Autodesk.AutoCAD.Colors.Color backgroundColor = _graphic.GetACADColourFromHexStringOrDefault(barChartLegendRecord.Graphics.BackgroundBrush.ToString());
                Polyline barPolyline = GetBarForLegend(offset, keyWidth, height, borderColor);
                barPolyline.TransformBy(Matrix3d.Displacement(new Vector3d(offset.X, offset.Y + height / 2, 0)));
                features.Add(barPolyline);

                // Bars are grouped by fill colour. They are registered in the colour map only
                // after they have been appended.
                if (!barsToHatch.ContainsKey(backgroundColor))
                {
                    barsToHatch.Add(backgroundColor, new List<Polyline>());
                }

                barsToHatch[backgroundColor].Add(barPolyline);
								legendItem.Key = barPolyline;
            }
            else if (legendRecord is FixedLegendSymbol)
            {
                // The symbol is moved right by half its width so its left edge starts at the
                // offset.
                var symbolRecord = legendRecord as FixedLegendSymbol;

                Entity symbol = GetSymbolForLegend(symbolRecord);
                keyWidth = GetEntityWidth(symbol);
                symbol.TransformBy(Matrix3d.Displacement(new Vector3d(offset.X + keyWidth / 2, offset.Y, 0)));

                features.Add(symbol);
								legendItem.Key = symbol;
            }

            // Hidden records get no description even when this method is called for them.
            string text = legendRecord.ShowLegend ? legendRecord.Text : string.Empty;
            if (!string.IsNullOrWhiteSpace(text))
            {
                // The description wraps within what is left after the key and margin.
                double widthForText = width - keyWidth - localKeyDescriptionHorizontalMargin;
                TextOptions textOptions = BuildTextOptions(legendRecord.TextPresentation, widthForText);
                MText descriptionText = GetText(text, textOptions, widthForText);

                descriptionText.TransformBy(Matrix3d.Displacement(new Vector3d(keyWidth + keyDescriptionHorizontalMargin,
                    offset.Y, 0)));
                features.Add(descriptionText);

                legendItem.Description = descriptionText;
            }

            return legendItem;
        }

        /// <summary>
        /// Earlier header layout. Each legend record with visible text gets its key at the left
        /// padding and its text beside it. height drops by the taller of the two plus a fixed gap.
        /// Records with blank text draw nothing, not even a key. Scales alternate as in
        /// AddScaleToLegendPaddedHeader, and the block is lifted to sit on the strip top.
        /// </summary>
        private void AddScaleToLegendHeaderLegacy(List<KeyValuePair<IFixedScale, LegendKey>> scalesToLegends, double width, double xOffset)
        {
            var scaleFeaturesToPrint = new List<Entity>();
            var barsToHatch = new Dictionary<Autodesk.AutoCAD.Colors.Color, List<Polyline>>();

            double height = 0f;
            bool isFirstScale = true;
            // Horizontal space between key and text: 0.5 local units at 100% strip scale.
            var scaleGap = GetWidthInLocalUnits(0.2);
            // Vertical gap after each record and around scales: 0.2 with the default text unit.
            var legendGap = GetHeightInLocalUnits(0.1);
            foreach (var scaleToLegend in scalesToLegends)
            {
                if (!isFirstScale)
                {
                    if (scaleToLegend.Key.Values != null && scaleToLegend.Key.Values.Length > 0)
                    {
                        scaleFeaturesToPrint.AddRange(DrawFixedHorizontalScale(scaleToLegend.Key.GetScale(), width, ref height, isFirstScale,
                            xOffset, legendGap));
                    }
                }

                foreach (IFixedLegend legendRecord in scaleToLegend.Value.LegendItems)
                {
                    string text = legendRecord.ShowLegend ? legendRecord.Text : string.Empty;
                    if (!string.IsNullOrWhiteSpace(text))
                    {
                        double paddingLeft = GetWidthInLocalUnits(legendRecord.TextPresentation.HorizontalTextPadding);
                        double paddingBottom = GetHeightInLocalUnits(legendRecord.TextPresentation.VerticalPadding);

                        // The key's width. It is taken from the line length, the bar width or the
                        // vector symbol's bounds, depending on the record type.
                        double lineLength = 0;
                        // The variable named barChartLegend holds line records, and
                        // lineNotationLegend holds bar chart records.
                        var barChartLegend = legendRecord as FixedLegendLine;
                        var lineNotationLegend = legendRecord as FixedLegendBarChart;
                        var symbolLegend = legendRecord as FixedLegendSymbol;
                        if (barChartLegend != null)
                        {
                            lineLength = GetWidthInLocalUnits(barChartLegend.LineLength);
                        }
                        else if (lineNotationLegend != null)
                        {
                            lineLength = GetWidthInLocalUnits(lineNotationLegend.Width);
                        }
                        else if (symbolLegend != null && symbolLegend.VectorSymbol != null)
                        {
                            lineLength = symbolLegend.VectorSymbol.Bounds.Width;
                        }

                        // For example, width 40, a key of 10, gap 0.5 and padding 1 leave 27.5 for
                        // the text.
                        double widthForText = width - lineLength - scaleGap - (2 * paddingLeft);
                        var textOptions = BuildTextOptions(legendRecord.TextPresentation, widthForText);
                        // Forced to TopLeft so text hangs from the current height, whatever
                        // alignment the record specifies.
                        textOptions.AttachmentPoint = AttachmentPoint.TopLeft;
                        textOptions.XOffset = paddingLeft + lineLength + scaleGap;
                        textOptions.YOffset = height + paddingBottom;
                        var descriptionText = GetText(text, textOptions, widthForText);
                        var heightOfDescription = descriptionText.Contents;
                        double yAdjForHeightDesc = descriptionText.ActualHeight / 2 + paddingBottom;
                        // Works out to height - ActualHeight/2, the vertical middle of the text.
                        double yAdjCentre = height + paddingBottom - yAdjForHeightDesc;

                        // Line keys are drawn through the middle of the text. The record then
                        // takes the text's height.
                        if (barChartLegend != null)
                        {
                            Autodesk.AutoCAD.Colors.Color lineColor =
                                _graphic.GetACADColourFromHexStringOrDefault(barChartLegend.Line.ColourString);
                            var line = GetLine(
                                new Point3d(paddingLeft, yAdjCentre, 0),
                                new Point3d(paddingLeft + lineLength, yAdjCentre, 0),
                                lineColor);
                            scaleFeaturesToPrint.Add(line);

                            height -= descriptionText.ActualHeight;
                        }
                        else if (lineNotationLegend != null)
                        {
                            var barLegend = legendRecord as FixedLegendBarChart;
                            double barHeight = GetHeightInLocalUnits(barLegend.Height);
                            lineLength = GetWidthInLocalUnits(barLegend.Width);
                            Autodesk.AutoCAD.Colors.Color borderColor =
                                _graphic.GetACADColourFromHexStringOrDefault(barLegend.Graphics.Borders.ColourString);
                            Autodesk.AutoCAD.Colors.Color backgroundColor =
                                _graphic.GetACADColourFromHexStringOrDefault(
                                    barLegend.Graphics.BackgroundBrush.ToString());
                            Polyline poly = null;

                            // The taller of text and bar sets the row. For example, text 6 and bar
                            // 4 put the bar's top 1 below height, so the bar is centred on the
                            // text.
                            if (descriptionText.ActualHeight > barHeight)
                            {
                                double sizeDifference = descriptionText.ActualHeight - barHeight;

                                poly = GetBarForLegend(
                                    new Point2d(paddingLeft, height - sizeDifference/2),
                                    lineLength,
                                    barHeight,
                                    borderColor);
                                height -= descriptionText.ActualHeight;
                            }
                            else
                            {
                                // Otherwise the text is lowered by half the difference to centre
                                // it on the bar, which then sets the row.
                                double sizeDifference = barHeight - descriptionText.ActualHeight;
                                descriptionText.Location = new Point3d(
                                    descriptionText.Location.X,
                                    textOptions.YOffset - sizeDifference/2,
                                    descriptionText.Location.Z);

                                poly = GetBarForLegend(new Point2d(paddingLeft, height), lineLength, barHeight,
                                    borderColor);
                                height -= barHeight;
                            }
                            scaleFeaturesToPrint.Add(poly);

                            if (!barsToHatch.ContainsKey(backgroundColor))
                            {
                                barsToHatch.Add(backgroundColor, new List<Polyline>());
                            }
                            barsToHatch[backgroundColor].Add(poly);
                        }
                        else if (symbolLegend != null)
                        {
                            var symbolLegendItem = legendRecord as FixedLegendSymbol;
                            Entity symbol = GetSymbolForLegend(symbolLegendItem);
                            double symbolHeight = GetEntityHeight(symbol);
                            double symbolWidth = GetEntityWidth(symbol);
                                
                            // Symbols are centred vertically in the taller of the two, and the
                            // text is moved right by the symbol's width.
                            if (descriptionText.ActualHeight > symbolHeight)
                            {
                                descriptionText.Location = new Point3d(
                                    descriptionText.Location.X + symbolWidth,
                                    textOptions.YOffset,
                                    descriptionText.Location.Z);
                                symbol.TransformBy(Matrix3d.Displacement(new Vector3d(paddingLeft + symbolWidth/2, height - descriptionText.ActualHeight/2, 0)));
                                height -= descriptionText.ActualHeight;
                            }
                            else
                            {
                                double sizeDifference = symbolHeight - descriptionText.ActualHeight;
                                descriptionText.Location = new Point3d(
                                    descriptionText.Location.X + symbolWidth,
                                    textOptions.YOffset - sizeDifference/2,
                                    descriptionText.Location.Z);

                                symbol.TransformBy(Matrix3d.Displacement(new Vector3d(paddingLeft + symbolWidth/2, height - symbolHeight/2, 0)));
                                height -= symbolHeight;
                            }
                            scaleFeaturesToPrint.Add(symbol);
                        }

                        scaleFeaturesToPrint.Add(descriptionText);

                        // The gap is applied after every drawn record, including the last.
                        height -= legendGap;
                    }
                }

                if (isFirstScale)
                {
                    if (scaleToLegend.Key.Values != null && scaleToLegend.Key.Values.Length > 0)
                    {
                        scaleFeaturesToPrint.AddRange(DrawFixedHorizontalScale(scaleToLegend.Key.GetScale(), width, ref height,
                            isFirstScale, xOffset, legendGap));
                    }
                }

                isFirstScale = !isFirstScale;
            }

            // The same lifting as the current layout: the whole block is moved so its lowest point
            // meets the strip top.
            if (scaleFeaturesToPrint.Count > 0)
            {
                AddNewlyCreatedDBObjects(scaleFeaturesToPrint, xOffset, _yOffset - height);

                AddBarHatches(barsToHatch);
            }
        }

        /// <summary>
        /// Draws tick markers, optional numbers and, for a first scale, a baseline. It lowers the
        /// shared height by what it used. A non-first scale puts markers on top with numbers below.
        /// A first scale puts numbers, a gap, the markers and then the baseline at the bottom.
        /// </summary>
        private List<Entity> DrawFixedHorizontalScale(IFixedScale scale, double width, ref double height,
            bool firstScale, double xColumnOffset, double vGap)
        {
            var features = new List<Entity>();
            // Negative so that markers extend downward from the current height, scaled by the text
            // override.
            var markerHeight = -GetTextInLocalUnits(scale.MarkersHeight);
            // For example, 5 values across 40 give markers every 10.
            double gapBetweenMarkers = width / (scale.Values.Length - 1);

            if (!firstScale)
            {
                features.AddRange(PrintHorizontalMarkers(scale.Values, gapBetweenMarkers, markerHeight, xColumnOffset,
                    height));
                height += markerHeight;
                height -= vGap;
            }

            // HideExtremityValues drops the first and last labels when there are at least two. For
            // example, 5 labels print indices 1 to 3.
            if (scale.ShowNumbers)
            {
                int startIndex = 0;
                int endIndex = scale.FormattedValues.Length;
                if (scale.HideExtremityValues && endIndex > 1)
                {
                    startIndex += 1;
                    endIndex -= 1;
                }

                // Each number is centred on its marker and hangs from the current height.
                var textOptions = BuildTextOptions(scale.DataTextPresentation, width);
                textOptions.AttachmentPoint = AttachmentPoint.TopCenter;
                if (!firstScale)
                {
                    height -= GetTextInLocalUnits(scale.DataTextPresentation.VerticalPadding);
                }

                double biggestHeight = 0;
                if (scale.DataTextPresentation.Rotate)
                {
                    biggestHeight = PrintRotatedHorizontalScaleNumbers(scale, height, ref features, gapBetweenMarkers, startIndex, endIndex, textOptions, firstScale);
                }
                else
                {
                    biggestHeight = PrintHorizontalScaleNumbers(scale, height, ref features, gapBetweenMarkers, startIndex, endIndex, textOptions);
                }

                // Lowered by the tallest printed number so the next part starts below all of them.
                height -= biggestHeight;
                if (!firstScale)
                {
                    height -= vGap;
                }

                if (firstScale)
                {
                    height -= GetTextInLocalUnits(scale.DataTextPresentation.VerticalPadding);
                }
            }

            if (firstScale)
            {
                height -= vGap;
                features.AddRange(PrintHorizontalMarkers(scale.Values, gapBetweenMarkers, markerHeight, xColumnOffset,
                    height));
                height += markerHeight;
            }

            // The baseline spans the full width at the height reached after the markers.
            if (firstScale)
            {
                var axesColl = new Point3dCollection();
                axesColl.Add(new Point3d(0, height, 0));
                axesColl.Add(new Point3d(width, height, 0));
                var polylineAxes = new Polyline3d(Poly3dType.SimplePoly, axesColl, false);
                features.Add(polylineAxes);
            }

            return features;
        }

        /// <summary>
        /// Places each number at its marker's X, offset from the given height. Returns the tallest
        /// number so the caller can step below the row.
        /// </summary>
        private double PrintHorizontalScaleNumbers(IFixedScale scale, double height, ref List<Entity> features,
            double gapBetweenMarkers, int start, int end, TextOptions textOptions)
        {
            double biggestHeight = 0d;
            for (int x = start; x < end; x++)
            {
                MText numText = GetText(scale.FormattedValues[x], textOptions);
                numText.TransformBy(Matrix3d.Displacement(new Vector3d(gapBetweenMarkers * x, height, 0)));
                if (numText.ActualHeight > biggestHeight)
                {
                    biggestHeight = numText.ActualHeight;
                }

                features.Add(numText);
            }

            return biggestHeight;
        }

        /// <summary>
        /// Places each number the same way as PrintHorizontalScaleNumbers and returns the tallest.
        /// </summary>
        private double PrintRotatedHorizontalScaleNumbers(IFixedScale scale, double height, ref List<Entity> features,
            double gapBetweenMarkers, int start, int end, TextOptions textOptions, bool firstScale)
        {
            double biggestHeight = 0d;
            for (int x = start; x < end; x++)
            {
                MText numText = GetText(scale.FormattedValues[x], textOptions);
                numText.TransformBy(Matrix3d.Displacement(new Vector3d(gapBetweenMarkers * x, height, 0)));
                if (numText.ActualHeight > biggestHeight)
                {
                    biggestHeight = numText.ActualHeight;
                }

                features.Add(numText);
            }

            return biggestHeight;
        }

        /// <summary>
        /// Builds one vertical tick of markerHeight and clones it to each value's position. The
        /// translation uses yOffset and the marker spacing only.
        /// </summary>
        private List<Entity> PrintHorizontalMarkers(double[] values, double gapBetweenMarkers, double markerHeight,
            double xOffset, double yOffset)
        {
            var features = new List<Entity>();
            var markerPointCollection = new Point3dCollection();
            markerPointCollection.Add(new Point3d(0, 0, 0));
            markerPointCollection.Add(new Point3d(0, markerHeight, 0));
            var marker = new Polyline3d(Poly3dType.SimplePoly, markerPointCollection, false);
            for (int x = 0; x < values.Length; x++)
            {
                // Each clone is a separate entity, so every tick is appended individually.
                var markerEntity = marker.Clone() as Polyline3d;
                markerEntity.TransformBy(Matrix3d.Displacement(new Vector3d(gapBetweenMarkers*x, yOffset, 0)));
                features.Add(markerEntity);
            }

            return features;
        }

        /// <summary>
        /// Multiplies the requested axes by the strip scale when it is not 1. Z is never changed.
        /// For example, X 2 at 50% becomes 1.
        /// </summary>
        private Scale3d GetAdjustedScale(Scale3d scale, bool overrideX, bool overrideY)
        {
            if (_stripScaleOverride != 1)
            {
                if (overrideX == true && overrideY == true)
                {
                    scale = new Scale3d(scale.X * _stripScaleOverride, scale.Y * _stripScaleOverride, scale.Z);
                }
                else if (overrideX == true)
                {
                    scale = new Scale3d(scale.X * _stripScaleOverride, scale.Y, scale.Z);
                }
                else if (overrideY == true)
                {
                    scale = new Scale3d(scale.X, scale.Y * _stripScaleOverride, scale.Z);
                }
            }

            return scale;
        }

        /// <summary>
        /// Returns 1,1,1 unless the parameter is present and differs from 1 on X or Y. The
        /// template's Z is never used.
        /// </summary>
        private Scale3d GetScale(ScalingParameter scaleingParameter)
        {
            Scale3d scale = new Scale3d(1, 1, 1);
            if (scaleingParameter != null)
            {
                if (scaleingParameter.ScaleX != 1 || scaleingParameter.ScaleY != 1)
                {
                    scale = new Scale3d(scaleingParameter.ScaleX, scaleingParameter.ScaleY, 1);
                }
            }

            return scale;
        }

        /// <summary>
        /// Draws a horizontal segment from X1 to X2 at each connector item's depth. It uses a
        /// logarithmic or linear mapping, clips the segments to the scale's extents and colours
        /// them from the item's line legend.
        /// </summary>
        private void DrawConnectorBarGraph(SingleTypeData sortedData, double width, double xOffset)
        {
            if (sortedData.DepthRelatedData.Count > 0)
            {
                var graphNumberItem = sortedData.TemplateItem as TemplateConnectorBarItem;
                if (graphNumberItem != null)
                {
                    // A logarithmic scale computes its own ratio and extents. A linear scale maps
                    // values with a fixed ratio.
                    IFixedScale fixedScale = graphNumberItem.FixedScale.GetScale();
                    List<Point3dCollection> points = null;
                    double minExtent = double.MinValue;
                    double maxExtent = double.MaxValue;
                    if (fixedScale is LogarithmicFixedScale)
                    {
                        points = GetLogarithmicPointsDoubleX(sortedData, -_verticalExaggeration, width,
                            fixedScale.Metadata, out minExtent, out maxExtent);
                    }
                    else
                    {
                        double minScale = fixedScale.Values.First();
                        double maxScale = fixedScale.Values.Last();
                        // For example, a scale of 10 to 50 across width 40 gives a ratio of 1.
                        double xRatio = GetXRatioForMinMaxGrid(width, minScale, maxScale);
                        // A negative increment reverses the axis. For example, with values 50 then
                        // 10, 50 ends at the left edge and 10 at 40.
                        if (graphNumberItem.FixedScale.Metadata.Increment < 0)
                        {
                            xRatio = xRatio*-1;
                            xOffset += width;
                        }

                        // Moves the origin so the scale's lower value lands on the column's left
                        // edge. For example, 10 to 50 shifts by -10, putting 10 at x 0.
                        double negativeMinScale = Math.Min(minScale, maxScale);
                        if (negativeMinScale != 0)
                        {
                            xOffset += negativeMinScale*-xRatio;
                        }

                        // Depths use negative exaggeration so points go down from the strip top,
                        // which is passed as the Y offset.
                        points = GetPointsDoubleX(sortedData, xRatio, -_verticalExaggeration);
                        // Extents are in the same scaled units as the point X values, before the
                        // origin shift.
                        minExtent = Math.Min(minScale*xRatio, maxScale*xRatio);
                        maxExtent = Math.Max(minScale*xRatio, maxScale*xRatio);
                    }

                    // The item's legend must be a line legend, since its colour is read without a
                    // type check.
                    var templateColour = (graphNumberItem.Legend as FixedLegendLine).Line.ColourString;
                    Autodesk.AutoCAD.Colors.Color lineColor = _graphic.GetACADColourFromHexStringOrDefault(templateColour);
                    // Clipping is done on each segment separately, since each connector is its own
                    // two-point line.
                    var graphPointsWithinRange = TrimDoubleXPoints(points, minExtent, maxExtent);
                    foreach (var graphPoints in graphPointsWithinRange)
                    {
                        if (graphPoints.Count > 1)
                        {
                            var polyline =
                                new Polyline3d(Poly3dType.SimplePoly, graphPoints, false);

                            if (lineColor != null)
                            {
                                polyline.Color = lineColor;
                            }
                            double yOffset = _yOffset;
                            double xPointsOffset = xOffset;
                            AddNewlyCreatedDBObject(polyline, xPointsOffset, yOffset);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keeps two-point segments whose ends lie within the extents. Ends outside are clamped to
        /// the nearest extent, and segments that collapse to zero length are dropped. For example,
        /// with extents 0 to 40, 30..55 becomes 30..40 and 45..60 is dropped. Collections without
        /// exactly two points are discarded.
        /// </summary>
        private List<Point3dCollection> TrimDoubleXPoints(List<Point3dCollection> points, double minExtent, double maxExtent) {
            var trimmedPointCollections = new List<Point3dCollection>();

            foreach (var point in points) {
                if (point.Count == 2)
                {
                    if (point[0].X >= minExtent && point[0].X <= maxExtent && point[1].X >= minExtent &&
                        point[1].X <= maxExtent)
                    {
                        trimmedPointCollections.Add(point);
                    }
                    else
                    {
                        var point1 = point[0];
                        var point2 = point[1];

                        if (point1.X < minExtent)
                        {
                            point1 = new Point3d(minExtent, point1.Y, 0);
                        }

                        if (point2.X < minExtent)
                        {
                            point2 = new Point3d(minExtent, point2.Y, 0);
                        }

                        if (point1.X > maxExtent)
                        {
                            point1 = new Point3d(maxExtent, point1.Y, 0);
                        }

                        if (point2.X > maxExtent)
                        {
                            point2 = new Point3d(maxExtent, point2.Y, 0);
                        }

                        if (point1.X != point2.X)
                        {
                            var newPoints = new Point3dCollection();
                            newPoints.Add(point1);
                            newPoints.Add(point2);
                            trimmedPointCollections.Add(newPoints);
                        }
                    }
                }
            }

            return trimmedPointCollections;
        }

        /// <summary>
        /// Places one symbol per graph point within the scale extents, using the same linear or
        /// logarithmic X mapping as the other graphs. Points use positive depth × exaggeration
        /// because the plotter subtracts Y from the strip top.
        /// </summary>
        private void DrawScatterGraph(SingleTypeData sortedData, double width, double xOffset)
        {
            if (sortedData.DepthRelatedData.Count > 0)
            {
                TemplateGraphScatterItem graphNumberItem = sortedData.TemplateItem as TemplateGraphScatterItem;

                if (graphNumberItem != null)
                {
                    IFixedScale fixedScale = graphNumberItem.FixedScale.GetScale();
                    Point3dCollection points = null;
                    double minExtent = double.MinValue;
                    double maxExtent = double.MaxValue;
                    if (fixedScale is LogarithmicFixedScale)
                    {
                        points = GetLogarithmicPoints(sortedData, _verticalExaggeration, width,
                            fixedScale.Metadata, out minExtent, out maxExtent);
                    }
                    else
                    {
                        double minScale = fixedScale.Values[0];
                        double maxScale = fixedScale.Values.Last();
                        double xRatio = GetXRatioForMinMaxGrid(width, minScale, maxScale);

                        // As with the line graph, a negative increment flips the axis and starts
                        // it at the right edge.
                        if (graphNumberItem.FixedScale.Metadata.Increment < 0)
                        {
                            xRatio = xRatio * -1;
                            xOffset += width;
                        }

                        double negativeMinScale = Math.Min(minScale, maxScale);
                        if (negativeMinScale != 0)
                        {
                            xOffset += negativeMinScale * -xRatio;
                        }

                        points = GetPoints(sortedData, xRatio, _verticalExaggeration);

                        minExtent = Math.Min(minScale * xRatio, maxScale * xRatio);
                        maxExtent = Math.Max(minScale * xRatio, maxScale * xRatio);
                    }

                    // Points outside the extents are skipped rather than clamped.
                    PlotPointsBetween(minExtent, maxExtent, width, xOffset, graphNumberItem, points);
                }
            }
        }

        /// <summary>
        /// Clones one symbol to every point without any extent check. Y is measured down from the
        /// strip top.
        /// </summary>
        private void PlotPoints(double xOffset, TemplateGraphScatterItem graphTemplateItem, Point3dCollection points)
        {
            if (points.Count > 0)
            {
                var entity = GetScatterSymbol(graphTemplateItem);

                if (entity != null)
                {
                    foreach (Point3d pt in points)
                    {
                        double yOffset = _yOffset - pt.Y;
                        double xPointsOffset = xOffset + pt.X;
                        AddNewlyCreatedDBObject(entity.Clone() as Entity, xPointsOffset, yOffset);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the symbol once and appends a clone at each point whose X lies within min and
        /// max, both inclusive.
        /// </summary>
        private void PlotPointsBetween(double min, double max, double width, double xOffset, TemplateGraphScatterItem graphTemplateItem, Point3dCollection points)
        {
            if (points.Count > 0)
            {
                var entity = GetScatterSymbol(graphTemplateItem);

                if (entity != null)
                {
                    foreach (Point3d pt in points)
                    {
                        if (pt.X <= max && pt.X >= min)
                        {
                            double yOffset = _yOffset - pt.Y;
                            double xPointsOffset = xOffset + pt.X;
                            AddNewlyCreatedDBObject(entity.Clone() as Entity, xPointsOffset, yOffset);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Scatter symbols follow the template scale and the strip scale on both axes.
        /// </summary>
        private Entity GetScatterSymbol(TemplateGraphScatterItem graphTemplateItem)
        {
            var templateScale = GetScale(graphTemplateItem.Scale);
            templateScale = GetAdjustedScale(templateScale, true, true);
            return SymbolCache.GetSymbol(graphTemplateItem.PointVectorValue, templateScale, _graphic);
        }

        /// <summary>
        /// Legend symbols use the template scale only, so they keep their size whatever the strip
        /// scale.
        /// </summary>
        private Entity GetSymbolForLegend(FixedLegendSymbol legendSymbol)
        {
            var templateScale = GetScale(legendSymbol.Scale);
            return SymbolCache.GetSymbol(legendSymbol.PointVectorValue, templateScale, _graphic);
        }

        /// <summary>
        /// Looks up names only for point vector ids not yet in the cache and adds them id to name.
        /// It reads the backing field, so the cache must already exist.
        /// </summary>
        private void GetPicklistSymbolNames()
        {
            var unknownKeys =
                _template.DataReader.PointVectorReader.PointVectorIds.Except(_symbolCache.IdToName.Keys);

            if (unknownKeys.Count() > 0)
            {
                foreach (var symbol in ServiceLocator.CPM.VectorSymbols.GetSymbols(unknownKeys))
                {
                    _symbolCache.IdToName.Add(symbol.Id, symbol.Name);
                }
            }
        }

        /// <summary>
        /// Fetches the symbols whose keys are not yet mapped and records each under its name.
        /// </summary>
        private void GetSymbolNames()
        {
            IEnumerable<string> unknownKeys =
                _template.DataReader.PointVectorReader.PointVectorKeys.Except(_symbolCache.SymbolMap.Keys);

            if (unknownKeys.Count() > 0)
            {
                foreach (var symbol in ServiceLocator.CPM.VectorSymbols.GetSymbols(unknownKeys))
                {
                    _symbolCache.SymbolMap.Add(symbol.Name, symbol.Name);
                }
            }
        }

        /// <summary>
        /// Combines the name map and the id map, with ids as strings, into a new dictionary keyed
        /// by legend value. An id string equal to an existing name key would make Add throw.
        /// </summary>
        private Dictionary<string, string> GetSymbolMap()
        {
            GetPicklistSymbolNames();
            GetSymbolNames();

            var totalSymbolMap = new Dictionary<string, string>(_symbolCache.SymbolMap);
            foreach (var pair in _symbolCache.IdToName)
            {
                totalSymbolMap.Add(pair.Key.ToString(), pair.Value);
            }

            return totalSymbolMap;
        }

        /// <summary>
        /// Spreads installations evenly across the column and draws two passes of symbols per
        /// installation. First, connector symbols are stretched from the strip top down to each
        /// item's depth. Second, a point symbol goes at each item's top. The point symbol is chosen
        /// from the point, top, then base symbol. The default monitoring symbol is used when none
        /// matches and no connector was drawn.
        /// </summary>
        private void DrawInstallations(SingleTypeData sortedData, double width, double xOffset)
        {
            GetPicklistSymbolNames();
            int itemsCount = sortedData.DepthRelatedData.Count;
            // For example, width 30 with 2 installations gives a gap of 10, placing them at 10 and
            // 20.
            double gap = width / (itemsCount + 1);
            double xSymbolOffset = 0;

            for (int sortedDataCounter = 0; sortedDataCounter < sortedData.DepthRelatedData.Count; sortedDataCounter++)
            {
                if (sortedData.InnerSingleTypeData != null)
                {
                    // The position advances only for installations that carry inner data.
                    xSymbolOffset += gap;
                    if (sortedData.InnerSingleTypeData.ContainsKey(sortedData.DepthRelatedData[sortedDataCounter]))
                    {
                        var progressiveStrataLegends = new List<string>();
                        // Only point-symbol series inside the installation are used, and the same
                        // query serves both passes.
                        var pointSymbolColumns = sortedData.InnerSingleTypeData[sortedData.DepthRelatedData[sortedDataCounter]].Where(x => x.PresentationType == PresentationType.PointSymbol);
                        foreach (var innerSortedData in pointSymbolColumns)
                        {
                            foreach (var innerdepthitem in innerSortedData.DepthRelatedData)
                            {
                                if (innerdepthitem.Legend != null)
                                {
                                    // Connector symbols are looked up by picklist value and must
                                    // parse as a GUID to be drawn.
                                    string pointSymbol = innerSortedData.TemplateItem.DataReader.PointVectorReader.GetSymbolAssociatedWithPicklist(innerdepthitem.Legend, SymbolType.Connector);

                                    Guid pointSymbolId;
                                    if (!string.IsNullOrEmpty(pointSymbol) && Guid.TryParse(pointSymbol, out pointSymbolId))
                                    {
                                        Scale3d scale = new Scale3d(1, 1, 1);
                                        scale = GetAdjustedScale(scale, true, true);
                                        Entity symbolEntity = SymbolCache.GetSymbol(pointSymbolId,
                                            scale, _graphic);

                                        double ys = 1;
                                        // Items at depth 0 draw no connector and are not recorded,
                                        // so they do not suppress the default point symbol.
                                        if (innerdepthitem.TopDepth != 0)
                                        {
                                            progressiveStrataLegends.Add(innerdepthitem.Legend);
                                            // Removes the strip scale already applied to the
                                            // block, giving its base height. For example, a height
                                            // of 2 at 50% gives 4.
                                            var originalHeight = Math.Abs(symbolEntity.Bounds.Value.MaxPoint.Y - symbolEntity.Bounds.Value.MinPoint.Y) / _stripScaleOverride;
                                            // The target length, top depth × exaggeration. For
                                            // example, 3 at 10 gives 30, so Y is scaled by 7.5.
                                            var correctHeight = innerdepthitem.TopDepth * _verticalExaggeration;
                                            if (correctHeight != 0)
                                            {
                                                ys *= correctHeight / originalHeight;
                                                scale = new Scale3d(scale.X, ys, scale.Z);
                                                ((symbolEntity as BlockReference)).ScaleFactors = scale;
                                            }
                                            // The stretched block is lowered by half its height,
                                            // which sets its Y offset from the strip top.
                                            var yOffsetBasedOnHeight = Math.Abs(symbolEntity.Bounds.Value.MaxPoint.Y - symbolEntity.Bounds.Value.MinPoint.Y) / 2;
                                            var yOffset = _yOffset - yOffsetBasedOnHeight;
                                            double xInnerDepthItemOffset = xOffset + xSymbolOffset;
                                            AddNewlyCreatedDBObject((symbolEntity.Clone() as Entity), xInnerDepthItemOffset, yOffset);
                                        }
                                    }
                                }
                            }
                        }

                        foreach (var innerSortedData in pointSymbolColumns)
                        {
                            foreach (var innerdepthitem in innerSortedData.DepthRelatedData)
                            {
                                string pointSymbol = null;
                                VerticalContentAlignment verticalAlignment = VerticalContentAlignment.Centre;
                                if (innerdepthitem.Legend != null)
                                {
                                    // Prefers a point symbol centred on the depth, then a top
                                    // symbol placed above it, then a base symbol placed below it.
                                    pointSymbol = innerSortedData.TemplateItem.DataReader.PointVectorReader.GetSymbolAssociatedWithPicklist(innerdepthitem.Legend, SymbolType.Point);

                                    if (string.IsNullOrWhiteSpace(pointSymbol))
                                    {
                                        verticalAlignment = VerticalContentAlignment.Top;
                                        pointSymbol = innerSortedData.TemplateItem.DataReader.PointVectorReader.GetSymbolAssociatedWithPicklist(innerdepthitem.Legend, SymbolType.Top);
                                        if (string.IsNullOrWhiteSpace(pointSymbol))
                                        {
                                            verticalAlignment = VerticalContentAlignment.Bottom;
                                            pointSymbol = innerSortedData.TemplateItem.DataReader.PointVectorReader.GetSymbolAssociatedWithPicklist(innerdepthitem.Legend, SymbolType.Base);
                                        }
                                    }
                                }

                                Autodesk.AutoCAD.DatabaseServices.BlockReference symbolEntity = null;
                                Guid pointSymbolId;
                                if (!string.IsNullOrEmpty(pointSymbol) && Guid.TryParse(pointSymbol, out pointSymbolId))
                                {
                                    Scale3d scale = new Scale3d(1, 1, 1);
                                    scale = GetAdjustedScale(scale, true, true);
                                    symbolEntity = SymbolCache.GetSymbol(pointSymbolId,
                                        scale, _graphic);
                                }

                                // The named default symbol is used only when no symbol was found
                                // and this installation drew no connectors.
                                if (string.IsNullOrEmpty(pointSymbol) && progressiveStrataLegends.Count == 0)
                                {
                                    verticalAlignment = VerticalContentAlignment.Centre;
                                    pointSymbol = "Other_Monitoring_Point";
                                    Scale3d scale = new Scale3d(1, 1, 1);
                                    scale = GetAdjustedScale(scale, true, true);
                                    symbolEntity = SymbolCache.GetSymbol(pointSymbol,
                                        scale, _graphic);
                                }

                                if (symbolEntity != null)
                                {
                                    var yOffsetBasedOnVerticalAlignment =
                                        GetYOffsetBasedOnVerticalContentAlignment(verticalAlignment, Math.Abs(symbolEntity.Bounds.Value.MaxPoint.Y - symbolEntity.Bounds.Value.MinPoint.Y));

                                    // Anchored at the item's top depth, shifted by the alignment
                                    // chosen above.
                                    var yOffset = _yOffset - (innerdepthitem.TopDepth * _verticalExaggeration) + yOffsetBasedOnVerticalAlignment;
                                    double xInnerDepthItemOffset = xOffset + xSymbolOffset;
                                    AddNewlyCreatedDBObject((symbolEntity.Clone() as Entity), xInnerDepthItemOffset, yOffset);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Dispatches on the exact template item type, so subclasses of either type draw nothing.
        /// </summary>
        private void DrawPointSymbols(SingleTypeData sortedData, double width, double xOffset)
        {
            if (sortedData.DepthRelatedData.Count > 0)
            {
                if (sortedData.TemplateItem.GetType() == typeof(TemplatePointSymbolItem))
                {
                    var templateListItem = sortedData.TemplateItem as TemplatePointSymbolItem;

                    DrawPointSymbols(templateListItem, sortedData, width, xOffset);
                }
                else if (sortedData.TemplateItem.GetType() == typeof(TemplateLinearPointSymbolItem))
                {
                    DrawLinearSymbols(sortedData.TemplateItem as TemplateLinearPointSymbolItem, sortedData, width, xOffset);
                }
            }
        }

        /// <summary>
        /// Draws each item whose legend maps to a known symbol at its top depth. The symbol is
        /// shifted horizontally by the style alignment within the column and vertically by half its
        /// height according to the style.
        /// </summary>
        private void DrawPointSymbols(TemplatePointSymbolItem templateListItem, SingleTypeData sortedData,
            double width, double xOffset)
        {
            if (templateListItem != null)
            {
                var xOffsetBasedOnHorizontalAlignment = GetXOffsetBasedOnHorizontalContentAlignment(templateListItem.Style.HorizontalAlignment, width);
                // Rebuilt per call, so newly referenced symbols are fetched before drawing.
                Dictionary<string, string> totalSymbolMap = GetSymbolMap();

                for (int sortedDataCounter = 0; sortedDataCounter < sortedData.DepthRelatedData.Count; sortedDataCounter++)
                {
                    if (sortedData.DepthRelatedData[sortedDataCounter].Legend != null && totalSymbolMap.ContainsKey(sortedData.DepthRelatedData[sortedDataCounter].Legend))
                    {
                        Point3d point = new Point3d(0, sortedData.DepthRelatedData[sortedDataCounter].TopDepth * _verticalExaggeration, 0);
                        Scale3d scale = GetScale(templateListItem.Style.Scale);
                        scale = GetAdjustedScale(scale, true, true);
                        Entity symbolEntity = SymbolCache.GetSymbol(totalSymbolMap[sortedData.DepthRelatedData[sortedDataCounter].Legend],
                            scale, _graphic);

                        // Bounds are read here, before the null check below, so a symbol without
                        // bounds fails at this step.
                        var yOffsetBasedOnVAlignment = GetYOffsetBasedOnVerticalContentAlignment(templateListItem.Style.VerticalAlignment, Math.Abs(symbolEntity.Bounds.Value.MaxPoint.Y - symbolEntity.Bounds.Value.MinPoint.Y));
                        if (symbolEntity != null)
                        {
                            var yOffset = _yOffset - point.Y + yOffsetBasedOnVAlignment;
                            double xPointsOffset = xOffset + point.X + xOffsetBasedOnHorizontalAlignment;
                            AddNewlyCreatedDBObject(symbolEntity, xPointsOffset, yOffset);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws a symbol for each range item whose legend is mapped. Stretch mode scales the
        /// symbol to fill the range. Other modes place it at the range's centre, adjusted by the
        /// style's vertical alignment.
        /// </summary>
        private void DrawLinearSymbols(TemplateLinearPointSymbolItem linearItem, SingleTypeData sortedData,
            double width, double xOffset)
        {
            if (linearItem != null)
            {
                var xOffsetBasedOnHorizontalAlignment = GetXOffsetBasedOnHorizontalContentAlignment(linearItem.Style.HorizontalAlignment, width);
                Dictionary<string, string> totalSymbolMap = GetSymbolMap();

                for (int sortedDataCounter = 0; sortedDataCounter < sortedData.DepthRelatedData.Count; sortedDataCounter++)
                {
                    if (sortedData.DepthRelatedData[sortedDataCounter] is RangeDataItem && sortedData.DepthRelatedData[sortedDataCounter].Legend != null && totalSymbolMap.ContainsKey(sortedData.DepthRelatedData[sortedDataCounter].Legend))
                    {
                        Point3d point = new Point3d(0, sortedData.DepthRelatedData[sortedDataCounter].TopDepth * _verticalExaggeration, 0);
                        Scale3d scale = GetScale(linearItem.Style.Scale);
                        scale = GetAdjustedScale(scale, true, true);
                        Entity symbolEntity = SymbolCache.GetSymbol(totalSymbolMap[sortedData.DepthRelatedData[sortedDataCounter].Legend],
                            scale, _graphic);

                        if (symbolEntity != null)
                        {
                            bool writeEntityToColumn = false;
                            var yOffsetBasedOnVSymbolAlignment = 0d;
                            // Stretch mode draws nothing for ranges of zero or negative depth.
                            switch (linearItem.Mode)
                            {
                                case SymbolMode.Stretch:
                                    double ys = 1;
                                    var depth = ((sortedData.DepthRelatedData[sortedDataCounter] as RangeDataItem).BaseDepth - sortedData.DepthRelatedData[sortedDataCounter].TopDepth);
                                    if (depth > 0)
                                    {
                                        // The strip scale is divided out to recover the block's
                                        // unscaled height, as in the installation connectors.
                                        var originalHeight = Math.Abs(symbolEntity.Bounds.Value.MaxPoint.Y - symbolEntity.Bounds.Value.MinPoint.Y) / _stripScaleOverride;
                                        var correctHeight = depth * _verticalExaggeration;
                                        if (correctHeight != 0)
                                        {
                                            ys *= correctHeight / originalHeight;
                                            scale = new Scale3d(scale.X, ys, scale.Z);
                                            ((symbolEntity as BlockReference)).ScaleFactors = scale;
                                        }
                                        // After stretching, it is lowered by half its new height
                                        // from the top depth.
                                        yOffsetBasedOnVSymbolAlignment = Math.Abs(symbolEntity.Bounds.Value.MaxPoint.Y - symbolEntity.Bounds.Value.MinPoint.Y) / 2;
                                        writeEntityToColumn = true;
                                    }

                                    break;
                                default:
                                    // Half the range in drawing units. For example, top 2 and base
                                    // 6 at exaggeration 5 give 10, so a centred symbol lands at
                                    // _yOffset - 20, the range midpoint.
                                    yOffsetBasedOnVSymbolAlignment = (((sortedData.DepthRelatedData[sortedDataCounter] as RangeDataItem).BaseDepth - sortedData.DepthRelatedData[sortedDataCounter].TopDepth) / 2 * _verticalExaggeration);
                                    // Subtracted here because the offset is taken away from Y
                                    // below, so top alignment raises the symbol.
                                    yOffsetBasedOnVSymbolAlignment -= GetYOffsetBasedOnVerticalContentAlignment(linearItem.Style.VerticalAlignment, Math.Abs(symbolEntity.Bounds.Value.MaxPoint.Y - symbolEntity.Bounds.Value.MinPoint.Y));
                                    writeEntityToColumn = true;
                                    break;
                            }

                            if (writeEntityToColumn)
                            {
                                var yOffset = _yOffset - point.Y - yOffsetBasedOnVSymbolAlignment;
                                double xPointsOffset = xOffset + point.X + xOffsetBasedOnHorizontalAlignment;
                                AddNewlyCreatedDBObject(symbolEntity, xPointsOffset, yOffset);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Divides the width by the scale span. For example, -20 to 20 across 40 gives 1, as does 0
        /// to 40, because Math.Sign(0) differs from the sign of 40 and the absolute values add to
        /// the same span.
        /// </summary>
        private double GetXRatioForMinMaxGrid(double width, double min, double max)
        {
            double diff = Math.Sign(max) == Math.Sign(min) ? Math.Abs(max - min) : Math.Abs(max) + Math.Abs(min);
            return width/diff;
        }

        /// <summary>
        /// Draws a line graph. Points come from a linear or logarithmic mapping, optionally split
        /// into runs at vertical gaps larger than the break. Each run is clipped to the scale
        /// extents, inserting boundary points where the line crosses them, and every resulting
        /// piece of two or more points becomes its own polyline.
        /// </summary>
        private void DrawGraph(SingleTypeData sortedData, double width, double xOffset)
        {
            if (sortedData.DepthRelatedData.Count > 0)
            {
                TemplateGraphLinearItem graphNumberItem = sortedData.TemplateItem as TemplateGraphLinearItem;

                if (graphNumberItem != null)
                {
                    List<Point3dCollection> points = new List<Point3dCollection>();
                    IFixedScale fixedScale = graphNumberItem.FixedScale.GetScale();
                    // Zero means one continuous run. Any other value splits the series wherever
                    // consecutive values are further apart.
                    decimal verticalBreak = graphNumberItem.VerticalBreak;
                    double minExtent = double.MinValue;
                    double maxExtent = double.MaxValue;
                    if (fixedScale is LogarithmicFixedScale)
                    {
                        if (verticalBreak == 0)
                        {
                            points.Add(GetLogarithmicPoints(sortedData, -_verticalExaggeration, width,
                                fixedScale.Metadata,
                                out minExtent, out maxExtent));
                        }
                        else
                        {
                            points = GetLogarithmicPointsWithGaps(sortedData, -_verticalExaggeration, width,
                                fixedScale.Metadata, verticalBreak,
                                out minExtent, out maxExtent);
                        }
                    }
                    else
                    {
                        double minScale = fixedScale.Values[0];
                        double maxScale = fixedScale.Values.Last();
                        double xRatio = GetXRatioForMinMaxGrid(width, minScale, maxScale);
                        if (graphNumberItem.FixedScale.Metadata.Increment < 0)
                        {
                            xRatio = xRatio * -1;
                            xOffset += width;
                        }

                            // Shifts the origin so the scale's lower end sits on the column's left
                            // edge, as in the other graphs.
                            double negativeMinScale = Math.Min(minScale, maxScale);
                            if (negativeMinScale != 0)
                            {
                                xOffset += negativeMinScale*-xRatio;
                            }
                        if (verticalBreak == 0)
                        {
                            points.Add(GetPoints(sortedData, xRatio, -_verticalExaggeration));
                        }
                        else
                        {
                            points = GetPointsWithGaps(sortedData, xRatio, -_verticalExaggeration, verticalBreak);
                        }

                        minExtent = Math.Min(minScale*xRatio, maxScale*xRatio);
                        maxExtent = Math.Max(minScale*xRatio, maxScale*xRatio);
                    }

                    if (points.Count > 0)
                    {
                        double yOffset = _yOffset;
                        var templateColour = (graphNumberItem.Legend as FixedLegendLine).Line.ColourString;
                        Autodesk.AutoCAD.Colors.Color lineColor = _graphic.GetACADColourFromHexStringOrDefault(templateColour);
                        foreach (var pointsCollection in points)
                        {
                            var pointsCollections = new List<Point3dCollection>();
                            var currentPointCollection = new Point3dCollection();
                            // A run's first point is kept only if it lies inside the extents.
                            if (pointsCollection.Count > 0 && pointsCollection[0].X <= maxExtent)
                            {
                                if (pointsCollection[0].X >= minExtent)
                                {
                                    currentPointCollection.Add(pointsCollection[0]);
                                }
                            }

                            // Each step compares a point with its predecessor, so transitions in
                            // and out of range can be detected.
                            for (int pointCounter = 1; pointCounter < pointsCollection.Count; pointCounter++)
                            {
                                Point3d pointToTest = pointsCollection[pointCounter];
                                if (pointToTest.X <= maxExtent && pointToTest.X >= minExtent)
                                {
                                    // Re-entering from outside closes any open piece and starts a
                                    // new one at the crossing point. For example, with extents 0
                                    // to 40, (50,-15) to (30,-25) starts at (40,-20).
                                    if (pointsCollection[pointCounter - 1].X > maxExtent ||
                                        pointsCollection[pointCounter - 1].X < minExtent)
                                    {
                                        if (currentPointCollection.Count > 1)
                                        {
                                            pointsCollections.Add(currentPointCollection);
                                            currentPointCollection = new Point3dCollection();
                                        }

                                        // The crossing point lies on the edge between the two
                                        // points, at the extent that was crossed.
                                        currentPointCollection.Add(GetMaxScalePoint(pointsCollection[pointCounter - 1], pointToTest, minExtent,
                                            maxExtent));
                                    }

                                    currentPointCollection.Add(pointToTest);
                                }
                                else
                                {
                                    // Leaving from inside adds the exit crossing. For example,
                                    // (10,-5) to (50,-15) adds (40,-12.5) and the piece ends
                                    // there.
                                    if (pointsCollection[pointCounter - 1].X < maxExtent && pointsCollection[pointCounter - 1].X > minExtent)
                                    {
                                        currentPointCollection.Add(GetMaxScalePoint(pointsCollection[pointCounter - 1], pointToTest,
                                            minExtent, maxExtent));
                                    }
                                    else if (pointsCollection[pointCounter - 1].X < minExtent &&
                                             pointToTest.X > maxExtent)
                                    {
                                        // Jumping across the whole range from below to above adds
                                        // both crossings as a separate two-point piece.
                                        if (currentPointCollection.Count > 1)
                                        {
                                            pointsCollections.Add(currentPointCollection);
                                            currentPointCollection = new Point3dCollection();
                                        }

                                        currentPointCollection.Add(GetMaxScalePoint(pointsCollection[pointCounter - 1], pointToTest,
                                            minExtent, maxExtent));
                                        currentPointCollection.Add(GetMaxScalePoint(currentPointCollection[0], pointToTest, minExtent, maxExtent));
                                    }
                                    else if (pointsCollection[pointCounter - 1].X > maxExtent &&
                                             pointToTest.X < minExtent)
                                    {
                                        // Same as above for a jump from above the range to below
                                        // it.
                                        if (currentPointCollection.Count > 1)
                                        {
                                            pointsCollections.Add(currentPointCollection);
                                            currentPointCollection = new Point3dCollection();
                                        }

                                        currentPointCollection.Add(GetMaxScalePoint(pointsCollection[pointCounter - 1], pointToTest,
                                            minExtent, maxExtent));
                                        currentPointCollection.Add(GetMaxScalePoint(pointsCollection[pointCounter - 1],
                                            currentPointCollection[0], minExtent, maxExtent));
                                    }
                                }
                            }

                            // A trailing piece is kept only when it can form a line.
                            if (currentPointCollection.Count > 1)
                            {
                                pointsCollections.Add(currentPointCollection);
                            }

                            // Each clipped piece becomes its own polyline, so gaps and
                            // out-of-range stretches leave breaks in the graph.
                            foreach (var newPointsCollection in pointsCollections)
                            {
                                if (newPointsCollection.Count > 1)
                                {
                                    var polyline =
                                        new Polyline3d(Poly3dType.SimplePoly, newPointsCollection, false);

                                    if (lineColor != null)
                                    {
                                        polyline.Color = lineColor;
                                    }

                                    AddNewlyCreatedDBObject(polyline, xOffset, yOffset);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Midpoint of the two points on all three axes.
        /// </summary>
        private Point3d GetAveragePoint(Point3d firstPoint, Point3d secondPoint)
        {
            double xResult = (firstPoint.X + secondPoint.X)/2;
            double yResult = (firstPoint.Y + secondPoint.Y)/2;
            double zResult = (firstPoint.Z + secondPoint.Z)/2;
            return new Point3d(xResult, yResult, zResult);
        }
        /// <summary>
        /// Returns the point where the segment crosses the max extent, when both ends are at or
        /// above min, or otherwise the min extent. It assumes the first point is the shallower one
        /// (higher Y), as in depth-ordered series. A vertical segment gives an X difference of 0,
        /// and the angle then comes from dividing by zero.
        /// </summary>
        private Point3d GetMaxScalePoint(Point3d firstPoint, Point3d secondPoint, double minExtents, double maxExtents)
        {
            double yResult = 0;
            double xResult = 0;
            double xDiff = Math.Abs(firstPoint.X - secondPoint.X);
            // The angle's tangent is the segment's Y change over its X change.
            double angle = Math.Atan(Math.Abs(firstPoint.Y - secondPoint.Y)/xDiff);
            double newXDiff = 0;
            if (firstPoint.X >= minExtents && secondPoint.X >= minExtents)
            {
                //Extent is Max Extent
                if (firstPoint.X < maxExtents)
                {
                    newXDiff = maxExtents - firstPoint.X;
                }
                else
                {
                    newXDiff = maxExtents - secondPoint.X;
                }

                // For example, (10,-5) to (50,-15) with max 40 gives X difference 30 and tangent
                // 0.25. That makes a Y change of 7.5, so the result is (40,-12.5).
                double yDiff = newXDiff*Math.Tan(angle);
                if (firstPoint.X < secondPoint.X)
                {
                    yResult = firstPoint.Y - yDiff;
                }
                else
                {
                    yResult = secondPoint.Y + yDiff;
                }

                xResult = maxExtents;
            }
            else
            {
                //Extent is Min Extent
                if (firstPoint.X > minExtents)
                {
                    // Measures from whichever end lies inside the range to the min extent.
                    newXDiff = firstPoint.X - minExtents;
                }
                else
                {
                    newXDiff = secondPoint.X - minExtents;
                }

                var yDiff = newXDiff*Math.Tan(angle);
                if (firstPoint.X > secondPoint.X)
                {
                    yResult = firstPoint.Y - yDiff;
                }
                else
                {
                    yResult = secondPoint.Y + yDiff;
                }

                xResult = minExtents;
            }

            return new Point3d(xResult, yResult, 0);
        }

        /// <summary>
        /// Splits points into runs whenever the next item's original Y is more than the gap past
        /// the previous one. For example, a gap of 2 with positions 1, 2, 5 and 6 gives [1,2] and
        /// [5,6]. Items that are not graph data are skipped and do not break a run.
        /// </summary>
        private List<Point3dCollection> GetPointsWithGaps(SingleTypeData sortedData, double xRatio, double verticalExaggeration, decimal gap)
        {
            var totalPoints = new List<Point3dCollection>();

            var thisPoints = new Point3dCollection();
            GraphDataItem previousItem = null;
            for (int depthRelatedDataItr = 0; depthRelatedDataItr < sortedData.DepthRelatedData.Count; depthRelatedDataItr++)
            {
                GraphDataItem item = sortedData.DepthRelatedData[depthRelatedDataItr] as GraphDataItem;
                if (item != null)
                {
                    if (previousItem != null && item.OriginalYPos - previousItem.OriginalYPos <= gap)
                    {
                        thisPoints.Add(new Point3d(item.XPos * xRatio, item.TopDepth * verticalExaggeration, 0));
                    }
                    else
                    {
                        if (thisPoints.Count > 0)
                        {
                            totalPoints.Add(thisPoints);
                            thisPoints = new Point3dCollection();
                        }

                        thisPoints.Add(new Point3d(item.XPos * xRatio, item.TopDepth * verticalExaggeration, 0));
                    }

                    previousItem = item;
                }
            }

            if (thisPoints.Count > 0)
            {
                totalPoints.Add(thisPoints);
            }

            return totalPoints;
        }

        /// <summary>
        /// Maps every graph data item to (value × ratio, depth × exaggeration) in input order.
        /// Other item types are skipped.
        /// </summary>
        private Point3dCollection GetPoints(SingleTypeData sortedData, double xRatio, double verticalExaggeration)
        {
            var points = new Point3dCollection();
            for (int depthRelatedDataItr = 0; depthRelatedDataItr < sortedData.DepthRelatedData.Count; depthRelatedDataItr++)
            {
                GraphDataItem item = sortedData.DepthRelatedData[depthRelatedDataItr] as GraphDataItem;
                if (item != null)
                {
                    points.Add(new Point3d(item.XPos*xRatio, item.TopDepth*verticalExaggeration, 0));
                }
            }

            return points;
        }

        /// <summary>
        /// One two-point collection per connector item, for its X1 and X2 at its top depth.
        /// </summary>
        private List<Point3dCollection> GetPointsDoubleX(SingleTypeData sortedData, double xRatio, double verticalExaggeration)
        {
            var points = new List<Point3dCollection>();
            for (int depthRelatedDataItr = 0; depthRelatedDataItr < sortedData.DepthRelatedData.Count; depthRelatedDataItr++)
            {
                GraphConnectorDataItem item = sortedData.DepthRelatedData[depthRelatedDataItr] as GraphConnectorDataItem;
                if (item != null)
                {
                    var pointsCollection = new Point3dCollection();
                    pointsCollection.Add(new Point3d(item.X1Position.XPos * xRatio, item.TopDepth * verticalExaggeration, 0));
                    pointsCollection.Add(new Point3d(item.X2Position.XPos * xRatio, item.TopDepth * verticalExaggeration,
                        0));
                    points.Add(pointsCollection);
                }
            }

            return points;
        }

        /// <summary>
        /// Maps values logarithmically from StartAt up to StartAt × Increment^Count across the
        /// width. It also returns extents as those bounds times the ratio. Values that give NaN or
        /// an infinite position, such as zero or negative values, are dropped.
        /// </summary>
        private Point3dCollection GetLogarithmicPoints(SingleTypeData sortedData, double verticalExaggeration,
            double width, FixedScaleMetadata fixedScale, out double minExtent, out double maxExtent)
        {
            // For example, StartAt 1, Increment 10 and Count 3 give 1000.
            double maxScale = Math.Abs(Convert.ToDouble(fixedScale.StartAt)*Math.Pow((double) fixedScale.Increment, fixedScale.Count));
            double minScale = Math.Abs(Convert.ToDouble(fixedScale.StartAt));
            // With that example and width 30, the ratio is 30 / log10(1000) = 10.
            var xRatio = width/Math.Log10(maxScale/minScale);
            // A negative increment reverses the direction of the axis.
            if (fixedScale.Increment < 0)
            {
                xRatio *= -1;
            }

            minExtent = Math.Min(minScale*xRatio, maxScale*xRatio);
            maxExtent = Math.Max(minScale*xRatio, maxScale*xRatio);
            var totalPoints = new Point3dCollection();
            for (int depthRelatedDataItr = 0; depthRelatedDataItr < sortedData.DepthRelatedData.Count; depthRelatedDataItr++)
            {
                GraphDataItem item = sortedData.DepthRelatedData[depthRelatedDataItr] as GraphDataItem;
                if (item != null)
                {
                    // For example, a value of 100 maps to 10 × log10(100) = 20.
                    double xPos = xRatio*Math.Log10(item.XPos/minScale);
                    if (!double.IsNaN(xPos) && !double.IsInfinity(xPos))
                    {
                        totalPoints.Add(new Point3d(xPos, item.TopDepth*verticalExaggeration, 0));
                    }
                }
            }

            return totalPoints;
        }

        /// <summary>
        /// The connector version of the logarithmic mapping. Both ends must map to finite positions
        /// or the whole pair is dropped.
        /// </summary>
        private List<Point3dCollection> GetLogarithmicPointsDoubleX(SingleTypeData sortedData, double verticalExaggeration, double width, FixedScaleMetadata fixedScale
            , out double minExtent, out double maxExtent)
        {
            double maxScale = Math.Abs(Convert.ToDouble(fixedScale.StartAt) * Math.Pow((double)fixedScale.Increment, fixedScale.Count));
            double minScale = Math.Abs(Convert.ToDouble(fixedScale.StartAt));
            var xRatio = width / Math.Log10(maxScale / minScale);
            if (fixedScale.Increment < 0)
            {
                xRatio *= -1;
            }

            minExtent = Math.Min(minScale * xRatio, maxScale * xRatio);
            maxExtent = Math.Max(minScale * xRatio, maxScale * xRatio);
            var totalPoints = new List<Point3dCollection>();
            for (int depthRelatedDataItr = 0; depthRelatedDataItr < sortedData.DepthRelatedData.Count; depthRelatedDataItr++)
            {
                GraphConnectorDataItem item = sortedData.DepthRelatedData[depthRelatedDataItr] as GraphConnectorDataItem;
                if (item != null)
                {
                    double xPos1 = xRatio * Math.Log10(item.X1Position.XPos / minScale);
                    double xPos2 = xRatio * Math.Log10(item.X2Position.XPos / minScale);
                    if (!double.IsNaN(xPos1) && !double.IsInfinity(xPos1)
                        &&
                     !double.IsNaN(xPos2) && !double.IsInfinity(xPos2))
                    {
                        var pointsCollection = new Point3dCollection();
                        pointsCollection.Add(new Point3d(xPos1, item.TopDepth * verticalExaggeration, 0));
                        pointsCollection.Add(new Point3d(xPos2, item.TopDepth * verticalExaggeration, 0));
                        totalPoints.Add(pointsCollection);
                    }
                }
            }

            return totalPoints;
        }

        /// <summary>
        /// Combines the logarithmic mapping with the gap splitting. Only values that map to finite
        /// positions take part in the gap test.
        /// </summary>
        private List<Point3dCollection> GetLogarithmicPointsWithGaps(SingleTypeData sortedData,
            double verticalExaggeration, double width, FixedScaleMetadata fixedScale, decimal gap, out double minExtent,
            out double maxExtent)
        {
            double maxScale = Math.Abs(Convert.ToDouble(fixedScale.StartAt) * Math.Pow((double)fixedScale.Increment, fixedScale.Count));
            double minScale = Math.Abs(Convert.ToDouble(fixedScale.StartAt));
            var xRatio = width / Math.Log10(maxScale / minScale);
            if (fixedScale.Increment < 0)
            {
                xRatio *= -1;
            }

            minExtent = Math.Min(minScale * xRatio, maxScale * xRatio);
            maxExtent = Math.Max(minScale * xRatio, maxScale * xRatio);

            var totalPoints = new List<Point3dCollection>();

            var thisPoints = new Point3dCollection();
            GraphDataItem previousItem = null;
            for (int depthRelatedDataItr = 0; depthRelatedDataItr < sortedData.DepthRelatedData.Count; depthRelatedDataItr++)
            {
                GraphDataItem item = sortedData.DepthRelatedData[depthRelatedDataItr] as GraphDataItem;
                if (item != null)
                {
                    double xPos = xRatio * Math.Log10(item.XPos / minScale);
                    if (!double.IsNaN(xPos) && !double.IsInfinity(xPos))
                    {
                        // The first kept value always starts a run. Later ones join it while their
                        // original positions stay within the gap.
                        if (previousItem != null &&
                            item.OriginalYPos - previousItem.OriginalYPos <= gap)
                        {
                            thisPoints.Add(new Point3d(xPos, item.TopDepth * verticalExaggeration, 0));
                        }
                        else
                        {
                            if (thisPoints.Count > 0)
                            {
                                totalPoints.Add(thisPoints);
                                thisPoints = new Point3dCollection();
                            }

                            thisPoints.Add(new Point3d(xPos, item.TopDepth * verticalExaggeration,
                                0));
                        }

                        // Updated only for kept values, so a skipped non-positive value does not
                        // break the run.
                        previousItem = item;
                    }
                }
            }

            if (thisPoints.Count > 0)
            {
                totalPoints.Add(thisPoints);
            }

            return totalPoints;
        }

        /// <summary>
        /// Builds the line and appends it at the column X, with y added as the absolute vertical
        /// offset.
        /// </summary>
        private void DrawLine(Point3d point1, Point3d point2, double xOffset, double y, Autodesk.AutoCAD.Colors.Color colour)
        {
            var polyLine = GetLine(point1, point2, colour);

            AddNewlyCreatedDBObject(polyLine, xOffset, y);
        }

        /// <summary>
        /// Returns an unappended two-vertex 3D polyline. The colour is set only when provided,
        /// otherwise the entity keeps its default.
        /// </summary>
        private Polyline3d GetLine(Point3d point1, Point3d point2, Autodesk.AutoCAD.Colors.Color colour)
        {
            point1.TransformBy(Matrix3d.Displacement(Vector3d.YAxis));
            var collPoints = new Point3dCollection(new[] {point1, point2});
            var polyline = new Polyline3d(Poly3dType.SimplePoly, collPoints, false);

            if (colour != null)
            {
                polyline.Color = colour;
            }
            return polyline;
        } 

        /// <summary>
        /// Line columns draw in the pen colour of their item: slanted lines for a line-by-angle
        /// item, horizontal lines otherwise.
        /// </summary>
        private void DrawLineColumn(SingleTypeData sortedData, double width, double xOffset)
        {
            if (sortedData.TemplateItem is TemplateLineByAngleItem angleItem)
            {
                DrawLinesBasedOnAngle(sortedData, width, xOffset, _graphic.GetACADColourFromHexStringOrDefault(angleItem.Pen?.ColourString));
            }
            else
            {
                // A template item that is not a horizontal line item gives a null colour string,
                // which is passed on to the colour lookup.
                DrawHorizontalLines(sortedData, width, xOffset, _graphic.GetACADColourFromHexStringOrDefault((sortedData.TemplateItem as TemplateHorizontalLineItem)?.Pen?.ColourString));
            }
        }

        /// <summary>
        /// Draws a full-width line at each item's top depth, between the series' NextToBeUsed and
        /// Max, not over the whole list.
        /// </summary>
        private void DrawHorizontalLines(SingleTypeData sortedData, double width, double xOffset, Autodesk.AutoCAD.Colors.Color colour)
        {
            double y;
            double yOffset = _yOffset;

            for (var i = sortedData.NextToBeUsed; i < sortedData.Max; i++)
            {
                // Negative so lines go down from the strip top, which is supplied as yOffset.
                y = sortedData.DepthRelatedData[i].TopDepth * -_verticalExaggeration;
                DrawLine(new Point3d(0, y, 0), new Point3d(width, y, 0), xOffset, yOffset, colour);
            }
        }

        /// <summary>
        /// Reads each item's legend as an angle in degrees. Values outside 0 to 180, or text that
        /// is not a number, are logged and skipped. 0 and 180 give a horizontal line at the top. 90
        /// gives a vertical line down the middle. Other angles give a line that slopes from the
        /// left edge, or from the right edge for angles above 90.
        /// </summary>
        private void DrawLinesBasedOnAngle(SingleTypeData sortedData, double width, double xOffset, Autodesk.AutoCAD.Colors.Color colour)
        {
            double y, y2, localBD, y_dist;
            double yOffset = _yOffset;

            for (int i = sortedData.NextToBeUsed; i < sortedData.Max; i++)
            {
                var depthRelatedDataItem = sortedData.DepthRelatedData[i];
                y = depthRelatedDataItem.TopDepth;
                y2 = depthRelatedDataItem.BaseDepth;
                localBD = y2 - y;
                // The range's depth in drawing units, which limits how far a sloped line may drop.
                y_dist = localBD*_verticalExaggeration;
                double ang = 0;
                if (!string.IsNullOrEmpty(depthRelatedDataItem.Legend) && double.TryParse(depthRelatedDataItem.Legend, out ang))
                {
                    if (ang > 180 || ang < 0)
                    {
                        Log.Information("[Log Template] Horizontal line by angle: degree is invalid, must be from 0 to 180 inclusive. Angle set: {0}",
                                ang.ToString());
                    }
                    else if (ang == 0 || ang == 180)
                    {
                        // Flat angles ignore the range and draw at the top depth.
                        DrawLine(new Point3d(0, y*-_verticalExaggeration, 0),
                            new Point3d(width, y*-_verticalExaggeration, 0), xOffset, yOffset, colour);
                    }
                    else if (ang == 90 && localBD > 0)
                    {
                        // A vertical line needs a positive range. Otherwise nothing is drawn for
                        // 90.
                        DrawLine(new Point3d(width/2, y*-_verticalExaggeration, 0),
                            new Point3d(width/2, y2*-_verticalExaggeration, 0), xOffset, yOffset, colour);
                    }
                    else if (localBD > 0)
                    {
                        // Angles above 90 are mirrored, so 135 is drawn as 45 sloping from the
                        // right edge.
                        bool flip = ang > 90;
                        if (flip)
                        {
                            ang = 180 - ang;
                        }

                        // Multiplies by π/180 to convert degrees to radians.
                        var angle_in_RAD = (0.017453292519943295)*ang;
                        double opp;
                        double adj;
                        // Works out how far the line runs across and down before hitting either
                        // the column's far edge or the range's base.
                        GetOppositeAndAdjacent(angle_in_RAD, width, y_dist, out adj, out opp);

                        double range = y*-_verticalExaggeration;
                        // For example, width 10, 45 degrees and a range of 5 give a line from
                        // (0,top) to (5,top - 5).
                        if (!flip)
                        {
                            DrawLine(new Point3d(0, range, 0), new Point3d(adj, range - opp, 0), xOffset,
                                yOffset, colour);
                        }
                        else
                        {
                            DrawLine(new Point3d(width, y*-_verticalExaggeration, 0),
                                new Point3d(width - adj, (y + opp)*-_verticalExaggeration, 0), xOffset, yOffset, colour);
                        }
                    }
                }
                else
                {
                    Log.Information("[Log Template] Horizontal line by angle: degree is invalid, must be from 0 to 180 inclusive. Angle set: {0}",
                        depthRelatedDataItem.Legend);
                }
            }
        }

        /// <summary>
        /// Starts with the line crossing the full width, dropping width × tan. If that drop exceeds
        /// the range, the line stops at the range and is shortened to range / tan. For example,
        /// width 10 at 45 degrees with range 5 gives 5 across and 5 down.
        /// </summary>
        private void GetOppositeAndAdjacent(double angleInRadians, double width, double range, out double adjacent, out double opposite)
        {
            double tan = Math.Tan(angleInRadians);
            adjacent = width; //adjacent
            opposite = width*tan; //opposite
            if (range < opposite)
            {
                adjacent = range/tan;
                opposite = range;
            }
        }

        /// <summary>
        /// Opens model space once for the whole list. Every entity gets the same strip-relative X
        /// and the same absolute Y offset.
        /// </summary>
        private void AddNewlyCreatedDBObjects(List<Entity> entities, double xOffset, double yOffset)
        {
            double xsoOffset = GetXOffset(xOffset);
            BlockTable bt = (BlockTable) _transaction.GetObject(Document.DocumentManager.Database.BlockTableId,
                OpenMode.ForRead);
            BlockTableRecord ms =
                (BlockTableRecord) _transaction.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite);

            foreach (var entity in entities)
            {
                AddNewlyCreatedDBObject(ms, entity, xsoOffset, yOffset);
            }
        }

        /// <summary>
        /// Single-entity form. It resolves model space for each call.
        /// </summary>
        private void AddNewlyCreatedDBObject(Entity entity, double xOffset, double yOffset)
        {
            double xsoOffset = GetXOffset(xOffset);
            BlockTable bt = (BlockTable) _transaction.GetObject(Document.DocumentManager.Database.BlockTableId,
                OpenMode.ForRead);
            BlockTableRecord ms =
                (BlockTableRecord) _transaction.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite);

            AddNewlyCreatedDBObject(ms, entity, xsoOffset, yOffset);
        }

        /// <summary>
        /// Appends one entity. It displaces the entity by the given offsets, rotates it clockwise
        /// around the strip origin by _orientation when that is set and non-zero, and adds it to
        /// the transaction. It records the id in _newObjectIds and in the current location's group.
        /// The yOffset is absolute, so callers include _yOffset themselves.
        /// </summary>
        private void AddNewlyCreatedDBObject(BlockTableRecord ms, Entity entity, double xOffset, double yOffset)
        {
            entity.TransformBy(Matrix3d.Displacement(new Vector3d(xOffset, yOffset, 0)));
            // Rotation is about -Z, so a positive angle turns the strip clockwise when seen from
            // above.
            if (_orientation != null && _orientation != 0)
            {
                entity.TransformBy(Matrix3d.Rotation(_orientation.Value, -Vector3d.ZAxis,
                    new Point3d(_xOffset, _yOffset, 0)));
            }

            ms.AppendEntity(entity);
            _transaction.AddNewlyCreatedDBObject(entity, true);
            // Requires SetLocations to have created the list.
            _newObjectIds.Add(entity.Id);

            // The group for a location is created on first use and keeps growing across repeated
            // draws of that location.
            if (!_projectedObjectsMap.ProjectedObjects.ContainsKey(_currentLocation))
            {
                _projectedObjectsMap.ProjectedObjects.Add(_currentLocation, new GroupedStrip());
            }

            _projectedObjectsMap.ProjectedObjects[_currentLocation].GroupedObjects.Add(entity.Id);
        }

        /// <summary>
        /// Linear search in location order. It returns the first match, or -1 when the id is
        /// absent.
        /// </summary>
        private int GetLocationIndex(Guid id)
        {
            int index = -1;
            for (int i = 0; i < _orderedLocationIds.Length; i++)
            {
                if (_orderedLocationIds[i] == id)
                {
                    index = i;
                    break;
                }
            }

            return index;
        }

        /// <summary>
        /// Returns null when no strip template document of that name exists, which
        /// InitialiseTemplate treats as the cue to use the fallback.
        /// </summary>
        private XmlDocument LoadTemplate(string name)
        {
            XmlDocument doc = null;

            var document = ServiceLocator.Manager.Document.GetDocument(name, DocumentType.civil_profile_strip_template);
            if (document != null)
            {
                doc = ServiceLocator.Manager.Document.RetrieveDataToXML(document);
            }

            return doc;
        }
        /// <summary>
        /// Applies the text scale. For example, 1.5 × 2.0 × 0.8 gives 2.4.
        /// </summary>
        private double GetTextInLocalUnits(double height)
        {
            return height* TextHeightOnePrecentInLocalUnits * _textScaleOverride;
        }

        /// <summary>
        /// Applies the strip scale. For example, 10 × 2.5 × 0.5 gives 12.5.
        /// </summary>
        private double GetWidthInLocalUnits(double width)
        {
            return width*_widthOnePrecentInLocalUnits * _stripScaleOverride;
        }

        /// <summary>
        /// No scale override is applied, so legend heights and paddings keep their size whatever
        /// the text or strip scale.
        /// </summary>
        private double GetHeightInLocalUnits(double height)
        {
            return height*TextHeightOnePrecentInLocalUnits;
        }

        /// <summary>
        /// Converts a column-relative X into an absolute drawing X.
        /// </summary>
        private double GetXOffset(double xOffset)
        {
            return _xOffset + xOffset;
        }

        /// <summary>
        /// Edits the template in place. It removes every item with an expression and every item
        /// bound to an entity outside the supported set. It returns the distinct removed entity
        /// names and reports whether any expressions were removed. Expression items are never added
        /// to the returned names.
        /// </summary>
        private IEnumerable<string> RestrictTemplates(ref RepetativeTemplate template, out bool hasExpressions)
        {
            var restrictedList = new HashSet<string>();
            var expressions = new List<string>();
            var supportedEntities = GetSupportedEntities();
            foreach (TemplateContentCell cell in template.Content.FlattenedContentCells)
            {
                // Iterates backwards so RemoveAt does not shift the items still to be checked.
                for (int i = cell.TemplateItems.Count - 1; i >= 0; i--)
                {
                    if (cell.TemplateItems[i].Expression != null)
                    {
                        expressions.Add(cell.TemplateItems[i].Expression.ToString());
                        cell.TemplateItems.RemoveAt(i);
                        continue;
                    }

                    // Compared by exact string. The HashSet below removes duplicates, so an entity
                    // used in many cells is reported once.
                    if (!supportedEntities.Contains(cell.TemplateItems[i].ReferenceObject))
                    {
                        restrictedList.Add(cell.TemplateItems[i].ReferenceObject);
                        cell.TemplateItems.RemoveAt(i);
                    }
                }
            }

            hasExpressions = expressions.Count > 0;
            // Returns an empty sequence rather than an empty set when nothing was removed.
            return restrictedList.Count > 0 ? restrictedList : Enumerable.Empty<string>();
        }

        /// <summary>
        /// The five entity names whose template items are kept in the geotechnical module.
        /// </summary>
        private HashSet<string> GetSupportedEntities()
        {
            return new HashSet<string>
            {
                "Project",
                ModelNames.Location.EntityName,
                "OrientationAndInclination",
                "StratumDetails",
                ModelNames.DepthRelatedExploratoryInformation.EntityName
            };
        }

        /// <summary>
        /// Keeps the leftmost image-column offset seen so far.
        /// </summary>
        private void SetXHatchOrigin(double x)
        {
            if (_xHatchOrigin == null || x < _xHatchOrigin.Value)
            {
                _xHatchOrigin = x;
            }
        }

        /// <summary>
        /// Null until an image column has been drawn. Otherwise it combines the leftmost offset
        /// with the current strip's origin.
        /// </summary>
        private Point2d? GetHatchOrigin()
        {
            return _xHatchOrigin != null ? new Point2d(GetXOffset(_xHatchOrigin.Value), _yOffset) : (Point2d?) null;
        }

        /// <summary>
        /// Height of the entity's geometric extents, used to size legend rows and to centre keys.
        /// </summary>
        private double GetEntityHeight(Entity entity)
        {
            return (entity.GeometricExtents.MaxPoint.Y - entity.GeometricExtents.MinPoint.Y);
        }

        /// <summary>
        /// Width of the entity's geometric extents, used for legend key widths and item spacing.
        /// </summary>
        private double GetEntityWidth(Entity entity)
				{
						return (entity.GeometricExtents.MaxPoint.X - entity.GeometricExtents.MinPoint.X);
				}
		}
}
