/*
 * Stores paper sizes and drawing scales through the direct SQL manager. Each scale query starts
 * from the same criteria, which hides rows whose sysAction marks them as deleted. AddScale first
 * calls ValidiateAddScale to reject a numerator and denominator pair that is already stored. Paper
 * sizes and scale deletes go straight to the manager with no check.
 */
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack.PaperSettings;
using Cydaria.HolebaseSI.Model.Persistance;
using System.Collections.Generic;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.PaperSettings
{
    public class PaperSettingsCPM
    {
        public void AddPaperSize(PaperSize paperSize)
        {
            ServiceLocator.DirectSQLManager.Insert(paperSize);
        }
        
        public void AddScale(Scale scale)
        {
            // Throwing before the insert leaves the table unchanged when validation fails.
            ValidationErrors validationErrors = ValidiateAddScale(scale);

            if (validationErrors.HasValidationErrors)
            {
                throw new HBValidationFailedException("Validation failed saving scale", validationErrors);
            }

            ServiceLocator.DirectSQLManager.Insert(scale);
        }

        public void DeleteScale(Scale scale)
        {
            ServiceLocator.DirectSQLManager.Delete(scale);
        }

        public ValidationErrors ValidiateAddScale(Scale scale)
        {
            ValidationErrors validationErrors = new ValidationErrors();

            // The conditions below use the alias "s", so they depend on GetScalesCriteria keeping
            // its default alias.
            SQLCriteria criteria = this.GetScalesCriteria();
             
            criteria.AddWhere("s.Numerator", scale.Numerator, true);
            criteria.AddWhere("s.Denominator", scale.Denominator, true);
            // The count projection makes Load<int> return the number of matching live scales
            // rather than a scale row.
            criteria.Projections.Add(new SQLProjection("count", "count(s.Id)"));

            // For example, adding 1:100 when a live 1:100 row exists gives a count of 1, so the
            // error is added; a row marked deleted is not counted.
            if (ServiceLocator.DirectSQLManager.Load<int>(criteria) != 0)
            {
                validationErrors.Add(new ValidationError("Scale already exists"));
            }

            return validationErrors;
        }

        public IList<Scale> GetScales()
        {
            SQLCriteria criteria = this.GetScalesCriteria();
            // Sorting is by numerator first, so 1:50 comes before 1:100 and 2:1 comes after both.
            criteria.AddOrder("s.Numerator");
            criteria.AddOrder("s.Denominator");
            return ServiceLocator.DirectSQLManager.List<Scale>(criteria);
        }

        public IList<PaperSize> GetPaperSizes()
        {
            SQLCriteria criteria = SQLCriteria.For<PaperSize>("p");
            criteria.AddWhere("(p.sysAction is null or p.sysAction != 'delete')");
            criteria.AddOrder("p.Name");

            return ServiceLocator.DirectSQLManager.List<PaperSize>(criteria);
        }

        private SQLCriteria GetScalesCriteria(string tableAlias = "s")
        {
            SQLCriteria criteria = SQLCriteria.For<Scale>(tableAlias);
            // Rows with a null sysAction count as live, so both null and any value other than
            // 'delete' pass.
            criteria.AddWhere("(" + tableAlias + ".sysAction is null or " + tableAlias + ".sysAction != 'delete')");

            return criteria;
        }

    }
}
