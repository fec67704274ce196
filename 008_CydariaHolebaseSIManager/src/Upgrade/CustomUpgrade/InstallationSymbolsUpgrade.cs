/*
 * Registers monitoring installation and instrument types in the configuration pack during an
 * upgrade. It adds vector symbols from a text resource, creates a fixed set of picklist entries
 * for the InstrumentType property of MonitoringInstallationsAndInstruments, and then links those
 * entries to symbol ids by symbol name. ImportInstallationSymbolsToConfigPack drives the order:
 * symbols first, then picklists, then AttachInstallationSymbols, whose lookups need the symbols
 * already present. The class keeps no state of its own; everything is read and written through
 * ServiceLocator.CPM.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.VectorSymbols;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Upgrade.CustomUpgrade;
using Cydaria.HolebaseSI.Model;
using log4net;
using System.Reflection;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.PickListGroup;
using Cydaria.HolebaseSI.Upgrade;

namespace Cydaria.HolebaseSI.Manager.Upgrade.CustomUpgrade {
    public static class InstallationSymbolsUpgrade {
        /// <summary>
        /// Reads a named resource stream fully into one string; both the stream and the reader are
        /// disposed by the using blocks even if reading throws. If the locator returns a null
        /// stream, the StreamReader constructor throws ArgumentNullException, so the null initial
        /// value is never returned.
        /// </summary>
        public static string GetResourceAsString(string resourceName) {
            string strResultString = null;
            using (var stream = ServiceLocator.GetResourceStream(resourceName)) {
                using (var reader = new StreamReader(stream)) {
                    strResultString = reader.ReadToEnd();
                }
            }
            return strResultString;
        }

        /// <summary>
        /// Returns the full text of the MonitoringInstruments.xaml resource, read through
        /// GetResourceAsString.
        /// </summary>
        public static string GetInstallationInstruments() {
            return GetResourceAsString("MonitoringInstruments.xaml");
        }

        /// <summary>
        /// instruments is raw symbol text handed to AddSymbols, while instrumentList holds the
        /// symbol names later used to build the name-to-symbol map in AttachInstallationSymbols.
        /// </summary>
        public static void ImportInstallationSymbolsToConfigPack(List<string> instrumentList, string instruments) {
            //import installation type picklists with snippets

            PropertyDefinition propertyDefinition = ServiceLocator.CPM.Model.GetProperty("MonitoringInstallationsAndInstruments", "InstrumentType");
            
            // When the property is not defined, the method returns without adding symbols, adding
            // picklists or attaching symbols, and reports nothing.
            if (propertyDefinition != null) {
                // Symbols must be added before AttachInstallationSymbols runs, because that step
                // looks them up by name and reads their ids.
                ServiceLocator.CPM.VectorSymbols.AddSymbols(instruments);
                // The group definition is passed into every new PickList built by
                // GetPicklistsForInstallationSymbols.
                PickListGroupDefinition groupDefinition = ServiceLocator.CPM.PickList.GetGroupDefinition(propertyDefinition);
                // This snapshot is taken once before the loop, so entries added inside the loop
                // are not in it; duplicates are avoided only because the fixed list has unique
                // values.
                PickList[] existingPicklists = ServiceLocator.CPM.PickList.GetPickListsForProperty(propertyDefinition);

                //add snippets picklist
                 foreach (PickList newPicklist in GetPicklistsForInstallationSymbols(groupDefinition)) {
                     // Check for a picklist
                     var matchingPick = existingPicklists.FirstOrDefault(x => x.Value.Equals(newPicklist.Value));
                     // Matching is by Value alone, for example "EPCE", and an existing entry is
                     // left as it is. Running the upgrade again therefore adds nothing new, but it
                     // also leaves the text of an existing entry unchanged.
                     if (matchingPick == null) {

                         // set configdpackid on the picklist
                         ServiceLocator.CPM.Manager.SetConfigPackId(newPicklist);
                         // ensure that CPM version of the picklist is updated, if the picklist has been amended in a project.
                         var projectUsageOfPicklist = ServiceLocator.CPM.PickList.GetProjectsWhichContainPickList(newPicklist);
                         // If any project already holds this picklist, the project version is
                         // merged into the pack instead of adding the fresh entry. A failed merge
                         // throws UpgradeException, which stops the remaining entries and skips
                         // AttachInstallationSymbols.
                         if ((projectUsageOfPicklist != null) && (projectUsageOfPicklist.Count>0)) {
                             // in project usage, so update from project
                             if (!ServiceLocator.CPM.PickList.MergePickListFromProjects(newPicklist))
                                 throw new UpgradeException(UpgradeException.ErrorType.ErrorExecutingScript,
                                          string.Format("Failed to merge project picklist to CPM. Picklist value: {0}",
                                                        newPicklist.Value));
                         }
                         else
                             ServiceLocator.CPM.PickList.AddPickList(newPicklist);
                     }
                    
                 }
                //fill bpicklist values which correspond to installation symbols
                 AttachInstallationSymbols(propertyDefinition, instrumentList);
            }
        }

        /// <summary>
        /// Sets symbol ids on every picklist of the property according to its Value code and saves
        /// each changed entry with UpdatePickList. Depending on the group, a code gets a main
        /// symbol (uui_VectorSymbol), a top symbol (uui_VectorSymbolTop), a connector
        /// (uui_VectorSymbolConnector), or a mix of these. Codes not listed, such as "TS", are not
        /// modified or saved.
        /// </summary>
        public static void AttachInstallationSymbols(PropertyDefinition installationsProperty, IEnumerable<string> instrumentList) {

            var installationPicklists = ServiceLocator.CPM.PickList.GetPickListsForProperty(installationsProperty);
            var vectorSymbolsMap = ServiceLocator.CPM.VectorSymbols.GetPointVectorsMap(instrumentList); 
            // The guard only checks for a null or empty map. Each name indexed below must
            // therefore be a key in the map, and those names all appear in
            // GetInstallationVectorSymbolNames.
            if (installationPicklists != null && vectorSymbolsMap != null && vectorSymbolsMap.Count > 0) {
                foreach (var installationPicklist in installationPicklists) {
                    if (installationPicklist.Value == "EPCE" || installationPicklist.Value == "EPCH" || installationPicklist.Value == "EPCP") {
                        // Symbol is cast to Entity to read its Id. For example, an "EPCH" entry
                        // gets the Embedment Pressure Cell id as its main symbol and the
                        // Connector1 id as its connector.
                        installationPicklist.uui_VectorSymbol = ((Entity)vectorSymbolsMap["Embedment Pressure Cell"].Symbol).Id;
                        installationPicklist.uui_VectorSymbolConnector = ((Entity)vectorSymbolsMap["Connector1"].Symbol).Id;
                        ServiceLocator.CPM.PickList.UpdatePickList(installationPicklist);
                    }
                    else if (installationPicklist.Value == "EPIE" || installationPicklist.Value == "HPIE" || installationPicklist.Value == "PPIE") {
                        // Piezometer codes store their symbol in uui_VectorSymbolTop rather than
                        // uui_VectorSymbol, so any main symbol already set stays as it is. They
                        // take Connector3 as the connector.
                        installationPicklist.uui_VectorSymbolTop = ((Entity)vectorSymbolsMap["Piezometer"].Symbol).Id;
                        installationPicklist.uui_VectorSymbolConnector = ((Entity)vectorSymbolsMap["Connector3"].Symbol).Id;
                        ServiceLocator.CPM.PickList.UpdatePickList(installationPicklist);
                    }
                    else if (installationPicklist.Value == "ESET" || installationPicklist.Value == "ETM" || installationPicklist.Value == "ETR" ||
                                installationPicklist.Value == "ETT" || installationPicklist.Value == "HSET") {
                        // Extensometer and settlement codes get only a main symbol; their
                        // connector field is not touched.
                        installationPicklist.uui_VectorSymbol = ((Entity)vectorSymbolsMap["Extensometer"].Symbol).Id;
                        ServiceLocator.CPM.PickList.UpdatePickList(installationPicklist);
                    }
                    else if (installationPicklist.Value == "GMP") {
                        // "GMP" gets only the Gas Monitoring Point main symbol.
                        installationPicklist.uui_VectorSymbol = ((Entity)vectorSymbolsMap["Gas Monitoring Point"].Symbol).Id;
                        ServiceLocator.CPM.PickList.UpdatePickList(installationPicklist);
                    }
                    else if (installationPicklist.Value == "GWMP") {
                        // "GWMP" gets only the Ground Water Monitoring Point main symbol.
                        installationPicklist.uui_VectorSymbol = ((Entity)vectorSymbolsMap["Ground Water Monitoring Point"].Symbol).Id;
                        ServiceLocator.CPM.PickList.UpdatePickList(installationPicklist);
                    }
                    else if (installationPicklist.Value == "ICE" || installationPicklist.Value == "ICM" || installationPicklist.Value == "TMB" ||
                                installationPicklist.Value == "TMU") {
                        // Tiltmeter codes "TMB" and "TMU" share the Inclinometer symbol and the
                        // Connector1 connector with "ICE" and "ICM".
                        installationPicklist.uui_VectorSymbol = ((Entity)vectorSymbolsMap["Inclinometer"].Symbol).Id;
                        installationPicklist.uui_VectorSymbolConnector = ((Entity)vectorSymbolsMap["Connector1"].Symbol).Id;
                        ServiceLocator.CPM.PickList.UpdatePickList(installationPicklist);
                    }
                    else if (installationPicklist.Value == "IPCE" || installationPicklist.Value == "IPCH" || installationPicklist.Value == "IPCP") {
                        // Interface pressure cells use the same Connector1 connector as embedment
                        // pressure cells but a different main symbol.
                        installationPicklist.uui_VectorSymbol = ((Entity)vectorSymbolsMap["Interface Pressure Cell"].Symbol).Id;
                        installationPicklist.uui_VectorSymbolConnector = ((Entity)vectorSymbolsMap["Connector1"].Symbol).Id;
                        ServiceLocator.CPM.PickList.UpdatePickList(installationPicklist);
                    }
                    else if (installationPicklist.Value == "SG") {
                        // "SG" gets only the Strain Gauge main symbol.
                        installationPicklist.uui_VectorSymbol = ((Entity)vectorSymbolsMap["Strain Gauge"].Symbol).Id;
                        ServiceLocator.CPM.PickList.UpdatePickList(installationPicklist);
                    }
                    else if (installationPicklist.Value == "SP" || installationPicklist.Value == "SPIE") {
                        // Standpipe codes get only the Connector2 connector; no main or top symbol
                        // is set for them.
                        installationPicklist.uui_VectorSymbolConnector = ((Entity)vectorSymbolsMap["Connector2"].Symbol).Id;
                        ServiceLocator.CPM.PickList.UpdatePickList(installationPicklist);
                    }
                    else if (installationPicklist.Value == "TP") {
                        // "TP" gets only the Temperature Measuring Point main symbol.
                        installationPicklist.uui_VectorSymbol = ((Entity)vectorSymbolsMap["Temperature Measuring Point"].Symbol).Id;
                        ServiceLocator.CPM.PickList.UpdatePickList(installationPicklist);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a new list of 25 entries on each call, each with a code, a display text, the
        /// given group and a fixed Guid, so every call yields entries with the same ids. Because
        /// the list is new each time, the SetConfigPackId changes made during an import do not
        /// carry over to later calls. Several codes share a display text, such as the three
        /// pressure-cell variants.
        /// </summary>
        public static IEnumerable<PickList> GetPicklistsForInstallationSymbols(PickListGroupDefinition groupDefinition) {
            return new List<PickList> {
                new PickList("EPCE", "Embedment pressure cell", groupDefinition, new Guid("48f361b2-05ca-e311-988b-000c2969ca23")),
                new PickList("EPCH", "Embedment pressure cell", groupDefinition, new Guid("ccf161b2-05ca-e311-988b-000c2969ca23")),
                new PickList("EPCP", "Embedment pressure cell", groupDefinition, new Guid("7ef361b2-05ca-e311-988b-000c2969ca23")),
                new PickList("EPIE", "Electronic Piezometer", groupDefinition, new Guid("7ef861b2-05ca-e311-988b-000c2969ca23")),
                new PickList("ESET", "Electronic settlement cell/gauges", groupDefinition, new Guid("6efa61b2-05ca-e311-988b-000c2969ca23")),
                new PickList("ETM", "Magnetic Extensometer", groupDefinition, new Guid("fef461b2-05ca-e311-988b-000c2969ca23")),
                new PickList("ETR", "Rod Extensometer", groupDefinition, new Guid("58fb61b2-05ca-e311-988b-000c2969ca23")),
                new PickList("ETT", "Tape Extensometer", groupDefinition, new Guid("06f961b2-05ca-e311-988b-000c2969ca23")),
                new PickList("GMP", "Gas monitoring point", groupDefinition, new Guid("80fd61b2-05ca-e311-988b-000c2969ca23")),
                new PickList("GWMP", "Groundwater monitoring point", groupDefinition, new Guid("d2fb61b2-05ca-e311-988b-000c2969ca23")),
                new PickList("HPIE", "Hydraulic piezometer", groupDefinition, new Guid("f6f161b2-05ca-e311-988b-000c2969ca23")),
                new PickList("HSET", "Hydraulic settlement cell/gauges", groupDefinition, new Guid("82f361b2-05ca-e311-988b-000c2969ca23")),
                new PickList("ICE", "Inclinometer", groupDefinition, new Guid("24f261b2-05ca-e311-988b-000c2969ca23")),
                new PickList("ICM", "Inclinometer - Manual", groupDefinition, new Guid("3afc61b2-05ca-e311-988b-000c2969ca23")),
                new PickList("IPCE", "Interface pressure cell", groupDefinition, new Guid("bcf261b2-05ca-e311-988b-000c2969ca23")),
                new PickList("IPCH", "Interface pressure cell", groupDefinition, new Guid("96fd61b2-05ca-e311-988b-000c2969ca23")),
                new PickList("IPCP", "Interface pressure cell", groupDefinition, new Guid("1af361b2-05ca-e311-988b-000c2969ca23")),
                new PickList("PPIE", "Pneumatic Piezometer", groupDefinition, new Guid("16fb61b2-05ca-e311-988b-000c2969ca23")),
                new PickList("SG", "Strain gauge", groupDefinition, new Guid("e6f161b2-05ca-e311-988b-000c2969ca23")),
                new PickList("SP", "Standpipe", groupDefinition, new Guid("e2f361b2-05ca-e311-988b-000c2969ca23")),
                new PickList("SPIE", "Standpipe piezometer", groupDefinition, new Guid("0af461b2-05ca-e311-988b-000c2969ca23")),
                new PickList("TMB", "Tiltmeter", groupDefinition, new Guid("bef961b2-05ca-e311-988b-000c2969ca23")),
                new PickList("TMU", "Tiltmeter - Uniaxial", groupDefinition, new Guid("72f761b2-05ca-e311-988b-000c2969ca23")),
                new PickList("TP", "Temperature measuring point", groupDefinition, new Guid("befd61b2-05ca-e311-988b-000c2969ca23")),
                new PickList("TS", "Total station point", groupDefinition, new Guid("7cf761b2-05ca-e311-988b-000c2969ca23"))
            };
        }

        /// <summary>
        /// Returns 13 symbol names, instrument symbols plus three connectors. Every key that
        /// AttachInstallationSymbols reads from the map is among them.
        /// </summary>
        public static List<string> GetInstallationVectorSymbolNames() {
            return new List<string>{
                "Piezometer",
                "Embedment Pressure Cell",
                "Interface Pressure Cell",
                "Extensometer",
                "Inclinometer",
                "Gas Monitoring Point",
                "Ground Water Monitoring Point",
                "Strain Gauge",
                "Temperature Measuring Point",
                "Other Monitoring Point",
                "Connector1",
                "Connector2",
                "Connector3"
            };
        }
    }
}
