/*
 * Seeds sample borehole data for one fixed location in the current project. It finds the Location
 * with ID "BHA9002" and numbers that location's monitoring installation records in ascending
 * Distance order. It then saves two slotted pipe-work intervals and one water strike, all linked
 * to that location. CurrentProjectID must have a value before AddPipe runs, and the location
 * lookup must return at least one row.
 */
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model.Dynamic;
using NHibernate.Criterion;
using System;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs
{
    public class AddPipeTestClass
    {
        public void AddPipe()
        {
            var loc = DetachedCriteria.ForEntityName(ModelNames.Location.EntityName)
                .Add(Restrictions.Eq(ModelNames.PROJECT_ID_PROPERTY_NAME, ServiceLocator.Manager.Project.CurrentProjectID.Value))
                .Add(Restrictions.Eq(ModelNames.Location.LOCATION_ID, "BHA9002"));

            // Takes the first match, and an empty result makes the [0] index throw; this row's Id
            // is the key that every record below links to.
            var loca = ServiceLocator.Persistance.List<DynamicModel>(loc)[0];

            var pipeiquery = DetachedCriteria
                .ForEntityName("MonitoringInstallationsAndInstruments")
                .Add(Restrictions.Eq(ModelNames.PROJECT_ID_PROPERTY_NAME, ServiceLocator.Manager.Project.CurrentProjectID.Value))
                .Add(Restrictions.Eq(ModelNames.Location.EntityName,loca.Id))
                .AddOrder(Order.Asc("Distance"));

            var pipes = ServiceLocator.Persistance.List<DynamicModel>(pipeiquery);
            // Gives each installation a 1-based PipeReference in Distance order, so the nearest
            // gets 1, the next 2, and so on.
            for (int x = 0; x < pipes.Count; x++)
            {                
                pipes[x]["PipeReference"] = (x + 1);
            }

            var pipe = new DynamicModel("MonitoringInstallationPipeWork");
            pipe[ModelNames.PROJECT_ID_PROPERTY_NAME] = ServiceLocator.Manager.Project.CurrentProjectID.Value;
            pipe["uui_" + ModelNames.Location.EntityName] = loca.Id;
            pipe["PipeReference"] = 1;
            pipe["DepthBase"] = 5.50;
            pipe["DepthTop"] = 3;
            // Stores the pick list ID that matches the value SLOTTED on the uui_PipeType property
            // of the pipe-work type, rather than the text itself.
            pipe["uui_PipeType"] = ServiceLocator.CPM.PickList.GetPickListIDFromValue(ServiceLocator.CPM.Model.GetProperty(pipe.Type, "uui_PipeType"), "SLOTTED");

            var pipe1 = new DynamicModel("MonitoringInstallationPipeWork");
            pipe1[ModelNames.PROJECT_ID_PROPERTY_NAME] = ServiceLocator.Manager.Project.CurrentProjectID.Value;
            pipe1["uui_" + ModelNames.Location.EntityName] = loca.Id;
            pipe1["PipeReference"] = 2;
            pipe1["DepthBase"] = 15;
            pipe1["DepthTop"] = 10;
            pipe1["uui_PipeType"] = ServiceLocator.CPM.PickList.GetPickListIDFromValue(ServiceLocator.CPM.Model.GetProperty(pipe.Type, "uui_PipeType"), "SLOTTED");
            
            ServiceLocator.Persistance.Save(pipe);
            ServiceLocator.Persistance.Save(pipe1);

            var strike = new DynamicModel("WaterStrikeGeneral");
            strike[ModelNames.PROJECT_ID_PROPERTY_NAME] = ServiceLocator.Manager.Project.CurrentProjectID.Value;
            strike["uui_" + ModelNames.Location.EntityName] = loca.Id;
            strike["DateTime"] = DateTime.Now;
            strike["DepthCasing"] = 6;
            strike["DepthSealed"] = 13;
            strike["DepthStrike"] = 6.50;
            ServiceLocator.Persistance.Save(strike);
        }
    }
}
