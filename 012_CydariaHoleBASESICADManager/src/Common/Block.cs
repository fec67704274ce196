/*
 * Creates the symbol blocks for strip drawings, the XYZ marker and location types in the current
 * document's block table, but only when no block of that name exists yet. An existing block with
 * the same name is left unchanged and is never redrawn. The public entry points either open their
 * own transaction or use the one the caller passes in. The add helpers open the block table for
 * write only long enough to add the new record. They register the record and each generated entity
 * with the transaction, then append geometry built by the Draw and Create methods. All geometry is
 * drawn around the block origin.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions;
using Cydaria.HoleBASESI_CAD.Manager.Settings;

namespace Cydaria.HoleBASESI_CAD.Manager.Common
{
    public static class Block
    {
        /// <summary>
        /// Each name is used both as the key for the Has check and as the name of the new record.
        /// </summary>
        public const string STRIP_WATERSTRIKE_STRIKE = "CYTEZA_WaterStrike_Strike";
        public const string STRIP_WATERSTRIKE_LEVEL = "CYTEZA_WaterStrike_Level";
        public const string STRIP_WATERSTRIKE_CONNECTOR = "CYTEZA_WaterStrike_Connector";
        public const string STRIP_INSTALLATION_INSTRUMENT = "CYTEZA_Installation_Instrument";
        public const string STRIP_INSTALLATION_CONNECTOR = "CYTEZA_Installation_Connector";
        public const string XYZ_DEFAULT_SYMBOL = "CYTEZA_XYZ_Default";

        /// <summary>
        /// Half-width of the location-type marker, so its lines and circle span from -0.1 to 0.1.
        /// </summary>
        private const double DEFAULT_BLOCK_SIZE = 0.1;
        /// <summary>
        /// Despite its name, this is also the size for the connector, XYZ and installation
        /// drawings.
        /// </summary>
        private const double DEFAULT_WATERSTRIKE_SIZE = 1;

        /// <summary>
        /// Both kinds of block are created in one NestedAcadTransaction, water-strike blocks first.
        /// No Commit is called here.
        /// </summary>
        public static void CreateDefaultStripSymbols()
        {
            using (var transaction = new NestedAcadTransaction())
            {
                CreateWaterStrikeBlocks(transaction);
                CreateXYZBlock(transaction);
            }
        }

        /// <summary>
        /// Wraps the overload below in its own Database transaction and commits it. Returns true
        /// only when a block was added.
        /// </summary>
        public static bool CreateLocationTypeBlock(string blockName)
        {
            var result = false;
            using (var transaction = DocumentManager.Database.TransactionManager.StartTransaction())
            {
                var blockTable = transaction.GetObject(DocumentManager.Database.BlockTableId, OpenMode.ForRead) as BlockTable;
                result = CreateLocationTypeBlock(blockName, blockTable, transaction);
                transaction.Commit();
            }
            return result;
        }

        /// <summary>
        /// Returns true if a new block was created.
        /// </summary>
        public static bool CreateLocationTypeBlock(string blockName, BlockTable bt, Transaction transaction)
        {
            var result = false;
            // The name is cleaned before the lookup. Names that differ only in replaced characters
            // therefore reach the same block: "Trial Pit" and "Trial/Pit" both become "Trial_Pit".
            blockName = HoleBASESI_CAD.Manager.Common.Utilities.ReplaceInvalidChars(blockName, "_");
            if (!bt.Has(blockName))
            {
                CreateLocationTypeNewBlock(blockName, bt, transaction);
                result = true;
            }
            return result;
        }

        /// <summary>
        /// The whole set is handled in one transaction that is committed once after the loop, and
        /// an empty set only commits. Each type gets the settings prefix before it is cleaned. A
        /// later name that cleans to an already created block finds it through Has and is skipped.
        /// </summary>
        public static void CreateLocationTypeBlocks(HashSet<string> locationTypes)
        {
            using (var transaction = DocumentManager.Database.TransactionManager.StartTransaction())
            {
                var blockTable = transaction.GetObject(DocumentManager.Database.BlockTableId, OpenMode.ForRead) as BlockTable;
                foreach (var locationType in locationTypes)
                {
                    CreateLocationTypeBlock(Settings.Settings.GetNameWithPrefix(locationType), blockTable, transaction);
                }
                transaction.Commit();
            }
        }

        public static void CreateWaterStrikeBlocks(AcadTransaction transaction)
        {
            // The table is opened for read here; AddNewBlock opens it for write only while it adds
            // a record.
            var bt = transaction.GetObject(DocumentManager.Database.BlockTableId, OpenMode.ForRead) as BlockTable;

            if (!bt.Has(STRIP_WATERSTRIKE_STRIKE))
            {
                var newEntities = DrawWaterStrike(DEFAULT_WATERSTRIKE_SIZE);
                AddNewBlock(STRIP_WATERSTRIKE_STRIKE, BlockScaling.Any, newEntities, bt, transaction);
            }

            if (!bt.Has(STRIP_WATERSTRIKE_LEVEL))
            {
                // The level block uses the same outline as the strike block, but
                // AddFilledWaterStrike fills it with a solid hatch.
                var newEntities = DrawWaterStrike(DEFAULT_WATERSTRIKE_SIZE);
                AddFilledWaterStrike(STRIP_WATERSTRIKE_LEVEL, BlockScaling.Any, newEntities, bt, transaction);
            }

            if (!bt.Has(STRIP_WATERSTRIKE_CONNECTOR))
            {
                var newEntities = DrawWaterStrikeConnector(DEFAULT_WATERSTRIKE_SIZE);
                AddNewBlock(STRIP_WATERSTRIKE_CONNECTOR, BlockScaling.Any, newEntities, bt, transaction);
            }
        }

        /// <summary>
        /// The XYZ symbol is a single 3D solid, not 2D linework.
        /// </summary>
        public static void CreateXYZBlock(AcadTransaction transaction)
        {
            var bt = transaction.GetObject(DocumentManager.Database.BlockTableId, OpenMode.ForRead) as BlockTable;

            if (!bt.Has(XYZ_DEFAULT_SYMBOL))
            {
                var newEntities = CreateDefaultXYZBlock(DEFAULT_WATERSTRIKE_SIZE);
                AddNewBlock(XYZ_DEFAULT_SYMBOL, BlockScaling.Any, newEntities, bt, transaction);
            }
        }

        public static void CreateInstallationBlocks(AcadTransaction transaction)
        {
            var bt = transaction.GetObject(DocumentManager.Database.BlockTableId, OpenMode.ForRead) as BlockTable;

            if (!bt.Has(STRIP_INSTALLATION_INSTRUMENT))
            {
                var newEntities = DrawInstallationInstrument(DEFAULT_WATERSTRIKE_SIZE);
                // The instrument block allows only uniform scaling; every other block here uses
                // BlockScaling.Any.
                AddNewBlock(STRIP_INSTALLATION_INSTRUMENT, BlockScaling.Uniform, newEntities, bt, transaction);
            }

            if (!bt.Has(STRIP_INSTALLATION_CONNECTOR))
            {
                var newEntities = DrawWaterInstallationConnector(DEFAULT_WATERSTRIKE_SIZE);
                AddNewBlock(STRIP_INSTALLATION_CONNECTOR, BlockScaling.Any, newEntities, bt, transaction);
            }
        }

        /// <summary>
        /// Creates a block that cannot be exploded and fills it with the given entities. The
        /// creation is logged at error level.
        /// </summary>
        private static void AddNewBlock(string name, BlockScaling scaling, DBObjectCollection entities, BlockTable bt, AcadTransaction transaction)
        {
            Log.Error("Creating block '{0}'", name);
            var blockTableRecord = new BlockTableRecord
            {
                Name = name,
                BlockScaling = scaling,
                Explodable = false
            };

            // The table is opened for write only for Add and then put back to read. Callers go on
            // with the table open for read, as they opened it.
            bt.UpgradeOpen();
            bt.Add(blockTableRecord);
            bt.DowngradeOpen();

            // Registering the record means it is committed or discarded together with the caller's
            // transaction.
            transaction.AddNewlyCreatedDBObject(blockTableRecord, true);

            foreach (Entity entity in entities)
            {
                // Each entity must be registered with the transaction after it is appended, so it
                // is saved along with its owning record.
                blockTableRecord.AppendEntity(entity);
                transaction.AddNewlyCreatedDBObject(entity, true);
            }
        }

        /// <summary>
        /// Location-type variant: it takes a plain Database Transaction rather than an
        /// AcadTransaction, and always draws the 0.1 marker.
        /// </summary>
        private static void CreateLocationTypeNewBlock(string locationType, BlockTable bt, Transaction transaction)
        {
            Log.Error("Could not finding block with name {0}, creating block", locationType);
            var btr = new BlockTableRecord
            {
                Name = locationType
            };

            // Unlike AddNewBlock, the block keeps default scaling and explodability.
            bt.UpgradeOpen();
            bt.Add(btr);
            bt.DowngradeOpen();

            transaction.AddNewlyCreatedDBObject(btr, true);

            var newEntities = CreateDefaultBlock(DEFAULT_BLOCK_SIZE);
            foreach (Entity entity in newEntities)
            {
                btr.AppendEntity(entity);
                transaction.AddNewlyCreatedDBObject(entity, true);
            }
        }

        /// <summary>
        /// Draws an X through the corners of a square of half-width size, plus a circle of radius
        /// size. With 0.1, the diagonals run from (-0.1,-0.1) to (0.1,0.1) and from (0.1,-0.1) to
        /// (-0.1,0.1). The circle then touches the midpoint of each square side.
        /// </summary>
        private static DBObjectCollection CreateDefaultBlock(double size)
        {
            var entities = new DBObjectCollection();
            var points = new[]
                {
                    new Point3d(-size, -size, 0.0),
                    new Point3d( size, -size, 0.0),
                    new Point3d( size,  size, 0.0),
                    new Point3d(-size,  size, 0.0)
                };

            entities.Add(new Line(points[0], points[2]));
            entities.Add(new Line(points[1], points[3]));
            entities.Add(new Circle(new Point3d(0.0, 0.0, 0.0), Vector3d.ZAxis, size));

            return entities;
        }

        private static DBObjectCollection CreateDefaultXYZBlock(double size)
        {
            var frustum = new Solid3d();
            // The top radius equals the base radius, so the frustum is a cylinder; with size 1
            // both its height and radius are 1.
            frustum.CreateFrustum(size, size, size, size);
            return new DBObjectCollection {frustum};
        }

        /// <summary>
        /// Works like AddNewBlock but then hatches the first entity. Its ObjectId is valid only
        /// after AppendEntity has run in the loop above.
        /// </summary>
        private static void AddFilledWaterStrike(string name, BlockScaling scaling, DBObjectCollection entities, BlockTable bt, AcadTransaction transaction)
        {
            Log.Error("Creating block '{0}'", name);
            var blockTableRecord = new BlockTableRecord
            {
                Name = name,
                BlockScaling = scaling,
                Explodable = false
            };

            bt.UpgradeOpen();
            bt.Add(blockTableRecord);
            bt.DowngradeOpen();

            transaction.AddNewlyCreatedDBObject(blockTableRecord, true);

            foreach (Entity entity in entities)
            {
                blockTableRecord.AppendEntity(entity);
                transaction.AddNewlyCreatedDBObject(entity, true);
            }

            // The boundary is entities[0], the closed triangle from DrawWaterStrike, so the open
            // base line is not filled.
            BuildSolidHatch(entities[0].Id, blockTableRecord, transaction);
        }

        /// <summary>
        /// The hatch is appended and registered in the same block as its boundary before the
        /// pattern and loop are set. An associative loop refers to its boundary by ObjectId.
        /// </summary>
        private static Hatch BuildSolidHatch(ObjectId hatchBoundingObjectId, BlockTableRecord blockTableRecord, AcadTransaction transaction)
        {
            var pHatch = new Hatch();
            blockTableRecord.AppendEntity(pHatch);
            transaction.AddNewlyCreatedDBObject(pHatch, true);
            pHatch.SetHatchPattern(HatchPatternType.PreDefined, "SOLID");
            pHatch.Associative = true;
            var aIds = new ObjectIdCollection();
            aIds.Add(hatchBoundingObjectId);
            pHatch.AppendLoop(HatchLoopTypes.Default, aIds);
            pHatch.EvaluateHatch(true);
            return pHatch;
        }

        /// <summary>
        /// With size 1, s2 is 0.5. This gives a closed triangle (-0.5,1), (0.5,1), (0,0) with its
        /// tip at the origin, and a separate open line from (-0.5,0) to (0.5,0) through that tip.
        /// </summary>
        private static DBObjectCollection DrawWaterStrike(double size)
        {
            var newEntities = new DBObjectCollection();
            var s2 = size / 2.00;
            var p1 = new Point3d(-s2, size, 0.0);
            var p2 = new Point3d(s2, size, 0.0);
            var p3 = new Point3d(0, 0, 0.0);
            var p4 = new Point3d(-s2, 0, 0.0);
            var p5 = new Point3d(s2, 0, 0.0);
            var vertices1 = new Point3dCollection();
            vertices1.Add(p1);
            vertices1.Add(p2);
            vertices1.Add(p3);
            var vertices2 = new Point3dCollection();
            vertices2.Add(p4);
            vertices2.Add(p5);
            var polyLine3D1 = new Polyline3d(Poly3dType.SimplePoly, vertices1, true);
            var polyLine3D2 = new Polyline3d(Poly3dType.SimplePoly, vertices2, false);
            newEntities.Add(polyLine3D1);
            newEntities.Add(polyLine3D2);
            return newEntities;
        }

        /// <summary>
        /// With size 1, this draws an open three-segment outline (0,0.5), (1,0.5), (1,-0.5),
        /// (0,-0.5). It is a bracket that is open on the side of the origin; rx and ry are fixed at
        /// zero.
        /// </summary>
        private static DBObjectCollection DrawWaterStrikeConnector(double size)
        {
            var newEntities = new DBObjectCollection();

            var x = size;
            var y = size / 2.00;
            var rx = 0.0;
            var ry = 0.0;
            var p1 = new Point3d(rx, ry + y, 0.0);
            var p2 = new Point3d(x, ry + y, 0.0);
            var p3 = new Point3d(x, ry - y, 0.0);
            var p4 = new Point3d(rx, ry - y, 0.0);
            var vertices = new Point3dCollection();
            vertices.Add(p1);
            vertices.Add(p2);
            vertices.Add(p3);
            vertices.Add(p4);
            var polyLine2D = new Polyline3d(Poly3dType.SimplePoly, vertices, false);

            newEntities.Add(polyLine2D);

            return newEntities;
        }

        private static DBObjectCollection DrawWaterInstallationConnector(double size)
        {
            throw new NotImplementedException();
        }

        private static DBObjectCollection DrawInstallationInstrument(double size)
        {
            throw new NotImplementedException();
        }
    }
}
