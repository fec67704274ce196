/*
 * Keeps a snapshot of an alignment's start, end and length, of a profile view's start, end and
 * bounds, and of its style's id, modified date, graph direction, vertical scale and exaggeration.
 * It compares that snapshot with the live objects to tell whether profile strips must be queried
 * again (Requery) or only moved (Reposition). The public constructor takes the snapshot from live
 * objects, GetProfileMetadataFromProfileView loads it from Xrecords in the profile view's
 * extension dictionary, and SaveMetadataInExtensionDictionay writes it back under the same keys.
 * CheckForChanges raises the flags and refreshes the snapshot when either is raised, so it runs
 * before the flags are read and before saving.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions;
using Cydaria.HoleBASESI_CAD.Manager.ExtensionDictionary;

namespace Cydaria.HoleBASESI_CAD.Manager.Profiles
{
    public class ProfileMetadata
    {
        /// <summary>
        /// These are the keys of the Xrecords kept in the profile view's extension dictionary. The
        /// first key marks that a snapshot was written, and loading reads nothing else when that
        /// record is missing or false. Renaming any key stops earlier saved values from being
        /// found.
        /// </summary>
        const string HBSI_PROFILEVIEW_HAS_METADATA = "CYTEZA_HBSI_ProfileView_Has_Metadata";
        const string HBSI_ALIGNMENT_START_POINT = "CYTEZA_HBSI_Alignment_Start_Point";
        const string HBSI_ALIGNMENT_END_POINT = "CYTEZA_HBSI_Alignment_End_Point";
        const string HBSI_ALIGNMENT_LENGTH = "CYTEZA_HBSI_Alignment_Length";
        const string HBSI_PROFILEVIEW_START_POINT = "CYTEZA_HBSI_ProfileView_Start_Point";
        const string HBSI_PROFILEVIEW_END_POINT = "CYTEZA_HBSI_ProfileView_End_Point";
        const string HBSI_PROFILEVIEW_MIN_BOUND_POINT = "CYTEZA_HBSI_ProfileView_Min_Bound";
        const string HBSI_PROFILEVIEW_MAX_BOUND_POINT = "CYTEZA_HBSI_ProfileView_Max_Bound";
        const string HBSI_STYLE_DATE_MODIFIED = "CYTEZA_HBSI_Style_Date_Modified";
        const string HBSI_STYLE_OBJECTID = "CYTEZA_HBSI_Style_ObjectId";
        const string HBSI_STYLE_DIRECTION = "CYTEZA_HBSI_Style_Direction";
        const string HBSI_STYLE_SCALE = "CYTEZA_HBSI_Style_Scale";
        const string HBSI_STYLE_EXAGGERATION = "CYTEZA_HBSI_Style_Exaggeration";

        /// <summary>
        /// When a snapshot is loaded, any value whose record is missing keeps its default, such as
        /// the origin point or zero. That default then compares unequal to any non-default live
        /// value in CheckForChanges.
        /// </summary>
        Point3d _alignmentStartPoint;
        Point3d _alignmentEndPoint;
        double _alignmentLength;
        Point3d _profileViewStartPoint;
        Point3d _profileViewEndPoint;
        string _styleDateModified;
        ObjectId _styleObjectId;
        GraphDirectionType _styleDirection;
        double _styleScale;
        double _styleExaggeration;
        /// <summary>
        /// This field is null when no bounds were captured or loaded; in that case, with start and
        /// end unchanged, no move is detected.
        /// </summary>
        Extents3d? _profileViewBounds;
        /// <summary>
        /// Nothing in this class sets _requery back to false once it is true. _reposition is
        /// recomputed only by checks that find no requery, and otherwise keeps its last value.
        /// </summary>
        bool _requery;
        bool _reposition;

        /// <summary>
        /// These write-only setters let the loader fill a fresh instance one value at a time.
        /// </summary>
        Point3d AlignmentStartPoint
        {
            set { _alignmentStartPoint = value; }
        }

        Point3d AlignmentEndPoint
        {
            set { _alignmentEndPoint = value; }
        }

        double AlignmentLength
        {
            set { _alignmentLength = value; }
        }

        Point3d ProfileViewStartPoint
        {
            set { _profileViewStartPoint = value; }
        }

        Point3d ProfileViewEndPoint
        {
            set { _profileViewEndPoint = value; }
        }

        string StyleDateModified
        {
            set { _styleDateModified = value; }
        }

        ObjectId StyleObjectId
        {
            set { _styleObjectId = value; }
        }

        GraphDirectionType StyleDirection
        {
            set { _styleDirection = value; }
        }

        double StyleScale
        {
            set { _styleScale = value; }
        }

        double StyleExaggeration
        {
            set { _styleExaggeration = value; }
        }

        Extents3d? ProfileViewBounds
        {
            set { _profileViewBounds = value; }
        }

        public bool Requery
        {
            get { return _requery; }
        }

        public bool Reposition
        {
            get { return _reposition; }
        }

        /// <summary>
        /// Captures the whole current state at once; passing true for requery starts the instance
        /// with its strips already marked for a new query.
        /// </summary>
        public ProfileMetadata(Alignment alignment, ProfileView profileView, ProfileViewStyle profileViewStyle, bool requery)
        {
            SetMetadata(alignment, profileView, profileViewStyle);
            _requery = requery;
        }

        /// <summary>
        /// Only the loader uses this constructor; it fills the fields through the private setters.
        /// </summary>
        ProfileMetadata()
        { }

        public void CheckForChanges(Alignment alignment, ProfileView profileView, ProfileViewStyle profileViewStyle)
        {
            // An alignment change drops the locked strips of this view and forces a requery, which
            // also skips every later test.
            if (HasAlignmentChanged(alignment))
            {
                StripLockManager.ClearLockedStrips(profileView.ObjectId);
                _requery = true;
            }

            if (!_requery)
            {
                // A different style id forces a requery. For the same style, a new modified date
                // counts only when vertical exaggeration or scale also differs: a date change with
                // exaggeration still 10 and scale still 1 leaves the strips as they are.
                _requery = this._styleObjectId != profileViewStyle.Id ||
                    (this._styleDateModified != profileViewStyle.DateModified &&
                    (this._styleExaggeration != profileViewStyle.GraphStyle.VerticalExaggeration ||
                    this._styleScale != profileViewStyle.GraphStyle.VerticalScale));
            }

            if (!_requery)
            {
                // A changed graph direction means a move; the start and end tests below run only
                // when the direction is unchanged.
                _reposition = this._styleDirection != profileViewStyle.GraphStyle.Direction;
                if (!_reposition)
                {
                    // Take a stored start of (0,0) and end of (100,50). A current start of (10,5)
                    // and end of (110,55) gives deltas of 100 and 50 both times, which is a move.
                    // A current end of (120,55) gives 110 instead and forces a requery. With start
                    // and end in place, a move is inferred only from stored bounds that differ
                    // from the current bounds.
                    if (_profileViewStartPoint == profileView.StartPoint && _profileViewEndPoint == profileView.EndPoint)
                    {
                        this._reposition = _profileViewBounds.HasValue && !_profileViewBounds.Equals(profileView.Bounds);
                    }
                    else
                    {
                        // If profileview start/end point are different from metadata, but have the same deltas, profileview was moved.
                        this._reposition = (profileView.EndPoint.Y - profileView.StartPoint.Y == _profileViewEndPoint.Y - _profileViewStartPoint.Y &&
                            profileView.EndPoint.X - profileView.StartPoint.X == _profileViewEndPoint.X - _profileViewStartPoint.X);
                        // Different deltas mean the view was resized, so the strips are queried again.
                        this._requery = !this._reposition;
                    }
                }
            }

            // Refreshing the snapshot after a detected change makes the next check compare against
            // the new state instead of reporting the same change again; the flags themselves stay
            // set.
            if (_requery || _reposition)
            {
                SetMetadata(alignment, profileView, profileViewStyle);
            }
        }

        /// <summary>
        /// Marks the strips for a new query without touching the snapshot; the flag stays true for
        /// the rest of this instance's life.
        /// </summary>
        public void ForceRequery()
        {
            this._requery = true;
        }

        /// <summary>
        /// Start point, end point and length are compared exactly, with no tolerance; any
        /// difference counts, including one against a default left by loading.
        /// </summary>
        bool HasAlignmentChanged(Alignment alignment)
        {
            return this._alignmentStartPoint != alignment.StartPoint ||
                    this._alignmentEndPoint != alignment.EndPoint ||
                    this._alignmentLength != alignment.Length;
        }

        /// <summary>
        /// Writes the flag record and then every snapshot value within one nested transaction. The
        /// min and max bound records are written only when bounds are present, so a null bounds
        /// leaves those keys untouched by this method.
        /// </summary>
        public void SaveMetadataInExtensionDictionay(ProfileView profileView)
        {
            using (var trans = new NestedAcadTransaction())
            {
                Xrecord xrecordBool = ExtensionDictionaryManager.CreateXRecord(ExtensionDictionaryManager.CreateBoolXValue(true));
                ExtensionDictionaryManager.AddXRecord(HBSI_PROFILEVIEW_HAS_METADATA, profileView, xrecordBool, trans);

                Xrecord xrecordStartPoint = ExtensionDictionaryManager.CreateXRecord(ExtensionDictionaryManager.CreatePoint3dXValue(_alignmentStartPoint));
                ExtensionDictionaryManager.AddXRecord(HBSI_ALIGNMENT_START_POINT, profileView, xrecordStartPoint, trans);

                Xrecord xrecordEndPoint = ExtensionDictionaryManager.CreateXRecord(ExtensionDictionaryManager.CreatePoint3dXValue(_alignmentEndPoint));
                ExtensionDictionaryManager.AddXRecord(HBSI_ALIGNMENT_END_POINT, profileView, xrecordEndPoint, trans);

                Xrecord xrecordLength = ExtensionDictionaryManager.CreateXRecord(ExtensionDictionaryManager.CreateDoubleXValue(_alignmentLength));
                ExtensionDictionaryManager.AddXRecord(HBSI_ALIGNMENT_LENGTH, profileView, xrecordLength, trans);

                Xrecord xrecordStartPointProfile = ExtensionDictionaryManager.CreateXRecord(ExtensionDictionaryManager.CreatePoint3dXValue(_profileViewStartPoint));
                ExtensionDictionaryManager.AddXRecord(HBSI_PROFILEVIEW_START_POINT, profileView, xrecordStartPointProfile, trans);

                Xrecord xrecordEndPointProfile = ExtensionDictionaryManager.CreateXRecord(ExtensionDictionaryManager.CreatePoint3dXValue(_profileViewEndPoint));
                ExtensionDictionaryManager.AddXRecord(HBSI_PROFILEVIEW_END_POINT, profileView, xrecordEndPointProfile, trans);

                if (_profileViewBounds.HasValue)
                {
                    Xrecord xrecordBoundMinPointProfile = ExtensionDictionaryManager.CreateXRecord(ExtensionDictionaryManager.CreatePoint3dXValue(_profileViewBounds.Value.MinPoint));
                    ExtensionDictionaryManager.AddXRecord(HBSI_PROFILEVIEW_MIN_BOUND_POINT, profileView, xrecordBoundMinPointProfile, trans);

                    Xrecord xrecordBoundMaxPointProfile = ExtensionDictionaryManager.CreateXRecord(ExtensionDictionaryManager.CreatePoint3dXValue(_profileViewBounds.Value.MaxPoint));
                    ExtensionDictionaryManager.AddXRecord(HBSI_PROFILEVIEW_MAX_BOUND_POINT, profileView, xrecordBoundMaxPointProfile, trans);
                }

                Xrecord xrecordStyleObjectId = ExtensionDictionaryManager.CreateXRecord(ExtensionDictionaryManager.CreateObjectIdXValue(_styleObjectId));
                ExtensionDictionaryManager.AddXRecord(HBSI_STYLE_OBJECTID, profileView, xrecordStyleObjectId, trans);

                // The style's modified date is kept as text, matching the string comparison in
                // CheckForChanges.
                Xrecord xrecordStyleDateModified = ExtensionDictionaryManager.CreateXRecord(ExtensionDictionaryManager.CreateTextXValue(_styleDateModified));
                ExtensionDictionaryManager.AddXRecord(HBSI_STYLE_DATE_MODIFIED, profileView, xrecordStyleDateModified, trans);

                Xrecord xrecordStyleDirection = ExtensionDictionaryManager.CreateXRecord(ExtensionDictionaryManager.CreateEnumXValue(_styleDirection));
                ExtensionDictionaryManager.AddXRecord(HBSI_STYLE_DIRECTION, profileView, xrecordStyleDirection, trans);

                Xrecord xrecordStyleExaggeration = ExtensionDictionaryManager.CreateXRecord(ExtensionDictionaryManager.CreateDoubleXValue(_styleExaggeration));
                ExtensionDictionaryManager.AddXRecord(HBSI_STYLE_EXAGGERATION, profileView, xrecordStyleExaggeration, trans);

                Xrecord xrecordStyleScale = ExtensionDictionaryManager.CreateXRecord(ExtensionDictionaryManager.CreateDoubleXValue(_styleScale));
                ExtensionDictionaryManager.AddXRecord(HBSI_STYLE_SCALE, profileView, xrecordStyleScale, trans);
            }
        }

        /// <summary>
        /// Returns null when the flag record is missing or false, so callers must handle a view
        /// that has no snapshot. Otherwise it builds an instance from the records, assigning each
        /// point, length, direction, scale and exaggeration only when its record yields a value.
        /// The style id and date are assigned from whatever their getters return.
        /// </summary>
        public static ProfileMetadata GetProfileMetadataFromProfileView(ProfileView profileView, Transaction transaction)
        {
            bool? hasMetadata = ExtensionDictionaryManager.GetXRecordAsBool(profileView, HBSI_PROFILEVIEW_HAS_METADATA, transaction);
            ProfileMetadata profileMetadata = null;
            if (hasMetadata.HasValue && hasMetadata.Value)
            {
                profileMetadata = new ProfileMetadata();
                Point3d? startPoint = ExtensionDictionaryManager.GetXRecordAsPoint3d(profileView, HBSI_ALIGNMENT_START_POINT, transaction);
                if (startPoint.HasValue)
                {
                    profileMetadata.AlignmentStartPoint = startPoint.Value;
                }

                Point3d? endPoint = ExtensionDictionaryManager.GetXRecordAsPoint3d(profileView, HBSI_ALIGNMENT_END_POINT, transaction);
                if (endPoint.HasValue)
                {
                    profileMetadata.AlignmentEndPoint = endPoint.Value;
                }

                double? length = ExtensionDictionaryManager.GetXRecordAsDouble(profileView, HBSI_ALIGNMENT_LENGTH, transaction);
                if (length.HasValue)
                {
                    profileMetadata.AlignmentLength = length.Value;
                }

                Point3d? startPointProfile = ExtensionDictionaryManager.GetXRecordAsPoint3d(profileView, HBSI_PROFILEVIEW_START_POINT, transaction);
                if (startPointProfile.HasValue)
                {
                    profileMetadata.ProfileViewStartPoint = startPointProfile.Value;
                }

                Point3d? endPointProfile = ExtensionDictionaryManager.GetXRecordAsPoint3d(profileView, HBSI_PROFILEVIEW_END_POINT, transaction);
                if (endPointProfile.HasValue)
                {
                    profileMetadata.ProfileViewEndPoint = endPointProfile.Value;
                }

                // Bounds are restored only when both the min and the max records exist; either one
                // alone leaves the bounds null.
                Point3d? boundMinPointProfile = ExtensionDictionaryManager.GetXRecordAsPoint3d(profileView, HBSI_PROFILEVIEW_MIN_BOUND_POINT, transaction);
                if (boundMinPointProfile.HasValue)
                {
                    Point3d? boundMaxPointProfile = ExtensionDictionaryManager.GetXRecordAsPoint3d(profileView, HBSI_PROFILEVIEW_MAX_BOUND_POINT, transaction);
                    if (boundMaxPointProfile.HasValue)
                    {
                        profileMetadata.ProfileViewBounds = new Extents3d(boundMinPointProfile.Value, boundMaxPointProfile.Value);
                    }
                }

                profileMetadata.StyleObjectId = ExtensionDictionaryManager.GetXRecordAsObjectId(profileView, HBSI_STYLE_OBJECTID, transaction);
                profileMetadata.StyleDateModified = ExtensionDictionaryManager.GetXRecordAsText(profileView, HBSI_STYLE_DATE_MODIFIED, transaction);
                GraphDirectionType styleDirection;
                if (ExtensionDictionaryManager.TryGetXRecordAsEnum<GraphDirectionType>(profileView, HBSI_STYLE_DIRECTION, transaction, out styleDirection))
                {
                    profileMetadata.StyleDirection = styleDirection;
                }

                double? styleExaggeration = ExtensionDictionaryManager.GetXRecordAsDouble(profileView, HBSI_STYLE_EXAGGERATION, transaction);
                if (styleExaggeration.HasValue)
                {
                    profileMetadata.StyleExaggeration = styleExaggeration.Value;
                }

                double? styleScale = ExtensionDictionaryManager.GetXRecordAsDouble(profileView, HBSI_STYLE_SCALE, transaction);
                if (styleScale.HasValue)
                {
                    profileMetadata.StyleScale = styleScale.Value;
                }
            }

            return profileMetadata;
        }

        /// <summary>
        /// Copies every value that CheckForChanges compares from the live objects; the bounds are
        /// stored as null when the view reports none.
        /// </summary>
        void SetMetadata(Alignment alignment, ProfileView profileView, ProfileViewStyle profileViewStyle)
        {
            this._alignmentStartPoint = alignment.StartPoint;
            this._alignmentEndPoint = alignment.EndPoint;
            this._alignmentLength = alignment.Length;

            this._profileViewStartPoint = profileView.StartPoint;
            this._profileViewEndPoint = profileView.EndPoint;
            this._profileViewBounds = profileView.Bounds;

            this._styleObjectId = profileViewStyle.Id;
            this._styleDateModified = profileViewStyle.DateModified;
            this._styleDirection = profileViewStyle.GraphStyle.Direction;
            this._styleExaggeration = profileViewStyle.GraphStyle.VerticalExaggeration;
            this._styleScale = profileViewStyle.GraphStyle.VerticalScale;
        }
    }
}
