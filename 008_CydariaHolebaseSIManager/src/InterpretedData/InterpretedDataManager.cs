/*
 * Loads, saves, updates and deletes interpreted cross-section alignments and surfaces, plus the
 * boundary and correlation lines attached to surfaces. It uses two data paths from ServiceLocator:
 * Persistance for entity Load/Save/Update/Delete and NHibernate criteria, and DirectSQLManager for
 * hand-written SELECTs whose projections list the columns to read. The direct SQL reads filter on
 * the current project or a parent Id and skip rows whose sysAction is 'delete'. After alignments
 * and lines are saved or updated, PersistGeometry writes their SqlGeometry with a separate UPDATE
 * keyed on Id. Surface loading and updating both reuse the private line queries, and updating
 * replaces stored lines with the supplied ones after copying versions onto correlation lines that
 * are unchanged, Z included.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using Cydaria.HolebaseSI.Model.InterpretedData;
using NHibernate.Criterion;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.Persistance;
using SQLProjection = Cydaria.HolebaseSI.Model.Persistance.SQLProjection;

namespace Cydaria.HolebaseSI.Manager.InterpretedData
{
    using Model = Cydaria.HolebaseSI.Model;
    /// <summary>
    /// Holds no fields; every method reads the current project and services from ServiceLocator
    /// when called, so results depend on the project current at call time.
    /// </summary>
    public class InterpretedDataManager
    {
        /// <summary>
        /// Returns an Interpreted Cross Sectional Alignment by its ID
        /// </summary>
        /// <param name="alignmentDbId"></param>
        /// <returns></returns>
        public InterpretedCrossSection GetCrossSectionAlignment(Guid alignmentDbId)
        {
            // Loads by primary key using the entity name string; unlike the list query, this path
            // applies no project or sysAction filter.
            return ServiceLocator.Persistance.Load<InterpretedCrossSection>("InterpretedCrossSection", alignmentDbId);
        }

        /// <summary>
        /// Gets alignements
        /// </summary>
        /// <returns></returns>
        public IList<InterpretedCrossSection> GetCrossSectionAlignments()
        {
            SQLCriteria postsCriteria = SQLCriteria.For<InterpretedCrossSection>();
            // Rows whose sysAction is 'delete' count as deleted and are excluded; NULL is tested
            // separately because in SQL a NULL compared with != 'delete' is not true. Results are
            // limited to the current project and sorted by Name.
            postsCriteria.Sql = string.Format("From {0} WHERE (sysAction is NULL OR sysAction != 'delete') AND Project = @projectId Order By Name", "SYS_InterpretedCrossSection");
            // The project id goes in as a parameter rather than being formatted into the SQL text.
            postsCriteria.AddParameter("@projectId", ServiceLocator.Manager.Project.CurrentProjectID);
            // Each projection pairs a name and an alias taken from the model through
            // ModelNames.GetPropertyName, so only Id, RootId, Name, Version, Geometry and the
            // project column are selected.
            postsCriteria.Projections.Add(new SQLProjection(ModelNames.GetPropertyName<Model.InterpretedData.InterpretedCrossSection>(x => x.Id), ModelNames.GetPropertyName<Model.InterpretedData.InterpretedCrossSection>(x => x.Id)));
            postsCriteria.Projections.Add(new SQLProjection(ModelNames.GetPropertyName<Model.InterpretedData.InterpretedCrossSection>(x => x.RootId), ModelNames.GetPropertyName<Model.InterpretedData.InterpretedCrossSection>(x => x.RootId)));
            postsCriteria.Projections.Add(new SQLProjection(ModelNames.GetPropertyName<Model.InterpretedData.InterpretedCrossSection>(x => x.Name), ModelNames.GetPropertyName<Model.InterpretedData.InterpretedCrossSection>(x => x.Name)));
            postsCriteria.Projections.Add(new SQLProjection(ModelNames.GetPropertyName<Model.InterpretedData.InterpretedCrossSection>(x => x.Version), ModelNames.GetPropertyName<Model.InterpretedData.InterpretedCrossSection>(x => x.Version)));
            postsCriteria.Projections.Add(new SQLProjection(ModelNames.GetPropertyName<Model.InterpretedData.InterpretedCrossSection>(x => x.Geometry), ModelNames.GetPropertyName<Model.InterpretedData.InterpretedCrossSection>(x => x.Geometry)));
            // The project column is given as literal names, uui_Project and Project, rather than
            // through GetPropertyName.
            postsCriteria.Projections.Add(new SQLProjection("uui_Project", "Project"));

            return ServiceLocator.DirectSQLManager.List<InterpretedCrossSection>(postsCriteria);
        }

        /// <summary>
        /// Deletes a list of Interpreted Cross Sectional Alignments
        /// </summary>
        /// <param name="crossSections"></param>
        public void DeleteCrossSectionAlignments(List<InterpretedCrossSection> crossSections)
        {
            // Deletes all items in one call; a null list throws from ToArray.
            ServiceLocator.Persistance.Delete(crossSections.ToArray());
        }

        /// <summary>
        /// Deletes an Interpreted Cross Sectional Alignment
        /// </summary>
        /// <param name="crossSection"></param>
        public void DeleteCrossSectionAlignment(InterpretedCrossSection crossSection)
        {
            ServiceLocator.Persistance.Delete(crossSection);
        }

        /// <summary>
        /// Save a list of Interpreted Cross Sectional Alignments
        /// </summary>
        /// <param name="crossSections"></param>
        public void SaveCrossSectionAlignments(List<InterpretedCrossSection> crossSections)
        {
            foreach (var crossSection in crossSections)
            {
               
                // Save comes before PersistGeometry because the geometry UPDATE matches the row by
                // the entity's Id.
                ServiceLocator.Persistance.Save(crossSection);

                PersistGeometry(crossSection.Geometry, crossSection.Id, "SYS_InterpretedCrossSection");
            }
        }

        /// <summary>
        /// Updates a list of Interpreted Cross Sectional Alignments
        /// </summary>
        /// <param name="crossSections"></param>
        public void UpdateCrossSectionAlignments(List<InterpretedCrossSection> crossSections)
        {
            foreach (var crossSection in crossSections)
            {
                ServiceLocator.Persistance.Update(crossSections.ToArray());

                PersistGeometry(crossSection.Geometry, crossSection.Id, "SYS_InterpretedCrossSection");
            }
        }

        /// <summary>
        /// Gets a list of all Interpreted Surfaces of the current project, including their
        /// Correlation Lines and Boundaries
        /// </summary>
        /// <returns></returns>
        public IList<InterpretedSurface> GetInterpretedSurfaces()
        {
            // Uses NHibernate criteria on uui_Project rather than the direct SQL path, so no
            // sysAction filter is applied to surfaces here.
            DetachedCriteria criteria = DetachedCriteria.For<InterpretedSurface>()
                .Add(Restrictions.Eq("uui_Project", ServiceLocator.Manager.Project.CurrentProjectID))
                .AddOrder(Order.Asc("Name"));

            var list = ServiceLocator.Persistance.List<InterpretedSurface>(criteria);
            // Each surface triggers two more queries for its lines, so 10 surfaces cost 1 + 2 × 10
            // = 21 queries.
            foreach (var item in list)
            {
                item.CorrelationLines = this.GetInterpretedCorrelationLines(item.Id);
                item.BoundaryLines = this.GetInterpretedBoundaryLines(item.Id);
            }

            return list;
        }

        /// <summary>
        /// Gets an Interpreted surface by its Primary Key ID
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public InterpretedSurface GetInterpretedSurface(Guid id)
        {
            return ServiceLocator.Persistance.Load<InterpretedSurface>("InterpretedSurface", id);
        }

        /// <summary>
        /// Returns the non-deleted correlation lines of one surface ordered by their Order column;
        /// used both to fill surfaces and, in UpdateInterpretedSurfaces, to find stored lines to
        /// replace.
        /// </summary>
        private IList<InterpretedCorrelationLine> GetInterpretedCorrelationLines(Guid surfaceId)
        {
            SQLCriteria criteria = SQLCriteria.For<InterpretedCorrelationLine>();
            // Order is bracketed because ORDER is a reserved word in T-SQL.
            criteria.Sql = string.Format("From {0} WHERE (sysAction is NULL OR sysAction != 'delete') AND InterpretedSurface = @interpretedSurfaceId Order By [Order]", "SYS_InterpretedCorrelationLine");
            criteria.AddParameter("@interpretedSurfaceId", surfaceId);
            SetCorrelationLineProjections(ref criteria);

            return ServiceLocator.DirectSQLManager.List<InterpretedCorrelationLine>(criteria);
        }

        /// <summary>
        /// Same columns as the surface query but keyed on the cross section, with no ORDER BY, so
        /// row order is whatever the database returns.
        /// </summary>
        public IList<InterpretedCorrelationLine> GetInterpretedCorrelationLinesBasedOnAlignment(Guid alignmentId)
        {
            SQLCriteria criteria = SQLCriteria.For<InterpretedCorrelationLine>();
            criteria.Sql = string.Format("From {0} WHERE (sysAction is NULL OR sysAction != 'delete') AND InterpretedCrossSection = @interpretedCrossSectionId", "SYS_InterpretedCorrelationLine");
            criteria.AddParameter("@interpretedCrossSectionId", alignmentId);
            SetCorrelationLineProjections(ref criteria);

            return ServiceLocator.DirectSQLManager.List<InterpretedCorrelationLine>(criteria);
        }


        public void DeleteCorrelationLines(IEnumerable<InterpretedCorrelationLine> lines)
        {
            // Null or empty input is a no-op, so Delete is never called with an empty array.
            if (lines != null && lines.Count() > 0)
            {
                ServiceLocator.Persistance.Delete(lines.ToArray());
            }
        }

        /// <summary>
        /// Adds one shared column list to both correlation line queries so both return identically
        /// filled objects.
        /// </summary>
        private void SetCorrelationLineProjections(ref SQLCriteria criteria)
        {
            criteria.Projections.Add(new SQLProjection(ModelNames.GetPropertyName<Model.InterpretedData.InterpretedCorrelationLine>(x => x.Id), ModelNames.GetPropertyName<Model.InterpretedData.InterpretedCorrelationLine>(x => x.Id)));
            criteria.Projections.Add(new SQLProjection(ModelNames.GetPropertyName<Model.InterpretedData.InterpretedCorrelationLine>(x => x.Version), ModelNames.GetPropertyName<Model.InterpretedData.InterpretedCorrelationLine>(x => x.Version)));
            criteria.Projections.Add(new SQLProjection(ModelNames.GetPropertyName<Model.InterpretedData.InterpretedCorrelationLine>(x => x.CorrelationLineType), ModelNames.GetPropertyName<Model.InterpretedData.InterpretedCorrelationLine>(x => x.CorrelationLineType)));
            criteria.Projections.Add(new SQLProjection(ModelNames.GetPropertyName<Model.InterpretedData.InterpretedCorrelationLine>(x => x.Description), ModelNames.GetPropertyName<Model.InterpretedData.InterpretedCorrelationLine>(x => x.Description)));
            criteria.Projections.Add(new SQLProjection(ModelNames.GetPropertyName<Model.InterpretedData.InterpretedCorrelationLine>(x => x.MaximumDistance), ModelNames.GetPropertyName<Model.InterpretedData.InterpretedCorrelationLine>(x => x.MaximumDistance)));
            criteria.Projections.Add(new SQLProjection(ModelNames.GetPropertyName<Model.InterpretedData.InterpretedCorrelationLine>(x => x.MidOrdinateDistance), ModelNames.GetPropertyName<Model.InterpretedData.InterpretedCorrelationLine>(x => x.MidOrdinateDistance)));
            criteria.Projections.Add(new SQLProjection(ModelNames.GetPropertyName<Model.InterpretedData.InterpretedCorrelationLine>(x => x.WeedingAngle), ModelNames.GetPropertyName<Model.InterpretedData.InterpretedCorrelationLine>(x => x.WeedingAngle)));
            criteria.Projections.Add(new SQLProjection(ModelNames.GetPropertyName<Model.InterpretedData.InterpretedCorrelationLine>(x => x.WeedingDistance), ModelNames.GetPropertyName<Model.InterpretedData.InterpretedCorrelationLine>(x => x.WeedingDistance)));
            criteria.Projections.Add(new SQLProjection("[Order]", "[Order]"));
            criteria.Projections.Add(new SQLProjection(ModelNames.GetPropertyName<Model.InterpretedData.InterpretedCorrelationLine>(x => x.Geometry), ModelNames.GetPropertyName<Model.InterpretedData.InterpretedCorrelationLine>(x => x.Geometry)));
            // The two parent keys are paired as literal names; the cross-section key is what
            // UpdateInterpretedSurfaces later filters on through uui_InterpretedCrossSection.
            criteria.Projections.Add(new SQLProjection("uui_InterpretedSurface", "InterpretedSurface"));
			criteria.Projections.Add(new SQLProjection("uui_InterpretedCrossSection", "InterpretedCrossSection"));
		}

        /// <summary>
        /// Same filtering and ordering as the correlation line query, with the boundary line column
        /// list written out here.
        /// </summary>
        private IList<InterpretedBoundaryLine> GetInterpretedBoundaryLines(Guid surfaceId)
        {
            SQLCriteria criteria = SQLCriteria.For<InterpretedBoundaryLine>();
            criteria.Sql = string.Format("From {0} WHERE (sysAction is NULL OR sysAction != 'delete') AND InterpretedSurface = @interpretedSurfaceId Order By [Order]", "SYS_InterpretedBoundaryLine");
            criteria.AddParameter("@interpretedSurfaceId", surfaceId);
            criteria.Projections.Add(new SQLProjection(ModelNames.GetPropertyName<Model.InterpretedData.InterpretedBoundaryLine>(x => x.Id), ModelNames.GetPropertyName<Model.InterpretedData.InterpretedBoundaryLine>(x => x.Id)));
            criteria.Projections.Add(new SQLProjection(ModelNames.GetPropertyName<Model.InterpretedData.InterpretedBoundaryLine>(x => x.Version), ModelNames.GetPropertyName<Model.InterpretedData.InterpretedCorrelationLine>(x => x.Version)));
            criteria.Projections.Add(new SQLProjection(ModelNames.GetPropertyName<Model.InterpretedData.InterpretedBoundaryLine>(x => x.BoundaryType), ModelNames.GetPropertyName<Model.InterpretedData.InterpretedBoundaryLine>(x => x.BoundaryType)));
            criteria.Projections.Add(new SQLProjection(ModelNames.GetPropertyName<Model.InterpretedData.InterpretedBoundaryLine>(x => x.MidOrdinateDistance), ModelNames.GetPropertyName<Model.InterpretedData.InterpretedBoundaryLine>(x => x.MidOrdinateDistance)));
            criteria.Projections.Add(new SQLProjection(ModelNames.GetPropertyName<Model.InterpretedData.InterpretedBoundaryLine>(x => x.IsTrimmed), ModelNames.GetPropertyName<Model.InterpretedData.InterpretedBoundaryLine>(x => x.IsTrimmed)));
            criteria.Projections.Add(new SQLProjection("[Order]", "[Order]"));
            criteria.Projections.Add(new SQLProjection(ModelNames.GetPropertyName<Model.InterpretedData.InterpretedBoundaryLine>(x => x.Geometry), ModelNames.GetPropertyName<Model.InterpretedData.InterpretedBoundaryLine>(x => x.Geometry)));
            criteria.Projections.Add(new SQLProjection("uui_InterpretedSurface", "InterpretedSurface"));
            
            return ServiceLocator.DirectSQLManager.List<InterpretedBoundaryLine>(criteria);
        }

        /// <summary>
        /// Saves a list of interpreted surfaces (and all boundary and correlation lines if there is any)
        /// </summary>
        /// <param name="surfaces"></param>
        public void SaveInterpretedSurfaces(IEnumerable<InterpretedSurface> surfaces)
        {
            // Nothing happens for an empty sequence; surfaces is enumerated several times, once
            // per loop and again in ToArray.
            if (surfaces.Count() > 0)
            {
                foreach (Model.InterpretedData.InterpretedSurface isp in surfaces)
                {
                    // Stamps every surface with the current project before saving; .Value throws
                    // InvalidOperationException if no project is current.
                    isp.uui_Project = ServiceLocator.Manager.Project.CurrentProjectID.Value;
                }
                // Surfaces are saved before their lines; then each line batch is saved and its
                // geometry written row by row.
                ServiceLocator.Persistance.Save(surfaces.ToArray());

                foreach (Model.InterpretedData.InterpretedSurface surface in surfaces)
                {
                    // A null or empty line collection is skipped, so a surface without boundaries
                    // or correlations is still saved.
                    if (surface.BoundaryLines != null && surface.BoundaryLines.Count() > 0)
                    {
                        ServiceLocator.Persistance.Save(surface.BoundaryLines.ToArray());

                        foreach (var bdyLine in surface.BoundaryLines)
                        {
                            PersistGeometry(bdyLine.Geometry, bdyLine.Id, "SYS_InterpretedBoundaryLine");
                        }
                    }

                    if (surface.CorrelationLines != null && surface.CorrelationLines.Count() > 0)
                    {
                        ServiceLocator.Persistance.Save(surface.CorrelationLines.ToArray());
                        
                        foreach (var corrLine in surface.CorrelationLines)
                        {
                            PersistGeometry(corrLine.Geometry, corrLine.Id, "SYS_InterpretedCorrelationLine");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Updates a list of interpreted surfaces (and all boundary and correlation lines if there is any) - 
        /// first it deletes the boundary lines of the surface and its correlation lines on the given alignments before saving
        /// </summary>
        /// <param name="surfaces"></param>
        public void UpdateInterpretedSurfaces(IEnumerable<InterpretedSurface> surfaces, HashSet<Guid?> alignmentIds)
        {
            // Surfaces are updated in one batch first; their lines are then replaced surface by
            // surface below.
            ServiceLocator.Persistance.Update(surfaces.ToArray());

            foreach (var surface in surfaces)
            {
                // All stored boundary lines of the surface are deleted unconditionally and the
                // supplied ones re-saved, so boundaries are replaced wholesale.
                var boundaries = this.GetInterpretedBoundaryLines(surface.Id);
                if (boundaries.Count > 0)
                {
                    ServiceLocator.Persistance.Delete(boundaries.ToArray());
                }

                // To avoid needlessly increasing the versions numbers of the correlation lines, if they haven't changed, we 
                // need to filter out the correlationlines coming from the UI layer that relate to the alignments for which we 
                // need to update the versions numbers
                var previousCorrelationLines =
                    this.GetInterpretedCorrelationLines(surface.Id)
                        .Where(x => alignmentIds.Contains(x.uui_InterpretedCrossSection));
                // Stored lines on alignments outside alignmentIds never enter
                // previousCorrelationLines, so they are neither compared nor deleted. Example:
                // stored lines on alignments A and B with alignmentIds {A} deletes only A's lines,
                // while every supplied line is still saved.
                var newCorrelationLines = surface.CorrelationLines;
                if (newCorrelationLines != null)
                {
                    // Both variables are passed by ref; when any version is copied they come back
                    // as materialized lists instead of the lazy Where query.
                    RevertVersionNumberForUnchangedLines(ref previousCorrelationLines, ref newCorrelationLines);
                }
              
                // Count() and ToArray() each enumerate the sequence; while it is still the Where
                // query, the already loaded list is filtered again in memory, not re-queried.
                if (previousCorrelationLines.Count() > 0)
                {
                    // Stored lines are deleted before the supplied ones are saved.
                    ServiceLocator.Persistance.Delete(previousCorrelationLines.ToArray());
                }

				if (surface.BoundaryLines != null && surface.BoundaryLines.Count() > 0)
				{
					ServiceLocator.Persistance.Save(surface.BoundaryLines.ToArray());

					foreach (var bdyLine in surface.BoundaryLines)
					{
						PersistGeometry(bdyLine.Geometry, bdyLine.Id, "SYS_InterpretedBoundaryLine");
					}
				}

				// Supplied lines are saved with whatever Version they now carry, including
				// versions copied from matching stored lines.
				if (newCorrelationLines != null && newCorrelationLines.Count() > 0)
                {
                    ServiceLocator.Persistance.Save(newCorrelationLines.ToArray());

                    foreach (var corrLine in newCorrelationLines)
                    {
                        PersistGeometry(corrLine.Geometry, corrLine.Id, "SYS_InterpretedCorrelationLine");
                    }
                }
            }
        }

        /// <summary>
        /// For each supplied line, looks for a stored line with equal geometry and identical Z
        /// values and copies the stored Version onto it, so saving an unchanged line keeps its
        /// version. Both lists are walked from the end, and the first match for a supplied line
        /// ends its search.
        /// </summary>
        private void RevertVersionNumberForUnchangedLines(ref IEnumerable<InterpretedCorrelationLine> oldCorrelationLines, ref IEnumerable<InterpretedCorrelationLine> newCorrelationLines)
        {
			var versionsChanged = false;
            var oldLines = new List<InterpretedCorrelationLine>(oldCorrelationLines);
            var newLines = new List<InterpretedCorrelationLine>(newCorrelationLines);

            for (int i = newLines.Count - 1; i >= 0; i--)
            {
                for (int j = oldLines.Count - 1; j >= 0; j--)
                {
                    // Macro work - Check if the corr lines have the same geometry at all
                    if (newLines[i].Geometry.STEquals(oldLines[j].Geometry))
                    {
                        // Micro work -  If the geometries are the same potentially each individual 
                        // points have changed in elevation
                        var hasChanged = false;
                        // STPointN is 1-based, hence index + 1: for a 3-point line, index 0 to 2
                        // reads points 1 to 3.
                        for (var index = 0; index < (newLines[i].Geometry.STNumPoints()); index++)
                        {
                            var z = newLines[i].Geometry.STPointN(index + 1).Z;
                            // One differing Z marks the pair as changed; for example Z values 10,
                            // 12, 15 against 10, 12, 16 fail at the third point.
                            if (!z.Equals(oldLines[j].Geometry.STPointN(index + 1).Z))
                            {
                                hasChanged = true;
                                break;
                            }
                        }

                        if (!hasChanged)
                        {
                            // Only the version is taken from the stored line; every other value,
                            // geometry included, stays as supplied.
                            newLines[i].Version = oldLines[j].Version;
							versionsChanged = true;
                            break;
                        }
                    } 
                }
            }

			// The ref parameters are replaced only when a version was copied; otherwise callers
			// keep their original sequences.
			if (versionsChanged)
			{
				// Assigned the changed corrLines back 
				oldCorrelationLines = oldLines;
				newCorrelationLines = newLines;
			}
		}

        /// <summary>
        /// Writes a geometry into the Geometry column of the row with the given Id. The table name
        /// is formatted into the SQL while geometry and id go as parameters, and every caller here
        /// passes a literal table name.
        /// </summary>
        private void PersistGeometry(Microsoft.SqlServer.Types.SqlGeometry geometry, Guid id, string tableName)
        {
            var directSql = new DirectSQLQuery(
            string.Format("Update {0} SET Geometry = @geometry WHERE Id = @id", tableName));
            directSql.AddParameter("@geometry", geometry);
            directSql.AddParameter("@id", id);
            // Runs at once as a single non-query, one statement per geometry.
            ServiceLocator.DirectSQLManager.ExecuteNonQuery(directSql);
        }
    }
}
