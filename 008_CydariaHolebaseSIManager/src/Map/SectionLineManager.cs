/*
 * Reads and writes section lines in the SYS_SectionLine table with hand-written SQL run through
 * ServiceLocator.DirectSQLManager. The reads, the insert and the update all use the current
 * project ID. Reads map selected columns onto SectionLine properties by projection and hide rows
 * whose sysAction is 'delete'. Saving chooses insert or update by asking the model manager whether
 * the object is already persisted, and removal is a soft delete that sets sysAction so the reads
 * stop returning the row.
 */
using System;
using System.Collections.Generic;
using Cydaria.HolebaseSI.Model.Persistance;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model.Map;
using Cydaria.HolebaseSI.Manager.IOC;
using Microsoft.SqlServer.Types;

namespace Cydaria.HolebaseSI.Manager.Map
{
    public class SectionLineManager
    {
        /// <summary>
        /// tableName is formatted into the statement text, so it must name a table with Id and
        /// Geometry columns; only the geometry and the id are sent as parameters. An id that
        /// matches no row updates nothing.
        /// </summary>
        public void PersistGeometry(SqlGeometry geometry, Guid id, string tableName)
        {
            var query = new DirectSQLQuery(string.Format(@"Update {0} SET Geometry = @geometry WHERE Id = @id", tableName));
            query.AddParameter("@geometry", geometry);
            query.AddParameter("@id", id);
            ServiceLocator.DirectSQLManager.ExecuteNonQuery(query);
        }

        /// <summary>
        /// Returns the current project's section lines that are not soft-deleted, ordered by Name.
        /// </summary>
        public IList<SectionLine> GetSectionLines()
        {

            var sqlCrit = SQLCriteria.For<SectionLine>();

            // The IS NULL test is needed because comparing NULL with != 'delete' is not true in
            // SQL, so rows whose sysAction was never set would otherwise be dropped.
            sqlCrit.Sql = @"From SYS_SectionLine" +
                            @" WHERE (sysAction is NULL OR sysAction != 'delete')" +
                            @" AND Project = @projectId" +
                            @" Order By Name";

            sqlCrit.AddParameter("@projectId", ServiceLocator.Manager.Project.CurrentProjectID);

            // Each projection selects the column named after a SectionLine property into that
            // property, so the table's columns must match the property names. Unlike
            // GetSectionLine, this list also loads the four sys audit fields.
            sqlCrit.Projections.Add(new SQLProjection(ModelNames.GetPropertyName<SectionLine>(x => x.sysAction), ModelNames.GetPropertyName<SectionLine>(x => x.sysAction)));
            sqlCrit.Projections.Add(new SQLProjection(ModelNames.GetPropertyName<SectionLine>(x => x.sysActionDesc), ModelNames.GetPropertyName<SectionLine>(x => x.sysActionDesc)));
            sqlCrit.Projections.Add(new SQLProjection(ModelNames.GetPropertyName<SectionLine>(x => x.sysDate), ModelNames.GetPropertyName<SectionLine>(x => x.sysDate)));
            sqlCrit.Projections.Add(new SQLProjection(ModelNames.GetPropertyName<SectionLine>(x => x.sysUser), ModelNames.GetPropertyName<SectionLine>(x => x.sysUser)));
            sqlCrit.Projections.Add(new SQLProjection(ModelNames.GetPropertyName<SectionLine>(x => x.Id), ModelNames.GetPropertyName<SectionLine>(x => x.Id)));
            sqlCrit.Projections.Add(new SQLProjection(ModelNames.GetPropertyName<SectionLine>(x => x.Name), ModelNames.GetPropertyName<SectionLine>(x => x.Name)));
            sqlCrit.Projections.Add(new SQLProjection(ModelNames.GetPropertyName<SectionLine>(x => x.Source), ModelNames.GetPropertyName<SectionLine>(x => x.Source)));
            sqlCrit.Projections.Add(new SQLProjection(ModelNames.GetPropertyName<SectionLine>(x => x.Geometry), ModelNames.GetPropertyName<SectionLine>(x => x.Geometry)));
            sqlCrit.Projections.Add(new SQLProjection(ModelNames.GetPropertyName<SectionLine>(x => x.Buffer), ModelNames.GetPropertyName<SectionLine>(x => x.Buffer)));
            sqlCrit.Projections.Add(new SQLProjection(ModelNames.GetPropertyName<SectionLine>(x => x.Chainage), ModelNames.GetPropertyName<SectionLine>(x => x.Chainage)));
            sqlCrit.Projections.Add(new SQLProjection(ModelNames.GetPropertyName<SectionLine>(x => x.Colour), ModelNames.GetPropertyName<SectionLine>(x => x.Colour)));
            sqlCrit.Projections.Add(new SQLProjection(ModelNames.GetPropertyName<SectionLine>(x => x.Direction), ModelNames.GetPropertyName<SectionLine>(x => x.Direction)));
            sqlCrit.Projections.Add(new SQLProjection("uui_Project", "Project"));

            return ServiceLocator.DirectSQLManager.List<SectionLine>(sqlCrit);
        }

        /// <summary>
        /// Loads one non-deleted section line by id. A row from another project or one marked
        /// deleted is excluded by the WHERE clause, and the sys audit fields are not projected.
        /// </summary>
        public SectionLine GetSectionLine(Guid id)
        {
            var sqlCrit = SQLCriteria.For<SectionLine>();

            sqlCrit.Sql = @"From SYS_SectionLine" +
                            @" WHERE (sysAction is NULL OR sysAction != 'delete')" +
                            @"AND Project = @projectId AND Id = @id ";

            sqlCrit.AddParameter("@projectId", ServiceLocator.Manager.Project.CurrentProjectID);
            sqlCrit.AddParameter("@id", id);
            
            sqlCrit.Projections.Add(new SQLProjection(ModelNames.GetPropertyName<SectionLine>(x => x.Id), ModelNames.GetPropertyName<SectionLine>(x => x.Id)));
            sqlCrit.Projections.Add(new SQLProjection(ModelNames.GetPropertyName<SectionLine>(x => x.Name), ModelNames.GetPropertyName<SectionLine>(x => x.Name)));
            sqlCrit.Projections.Add(new SQLProjection(ModelNames.GetPropertyName<SectionLine>(x => x.Source), ModelNames.GetPropertyName<SectionLine>(x => x.Source)));
            sqlCrit.Projections.Add(new SQLProjection(ModelNames.GetPropertyName<SectionLine>(x => x.Geometry), ModelNames.GetPropertyName<SectionLine>(x => x.Geometry)));
            sqlCrit.Projections.Add(new SQLProjection(ModelNames.GetPropertyName<SectionLine>(x => x.Buffer), ModelNames.GetPropertyName<SectionLine>(x => x.Buffer)));
            sqlCrit.Projections.Add(new SQLProjection(ModelNames.GetPropertyName<SectionLine>(x => x.Chainage), ModelNames.GetPropertyName<SectionLine>(x => x.Chainage)));
            sqlCrit.Projections.Add(new SQLProjection(ModelNames.GetPropertyName<SectionLine>(x => x.Colour), ModelNames.GetPropertyName<SectionLine>(x => x.Colour)));
            sqlCrit.Projections.Add(new SQLProjection(ModelNames.GetPropertyName<SectionLine>(x => x.Direction), ModelNames.GetPropertyName<SectionLine>(x => x.Direction)));
            sqlCrit.Projections.Add(new SQLProjection("uui_Project", "Project"));

            return ServiceLocator.DirectSQLManager.Load<SectionLine>(sqlCrit);
        }

        public void SaveSectionLine(SectionLine sectionLine)
        {
            // The object is updated when the model manager says it is already persisted and
            // inserted otherwise.
            var saveMethod = ServiceLocator.Manager.Model.IsAlreadyPersisted(sectionLine) ?
                (Action<SectionLine>)UpdateSectionLine :
                (Action<SectionLine>)InsertSectionLine;

            saveMethod(sectionLine);
            // sysDate is set to local time only after the statement runs, and neither statement
            // writes it, so it changes on the in-memory object only; if the statement throws,
            // sysDate keeps its old value.
            sectionLine.sysDate = DateTime.Now;
        }

        /// <summary>
        /// Inserts with the caller-supplied Id and the current project ID, ignoring any Project
        /// value on the object; sysAction is not in the column list.
        /// </summary>
        public void InsertSectionLine(SectionLine sectionLine)
        {
            // The table name is a fixed literal passed through string.Format, so the statement is
            // the same as if it were written inline.
            var query = new DirectSQLQuery(string.Format(@"INSERT INTO {0} (Id, Geometry, Name, Source, Buffer, Chainage, Colour, Direction, Project)VALUES (@id, @geometry, @name, @source, @buffer, @chainage, @colour, @direction, @project)", "SYS_SectionLine"));

            query.AddParameter("@id", sectionLine.Id);
            query.AddParameter("@geometry", sectionLine.Geometry);
            query.AddParameter("@name", sectionLine.Name);
            query.AddParameter("@source", sectionLine.Source);
            query.AddParameter("@buffer", sectionLine.Buffer);
            query.AddParameter("@chainage", sectionLine.Chainage);
            query.AddParameter("@colour", sectionLine.Colour);
            query.AddParameter("@direction", sectionLine.Direction);
            query.AddParameter("@project", ServiceLocator.Manager.Project.CurrentProjectID);

            ServiceLocator.DirectSQLManager.ExecuteNonQuery(query);
        }

        /// <summary>
        /// Overwrites every editable column of the row with the given Id, including Project, which
        /// is set to the current project ID. sysAction is left untouched, so updating a
        /// soft-deleted row leaves it deleted.
        /// </summary>
        public void UpdateSectionLine(SectionLine sectionLine)
        {
            var query = new DirectSQLQuery(string.Format(@"UPDATE {0} SET Geometry = @geometry,Name = @name, Source = @source, Buffer = @buffer, Chainage = @chainage, Colour = @colour, Direction = @direction, Project = @project WHERE Id = @id", "SYS_SectionLine"));

            query.AddParameter("@id", sectionLine.Id);
            query.AddParameter("@geometry", sectionLine.Geometry);
            query.AddParameter("@name", sectionLine.Name);
            query.AddParameter("@source", sectionLine.Source);
            query.AddParameter("@buffer", sectionLine.Buffer);
            query.AddParameter("@chainage", sectionLine.Chainage);
            query.AddParameter("@colour", sectionLine.Colour);
            query.AddParameter("@direction", sectionLine.Direction);
            query.AddParameter("@project", ServiceLocator.Manager.Project.CurrentProjectID);

            ServiceLocator.DirectSQLManager.ExecuteNonQuery(query);
        }
        /// <summary>
        /// Soft-deletes by the object's Id; the object's own sysAction is not changed.
        /// </summary>
        public void RemoveSectionLine(SectionLine sectionLine)
        {
           RemoveSectionLine(sectionLine.Id);
        }

        /// <summary>
        /// Marks the row rather than deleting it, so both read methods skip it from then on. No
        /// project filter is applied, so whatever row has this Id is marked, and a second call
        /// writes the same value again.
        /// </summary>
        public void RemoveSectionLine(Guid id)
        {
            var query = new DirectSQLQuery(string.Format(@"UPDATE {0} SET sysAction = @sysAction WHERE Id = @id", "SYS_SectionLine"));
            
            query.AddParameter("@id", id);
            query.AddParameter("@sysAction", "delete");

            ServiceLocator.DirectSQLManager.ExecuteNonQuery(query);
        }
    }
}
