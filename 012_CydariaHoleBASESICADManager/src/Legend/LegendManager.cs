using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Cydaria.HoleBASESI_CAD.Manager.Common;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions;
using Cydaria.HoleBASESI_CAD.Manager.Profiles;
using Cydaria.HoleBASESI_CAD.Manager.Style;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.CivilStyle;
using System;
using System.Collections.Generic;
using System.Linq;
using Entity = Autodesk.AutoCAD.DatabaseServices.Entity;

namespace Cydaria.HoleBASESI_CAD.Manager.Legend
{
    public class LegendManager
    {
        /// <summary>
        /// Column width, row height and title height all scale with the hatch scaling factor, so
        /// the cell outline used as the hatch boundary matches the table cells.
        /// </summary>
        private double _columnWidth = 10 * Cydaria.HoleBASESI_CAD.Manager.Document.DocumentManager.HatchScalingFactor;
        private double _rowHeight = 5 * Cydaria.HoleBASESI_CAD.Manager.Document.DocumentManager.HatchScalingFactor;
        private double _titleHeight = 4 * Cydaria.HoleBASESI_CAD.Manager.Document.DocumentManager.HatchScalingFactor;

        /// <summary>
        /// Maps a hatch group name to its legend block name. It is kept across calls, and
        /// AddHatches uses Add on it, so a second legend run in the same manager meets names
        /// already present and Add throws.
        /// </summary>
        private Dictionary<string, string> _hatchBlockNames;

        private const string HBSI_TIME_XREF = "HBSI_Time_Created";

        private const string LEGEND_BLOCK_PREFIX = "CYTEZA_Legend_";
        private HashSet<string> _allHatches;


        /// <summary>
        /// Asks for an insertion point, builds one table row per geotechnical hatch in use for the
        /// selected property, fills the text columns, then adds a leading column holding either a
        /// hatch block or a fill colour, and an optional title row.
        /// </summary>
        public void CreateLegendTable(LegendOptions options)
        {
            PromptPointResult result = DocumentManager.Editor.GetPoint("\nEnter table insertion point: ");
            if (result.Status != PromptStatus.OK)
                return;

            //store everything in a list of list of strings, so the first item in the list is a list of the hatch names.
            List<List<string>> rows = new List<List<string>>();

            //the picklist values in use for the selected property
            List<string> pickListValues = new List<string>();

            //create a list of hatches for the legend, first row name, then if has description, second row description
            List<string> legendValue = new List<string>();
            List<string> hatchDescription = new List<string>();

            //grab all picklists which are set for the hatch property

            List<PickList> hatchPicklist = ServiceLocator.CPM.PickList.GetPickListsForProperty(options.SelectedProperty).ToList();

            IEnumerable<string> distinctValues = ServiceLocator.Manager.Model.GetDistinctValuesForProperty(options.SelectedProperty);
            List<Guid> inUsePicklistGuids = new List<Guid>();
            List<PickList> inUsePickLists = new List<PickList>();

            if (hatchPicklist != null && hatchPicklist.Count() > 0)
            {
                foreach (var item in distinctValues)
                {
                    Guid val;
                    // Property values are stored as pick list ids; values that do not parse as a
                    // Guid, or are the empty Guid, are skipped.
                    if (Guid.TryParse(item, out val))
                    {
                        if(val != default(Guid))
                        {
                            inUsePicklistGuids.Add(val);
                        }                        
                    }
                }

                inUsePickLists = hatchPicklist.Where(p => inUsePicklistGuids.Contains(p.Id)).ToList();
                
                pickListValues = inUsePickLists.Select(p => p.Value).ToList();
                
            }
            //use the get all geotechnical hatches for the picklist to get the valid hatches (many to many map)
            var hatchStyles = ServiceLocator.CPM.CivilStyles.GetGeotechnicalHatches(pickListValues).ToList();
            {
                //loop through the available hatches and add the display text and description to our legend array
                foreach (var item in hatchStyles)
                {
                    legendValue.Add(item.Name);
                    // Find returns null when no in-use pick list value matches the hatch name, and
                    // reading Description then throws.
                    hatchDescription.Add(inUsePickLists.Find(x => x.Value.Equals(item.Name, StringComparison.OrdinalIgnoreCase)).Description);
                }

            }

            // Built before the document is locked; AddHatches later uses it to define one block
            // per hatch group.
            var hatchMap = GeotechnicalHatchManager2.GetGeotechnicalHatchMap(legendValue);


            //only add the items to our rows if we'd like to see them
            if (options.IncludeValue)
            {
                // Each entry in rows becomes one table column, so rows[col][row] is the text for
                // that column and hatch.
                rows.Add(legendValue);
            }
            if (options.IncludeDescription)
            {
                //add the description
                rows.Add(hatchDescription);
            }

            //create the table
            Table table = new Table();
            table.TableStyle = options.SelectedTableStyle;
            table.Position = result.Value;

            //figure out our size and modify the table make sure to account for different array lengths
            if (hatchStyles.Count == 0)
            {
                //nothing loaded, return an error for the table
                table.SetSize(1, rows.Count);
            }
            else if (rows.Count == 0)
            {
                //this is the rare case that someone yields zero selections
                table.SetSize(hatchStyles.Count, 1);
            }
            else
            {
                //set the size normally
                //set our size
                table.SetSize(hatchStyles.Count, rows.Count);
            }

            //style our cells
            table.Rows[0].Style = "Data";

            //if we've got two rows in our table, style the second
            if (table.Rows.Count > 1)
            {
                table.Rows[1].Style = "Data";
            }

            //set our column width
            for (int col = 0; col < table.Columns.Count; col++)
            {
                //set the size for the row
                table.Columns[col].Width = _columnWidth;
                //vertically center each of the cells
                for (int row = 0; row < table.Rows.Count(); row++)
                {
                    //set our row height, this will override the default setting for rows on the table
                    table.Rows[row].Height = _rowHeight;

                    //store the  cell
                    Cell cell = table.Cells[row, col];
                    //we don't want to load any values if we don't have any to show for a column
                    if (rows.Count != 0 && rows[col].Count > 0)
                    {
                        //make sure we've got a valid cell value
                        if (rows[col][row] != null)
                        {
                            //insert our value into the table
                            cell.Value = rows[col][row];
                        }
                    }
                }
            }

            table.GenerateLayout();
            //apply our editing to lock the doc
            using (DocumentManager.Document.LockDocument(DocumentLockMode.ProtectedAutoWrite, null, null, true))
            {
                //create a local transaction for cleanliness
                using (var transaction = new NestedAcadTransaction())
                {
                    BlockTable bt = (BlockTable)transaction.GetObject(HostApplicationServices.WorkingDatabase.BlockTableId, OpenMode.ForRead);
                    // The block table has to be open for write while AddHatches adds new block
                    // definitions, and goes back to read afterwards.
                    bt.UpgradeOpen();
                    AddHatches(legendValue, transaction, hatchMap, bt);
                    bt.DowngradeOpen(); 
                    //create a new column to stick hatches in
                    if (rows.Count() != 0)
                    {
                        table.InsertColumns(0, _columnWidth, 1);
                    }

                    //if we set our color flag, color the cells in the table based on our hatch object, double cell should be the first in our list
                    if (options.SelectedHatchType.selectedHatch == LegendHatchType.SelectedHatch.ThreeDimensionColour)
                    {
                        // Row i matches legendValue[i] because no title row has been inserted yet;
                        // the title is added after this loop so these indexes stay valid.
                        for (int i = 0; i < legendValue.Count; i++)
                        {
                            var cell = table.Cells[i, 0];
                            var hatch = hatchStyles.Find(x => x.Name == legendValue[i]);
                            cell.BackgroundColor = ColourManager.GetAcadColour(hatch.Colour);
                        }

                    }
                    //else we insert hatch objects into the table
                    else if //Insert the hachthes into the table
                        (options.SelectedHatchType.selectedHatch == LegendHatchType.SelectedHatch.TwoDimensionHatch)
                    {
                        for (int i = 0; i < legendValue.Count; i++)
                        {
                            if (_hatchBlockNames != null && _hatchBlockNames.Count() > 0)
                            {
                                //get our block name
                                string blockName = _hatchBlockNames[legendValue[i]];
                                // Only blocks that now exist are placed, so a missing definition
                                // leaves the cell empty instead of failing.
                                if (bt.Has(blockName))
                                {
                                    Cell cell = table.Cells[i, 0];
                                    cell.BlockTableRecordId = bt[blockName];
                                    cell.Alignment = CellAlignment.MiddleCenter;
                                    cell.ToolTip = blockName;
                                }
                            }
                        }
                    }

                    if (!options.HideTitle)
                    {
                        //add our title
                        table.InsertRows(0, _titleHeight, 1);
                        table.Rows[0].Style = "Title";
                        //add our title
                        var titleCell = table.Cells[0, 0];
                        titleCell.Value = options.LegendTitle;
                        titleCell.Alignment = CellAlignment.MiddleCenter;
                    }


                    //move the table according to the position picked
                    table.Position = result.Value;


                    //save and clean up this transaction
                    BlockTableRecord curSpace = transaction.GetObject(HostApplicationServices.WorkingDatabase.CurrentSpaceId, OpenMode.ForWrite) as BlockTableRecord;
                    curSpace.AppendEntity(table);
                    transaction.AddNewlyCreatedDBObject(table, true);

                }
            }
        }

        /// <summary>
        /// Makes sure a legend block exists for every hatch group, rebuilding the contents of
        /// blocks that already exist so they match the current hatch settings.
        /// </summary>
        private void AddHatches(List<string> legendValue, AcadTransaction transaction, Dictionary<string, GeotechnicalHatchGroup> hatchMap, BlockTable bt)
        {
            _allHatches = ProfileManager.GetAllHatches();

            //create a dictionary for our hatch names
            if (_hatchBlockNames == null)
            {
                _hatchBlockNames = new Dictionary<string, string>();
            }

            //create our block defintion for each of our hatches.
            foreach (var item in hatchMap)
            {
                //create our block name
                string name = LEGEND_BLOCK_PREFIX + Utilities.ReplaceInvalidChars(item.Value.Name, "_");
                //this is our final name
                _hatchBlockNames.Add(item.Value.Name, name);

                //if our bt doesn't have our block already, create it to be used in the table
                if (!bt.Has(name))
                {
                    CreateLegendHatchBlock(name, item.Value.Layers, bt, transaction);
                }
                else
                {
                    //update the hatch information
                    BlockTableRecord btr = transaction.GetObject(bt[name], OpenMode.ForWrite) as BlockTableRecord;
                    CreateLegendHatchBlock(name, item.Value.Layers, bt, transaction, btr);
                }
            }
        }

        /// <summary>
        /// Builds the block contents: a closed rectangle the size of one cell, centred on the
        /// origin, and one associative hatch per layer whose pattern is known to AutoCAD.
        /// </summary>
        private void CreateLegendHatchBlock(string name, List<GeotechnicalHatchLayer> layers, BlockTable bt, AcadTransaction transaction,
           BlockTableRecord btr = null)
        {
            ObjectId hatchBoundId;

            // With no existing record a new uniform-scaled, non-explodable block is added;
            // otherwise its current entities are erased before the new ones go in.
            if (btr == null)
            {
                btr = new BlockTableRecord();

                btr.Name = name;
                btr.BlockScaling = BlockScaling.Uniform;
                btr.Explodable = false;

                bt.Add(btr);
                //ADD btr to TRANSACTION
                transaction.AddNewlyCreatedDBObject(btr, true);
            }
            else
            {
                //open the  btr for write and reset all entities
                foreach (var item in btr)
                {
                    (item.GetObject(OpenMode.ForWrite) as Entity).Erase();
                }
            }

            //after our block id contained based on it existing, create a boundary. we'll do this after the opening of the table.
            DBObjectCollection mtextBound = DrawLegendHatchOutline();

            //Add the hatch outline to the block
            hatchBoundId = ObjectId.Null;
            foreach (Entity item in mtextBound)
            {
                btr.AppendEntity(item);
                //ADD item to TRANSACTION
                transaction.AddNewlyCreatedDBObject(item, true);
                // Only the last appended entity becomes the hatch boundary; the outline collection
                // holds a single polyline.
                hatchBoundId = item.ObjectId;
            }

            ObjectIdCollection mTextBoundary = new ObjectIdCollection();
            mTextBoundary.Add(hatchBoundId);

            //loop through our layers and add them to our table cell if it exists in our ACAD hatch range
            foreach (var item in layers)
            {
                // Pattern names are compared in upper case against the set from ProfileManager;
                // layers with unknown patterns are left out instead of failing.
                if (_allHatches.Contains(item.HatchName.ToUpper()))
                {
                    // Create the hatch object and append it to the block table record
                    Hatch hatch = GenerateHatchLayer(item);
                    // The hatch must be in the database before it is made associative and given a
                    // loop built from object ids.
                    btr.AppendEntity(hatch);
                    transaction.AddNewlyCreatedDBObject(hatch, true);

                    //after hatch creation, ensure we're associative so we can derive our boundary.
                    hatch.Associative = true;
                    hatch.AppendLoop(HatchLoopTypes.Outermost, mTextBoundary);
                    hatch.EvaluateHatch(true);
                }
            }
        }

        /// <summary>
        /// With width 10 and height 5 times the scaling factor, the corners are at ±5 and ±2.5
        /// times that factor around the origin.
        /// </summary>
        private DBObjectCollection DrawLegendHatchOutline()
        {
            DBObjectCollection dbObjColl = new DBObjectCollection();
            double halfWidth = _columnWidth / 2.0;
            double halfHeight = _rowHeight / 2.0;

            // Define the vertices of the mtext bounds
            Point3d pt1 = new Point3d(-halfWidth, halfHeight, 0);
            Point3d pt2 = new Point3d(halfWidth, halfHeight, 0);
            Point3d pt3 = new Point3d(-halfWidth, -halfHeight, 0);
            Point3d pt4 = new Point3d(halfWidth, -halfHeight, 0);

            //create our collection of points
            Point3dCollection pt3dCol = new Point3dCollection();
            // Add the vertices to the point collection
            pt3dCol.Add(pt1);
            // Corners go top-left, top-right, bottom-right, bottom-left so the closed outline runs
            // round the edge instead of crossing itself.
            pt3dCol.Add(pt2);
            pt3dCol.Add(pt4);
            pt3dCol.Add(pt3);

            // Closed 3d polyline boundary for the hatch 
            // Create a collection for the outline entity
            Polyline3d pline = new Polyline3d(Poly3dType.SimplePoly, pt3dCol, true);
            dbObjColl.Add(pline);

            return dbObjColl;
        }

        private Hatch GenerateHatchLayer(GeotechnicalHatchLayer layer)
        {
            Hatch mtextHatch = new Hatch();
            mtextHatch.SetDatabaseDefaults();
            mtextHatch.Normal = new Vector3d(0.0, 0.0, 1.0);
            mtextHatch.Elevation = 0.0;
            // Pattern scale is multiplied by the same factor as the cell size, so patterns keep
            // their density relative to the cell.
            mtextHatch.PatternScale = (layer.Scale * DocumentManager.HatchScalingFactor);
            mtextHatch.HatchObjectType = HatchObjectType.HatchObject;
            mtextHatch.Color = layer.Colour;
            mtextHatch.SetHatchPattern(layer.HatchType, layer.HatchName);
            // Layer angles are held in degrees; the hatch API takes radians, so 45 becomes about
            // 0.785.
            mtextHatch.PatternAngle = DegreesAndRadians.DegreesToRadians(layer.Angle);
            return mtextHatch;
        }
    }
}
