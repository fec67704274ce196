/*
 * Wraps AutoCAD editor prompts, run through DocumentManager.Editor, that let the user pick points,
 * COGO points, alignments, profile views, curves or polylines. Any prompt status other than OK
 * becomes an empty result: null, ObjectId.Null, a null list rather than an empty one, or false.
 * Entity types are limited either by DXF start names in a SelectionFilter or by allowed classes on
 * an entity prompt. The GetSelectedOrPrompt methods first check the pickfirst set through
 * GetSelectedId and prompt only when that set does not hold exactly one object of the wanted type.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using System.Collections.Generic;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions;
using Autodesk.Civil.DatabaseServices;
using Cydaria.HoleBASESI_CAD.Resources.UI.Selector;

namespace Cydaria.HoleBASESI_CAD.Manager.DrawingInteractions
{
    public static class Selector
    {
        /// <summary>
        /// Returns null on any status other than OK, so callers must check HasValue before using
        /// the point.
        /// </summary>
        public static Point3d? SelectPoint(string message)
        {
            Point3d? retVal = null;

            PromptPointOptions ppo = new PromptPointOptions($"\n{message}");
            PromptPointResult ppr = DocumentManager.Editor.GetPoint(ppo);
            if (ppr.Status == PromptStatus.OK)
                retVal = ppr.Value;

            return retVal;
        }

        /// <summary>
        /// Lets the user pick any number of COGO points, counting each entity once, while the DXF
        /// start filter rejects every other entity type. Returns null unless the prompt ends with
        /// OK.
        /// </summary>
        public static SelectionSet SelectCogoPoints()
        {
            PromptSelectionOptions options = new PromptSelectionOptions();
            options.SingleOnly = false;
            options.AllowDuplicates = false;
            options.MessageForAdding = $"\n{SelectorManager.CommandMessageSelectLocations}";
            options.MessageForRemoval = $"\n{SelectorManager.CommandMessageRemoveLocations}";

            var filter = new SelectionFilter(new TypedValue[]
            {
                new TypedValue((int)DxfCode.Start, "AECC_COGO_POINT")
            });

            PromptSelectionResult result =
                 DocumentManager.Editor.GetSelection(options, filter);


            if (result.Status == PromptStatus.OK)
            {
                return result.Value;
            }
            return null;
        }

        /// <summary>
        /// Uses the same filter as SelectCogoPoints, but SingleOnly ends the prompt after the first
        /// selection operation instead of letting the user keep adding.
        /// </summary>
        public static SelectionSet SelectCogoPoint(string message)
        {
            PromptSelectionOptions options = new PromptSelectionOptions();
            options.SingleOnly = true;
            options.AllowDuplicates = false;
            options.MessageForAdding = $"\n{message}";

            var filter = new SelectionFilter(new TypedValue[]
            {
                new TypedValue((int)DxfCode.Start, "AECC_COGO_POINT")
            });

            PromptSelectionResult result =
                 DocumentManager.Editor.GetSelection(options, filter);


            if (result.Status == PromptStatus.OK)
            {
                return result.Value;
            }
            return null;
        }

        /// <summary>
        /// Uses the pickfirst set when it holds exactly one alignment and otherwise prompts.
        /// ObjectId.Null means the user cancelled or picked nothing.
        /// </summary>
        public static ObjectId GetSelectedOrPromptToSelectAlignment()
        {
            ObjectId alignmentID = ObjectId.Null;
            alignmentID = GetSelectedId<Alignment>();
            if(alignmentID == ObjectId.Null)
            {
                alignmentID = SelectAlignment();
            }
            return alignmentID;
        }

        public static ObjectId SelectAlignment()
        {
            ObjectId alignmentID = ObjectId.Null;

            PromptEntityOptions peo = new PromptEntityOptions($"\n{SelectorManager.CommandMessageSelectAlignment}");
            peo.SetRejectMessage($"\n{SelectorManager.CommandMessageSelectAlignmentReject}");
            // True requires an exact class match, so only Alignment itself is accepted and
            // subclasses are rejected.
            peo.AddAllowedClass(typeof(Alignment), true);

            PromptEntityResult per = DocumentManager.Editor.GetEntity(peo);
            if (per.Status == PromptStatus.OK)
                alignmentID = per.ObjectId;

            return alignmentID;
        }

        /// <summary>
        /// Returns null, not an empty list, when the prompt is cancelled or nothing is picked.
        /// Picked ids that are Null or already erased are dropped.
        /// </summary>
        public static List<ObjectId> SelectAlignments()
        {
            List<ObjectId> alignmentID = null;

            PromptSelectionOptions options = new PromptSelectionOptions();
            options.SingleOnly = false;
            options.AllowDuplicates = false;
            options.MessageForAdding = $"\n{SelectorManager.CommandMessageSelectAlignment}";
            options.MessageForRemoval = $"\n{SelectorManager.CommandMessageSelectAlignmentReject}";


            var filter = new SelectionFilter(new TypedValue[]
            {
                new TypedValue((int)DxfCode.Start, "AECC_ALIGNMENT")
            });

            PromptSelectionResult result =
                 DocumentManager.Editor.GetSelection(options, filter);


            if (result.Status == PromptStatus.OK && result.Value.Count > 0)
            {
                alignmentID = new List<ObjectId>();
                for (int i = 0; i < result.Value.Count; i++)
                {
                    if (result.Value[i].ObjectId != null && result.Value[i].ObjectId != ObjectId.Null)
                    {
                        if (!result.Value[i].ObjectId.IsErased)
                        {
                            alignmentID.Add(result.Value[i].ObjectId);

                        }
                    }
                }
            }
            return alignmentID;
        }

        /// <summary>
        /// A filter passed by the caller replaces the default completely. With no filter given, the
        /// comma-separated DXF name list accepts both LWPOLYLINE and POLYLINE entities. Returns
        /// null when the prompt is not OK or the set is empty.
        /// </summary>
        public static SelectionSet SelectPolylines(TypedValue[] filterData = null)
        {

            PromptSelectionOptions options = new PromptSelectionOptions();
            options.SingleOnly = false;
            options.AllowDuplicates = false;
            options.MessageForAdding = $"\n{SelectorManager.CommandMessageSelectPolyline}";
            options.MessageForRemoval = $"\n{SelectorManager.CommandMessageRemovePolyline}";
            if (filterData == null)
            {
                filterData = new TypedValue[]
               {
                new TypedValue((int)DxfCode.Start, "LWPOLYLINE,POLYLINE")
               };
            }

            var filter = new SelectionFilter(filterData);
            PromptSelectionResult result =
                 DocumentManager.Editor.GetSelection(options, filter);


            if (result.Status == PromptStatus.OK && result.Value.Count > 0)
            {
                return result.Value;
            }
            return null;
        }

        public static ObjectId SelectCurve(string message)
        {
            ObjectId selectedId = ObjectId.Null;
            PromptEntityOptions peo = new PromptEntityOptions($"\n{message}");
            peo.SetRejectMessage($"\n{SelectorManager.CommandMessageSelectAlignmentReject}");
            // False lets subclasses through, so any Curve-derived entity, such as a line, arc or
            // polyline, is accepted.
            peo.AddAllowedClass(typeof(Curve), false);

            PromptEntityResult per = DocumentManager.Editor.GetEntity(peo);
            if (per.Status == PromptStatus.OK)
                selectedId = per.ObjectId;
            return selectedId;
        }

        /// <summary>
        /// The end point is asked for only after a start point is picked. Returns true only when
        /// both points are set, and a cancelled start leaves both outputs null.
        /// </summary>
        public static bool SelectStartAndEndPoints(out Point3d? startPoint, out Point3d? endPoint)
        {
            startPoint = null;
            endPoint = null;

            startPoint = SelectPoint("Select Start of the segment: ");

            if (startPoint.HasValue)
            {
                endPoint = SelectPoint("Select End of the segment: ");
            }

            return startPoint.HasValue && endPoint.HasValue;
        }

        public static ObjectId SelectProfileView()
        {
            ObjectId selectedId = ObjectId.Null;

            PromptEntityOptions peo = new PromptEntityOptions($"\n{SelectorManager.CommandMessageSelectProfileView}");
            peo.SetRejectMessage($"\n{SelectorManager.CommandMessageSelectProfileViewReject}");
            // Passing false accepts subclasses of ProfileView as well.
            peo.AddAllowedClass(typeof(Autodesk.Civil.DatabaseServices.ProfileView), false);

            PromptEntityResult per = DocumentManager.Editor.GetEntity(peo);
            if (per.Status == PromptStatus.OK)
            {
                selectedId = per.ObjectId;
            }
            return selectedId;
        }

        public static ObjectId GetSelectedOrPromptToSelectProfileView()
        {
            ObjectId selectedId = ObjectId.Null;
            selectedId = GetSelectedId<Autodesk.Civil.DatabaseServices.ProfileView>();
            if (selectedId == ObjectId.Null)
            {
                selectedId = SelectProfileView();
            }
            return selectedId;
        }

        /// <summary>
        /// SelectImplied reads the pickfirst set, the objects already selected before the command.
        /// Only a set of exactly one id is considered: it is opened read-only in a nested
        /// transaction just to test its runtime type against T. ObjectId.Null is returned in every
        /// other case, including when several objects of type T are selected.
        /// </summary>
        public static ObjectId GetSelectedId<T>() where T : class
        {
            var selection = DocumentManager.Editor.SelectImplied();
            ObjectId[] ids = null;
            if (selection.Status == PromptStatus.OK)
            {
                ids = selection.Value.GetObjectIds();
            }

            var objectId = ObjectId.Null;
            if (ids != null && ids.Length == 1)
            {
                using (AcadTransaction trans = new NestedAcadTransaction())
                {
                    if (trans.GetObject(ids[0], OpenMode.ForRead) is T)
                    {
                        objectId = ids[0];
                    }
                }
            }
            return objectId;
        }

        /// <summary>
        /// types is used as a DXF start filter and may list several names separated by commas, as
        /// in SelectPolylines. A blank or null string passes a null filter, so any entity can be
        /// picked. Results are handled as in SelectAlignments: null when nothing is chosen, with
        /// Null and erased ids skipped.
        /// </summary>
        public static List<ObjectId> Select(string types)
        {

            List<ObjectId> alignmentID = null;

            PromptSelectionOptions options = new PromptSelectionOptions();
            options.SingleOnly = false;
            options.AllowDuplicates = false;
            options.MessageForAdding = $"\n{SelectorManager.CommandMessageGenericSelect}";
            options.MessageForRemoval = $"\n{SelectorManager.CommandMessageGenericRemove}";


            SelectionFilter filter = null;
            if (!string.IsNullOrWhiteSpace(types))
            {
                filter = new SelectionFilter(new TypedValue[]
               {
                new TypedValue((int)DxfCode.Start, types)
               });
            }


            PromptSelectionResult result =
                 DocumentManager.Editor.GetSelection(options, filter);


            if (result.Status == PromptStatus.OK && result.Value.Count > 0)
            {
                alignmentID = new List<ObjectId>();
                for (int i = 0; i < result.Value.Count; i++)
                {
                    if (result.Value[i].ObjectId != null && result.Value[i].ObjectId != ObjectId.Null)
                    {
                        if (!result.Value[i].ObjectId.IsErased)
                        {
                            alignmentID.Add(result.Value[i].ObjectId);

                        }
                    }
                }
            }
            return alignmentID;
        }
    }
}
