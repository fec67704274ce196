using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions;
using Cydaria.HoleBASESI_CAD.Manager.Profiles;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.CivilStyle;
using System;
using System.Collections.Generic;

namespace Cydaria.HoleBASESI_CAD.Manager.Fences
{
   public partial class FenceDiagramManager
   {
      /// <summary>
      /// Lofts the band between a section's top and base profiles along the alignment, capped by
      /// the ground surface when there is one, on the stratum's fence layer, and thickens it when
      /// a thickness is given. Returns the ids of the fence entities, or null when the profiles
      /// leave nothing to loft. A section that cannot be lofted or thickened is named in errors.
      /// </summary>
      private List<ObjectId> CreateLoftedSurface(Alignment alignment, CrossSection crossSection, FenceDiagramOptions options, AcadTransaction transaction, FenceCreationErrors errors)
      {
         EnsureLayerNamingExist();
         var profileTop = transaction.GetObject(crossSection.TopProfile, OpenMode.ForRead) as Profile;
         var profileBase = transaction.GetObject(crossSection.BaseProfile, OpenMode.ForRead) as Profile;
         var segmentIntervals = new List<double>
         {
            Math.Max(profileTop.StartingStation, profileBase.StartingStation),
            Math.Min(profileTop.EndingStation, profileBase.EndingStation)
         };

         var segments = GetSegmentedPointsFromProfile(profileTop, profileBase, alignment, segmentIntervals);
         if (DocumentManager.GetGroundSurface().IsValid)
         {
            segments = GetSegmentedPointsCapedByGroundLevel(segments);
         }

         if (segments.Count == 0)
         {
            return null;
         }

         var layer = GetLayer(crossSection.ShapeStyle, transaction, out GeologyStyle threeDStyle);
         var ids = new List<ObjectId>();
         var constructionLines = new List<Entity>();
         try
         {
            foreach (var segment in MergeContinuousSegments(segments))
            {
               var tops = new List<Point3dCollection> { segment.TopList };
               var bases = new List<Point3dCollection> { segment.BaseList };
               CreateValidGeometriesForLofting(ref tops, ref bases);

               // Guide lines join the merged pieces, so they only fit a segment left whole.
               LoftProfile[] guides = null;
               if (tops.Count == 1)
               {
                  guides = GetGuideLines(transaction, segment, out List<Polyline3d> guideLines);
                  constructionLines.AddRange(guideLines ?? new List<Polyline3d>());
               }

               for (int index = 0; index < tops.Count; index++)
               {
                  var top = tops[index];
                  var bottom = bases[index];
                  Simplify(ref top);
                  Simplify(ref bottom);
                  var topLine = new Polyline3d(Poly3dType.SimplePoly, top, false);
                  var baseLine = new Polyline3d(Poly3dType.SimplePoly, bottom, false);
                  transaction.Save(topLine);
                  transaction.Save(baseLine);
                  constructionLines.Add(topLine);
                  constructionLines.Add(baseLine);

                  var surface = new LoftedSurface();
                  surface.CreateLoftedSurface(new[] { new LoftProfile(topLine), new LoftProfile(baseLine) }, guides, null, GetLoftOptions());
                  if (layer.Id.IsValid)
                  {
                     surface.LayerId = layer.Id;
                  }
                  ids.Add(transaction.Save(surface));
               }
            }
         }
         catch (Autodesk.AutoCAD.Runtime.Exception e)
         {
            Log.Information("[3D Fence Diagram] Section could not be lofted", e);
            errors.FailedFences.Add(alignment.Name);
         }

         if (options.Thickness > 0)
         {
            Thicken(ids, options.Thickness.Value, alignment.Name, transaction, errors);
         }

         if (threeDStyle != null)
         {
            AssignMaterialsAndColoursPerEntity(transaction, ids, threeDStyle);
         }

         if (DeleteConstructionLines)
         {
            constructionLines.ForEach(line => line.Erase());
         }

         return ids;
      }

      /// <summary>
      /// Replaces each lofted surface by a solid of the given thickness on its layer. A surface
      /// that cannot be thickened stays as it is.
      /// </summary>
      private static void Thicken(List<ObjectId> ids, double thickness, string name, AcadTransaction transaction, FenceCreationErrors errors)
      {
         for (int index = 0; index < ids.Count; index++)
         {
            var surface = transaction.GetObject(ids[index], OpenMode.ForWrite) as LoftedSurface;
            try
            {
               var solid = surface.Thicken(thickness, true);
               solid.LayerId = surface.LayerId;
               ids[index] = transaction.Save(solid);
               surface.Erase();
            }
            catch (Autodesk.AutoCAD.Runtime.Exception e)
            {
               Log.Information("[3D Fence Diagram] Section could not be thickened", e);
               errors.FailedLofts.Add(name);
            }
         }
      }
   }
}
