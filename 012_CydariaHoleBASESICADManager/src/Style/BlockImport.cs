/*
 * Imports DWG drawings as block definitions into the current drawing's database, either every
 * drawing in a folder or a single file. Both public methods work the same way. They turn the file
 * name into a repaired symbol name, check the block table in a short read-only transaction, and
 * call ImportBlock only when no block of that name exists yet. ImportBlock reads the drawing into
 * a separate database, inserts it as a block definition and turns off the annotative flag if the
 * source drawing was annotative. A failure on one file is logged and that file is skipped instead
 * of being thrown to the caller.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Cydaria.HoleBASESI_CAD.Manager.Common;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Cydaria.HoleBASESI_CAD.Manager.Style
{
    public static class BlockImport
    {
        /// <summary>
        /// Returns only the names of block definitions newly added by this call. Names already in
        /// the drawing are counted but not returned, and a missing folder gives an empty list.
        /// </summary>
        public static List<string> ImportBlocksIntoLibrary(string folder)
        {
            List<string> loadedNames = new List<string>();

            if (Directory.Exists(folder))
            {
                var files = Directory.GetFiles(folder, "*.dwg");

                int imported = 0;
                int alreadyPresent = 0;
                int failed = 0;

                foreach (var file in files)
                {
                    // A search pattern with a three-letter extension can also match longer
                    // extensions such as ".dwgx", so the exact ending is checked again here.
                    if (file.EndsWith(".dwg", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // For example ".../My Block.dwg" gives "My Block" before repair. The
                        // repaired name is used both for the lookup and for the insert, so the two
                        // always agree.
                        string blockName = SymbolUtilityServices.GetSymbolNameFromPathName(file, "dwg");
                        blockName = SymbolUtilityServices.RepairSymbolName(blockName, false);

                        bool containsBlock;

                        // The transaction only reads the block table and is committed to close it.
                        // An existing definition of the same name is left untouched and counted as
                        // already present.
                        using (Transaction t = DocumentManager.Database.TransactionManager.StartTransaction())
                        {
                            containsBlock = ((BlockTable)t.GetObject(DocumentManager.Database.BlockTableId, OpenMode.ForRead)).Has(blockName);
                            t.Commit();
                        }

                        if (!containsBlock)
                        {
                            // Catching here lets one unreadable drawing fail without stopping the
                            // rest of the folder.
                            try
                            {
                                ImportBlock(file, blockName);
                                loadedNames.Add(blockName);
                                imported++;
                            }
                            catch (Exception ex)
                            {
                                Log.Error("Failed to import symbol from {0} - file skipped. ", file, ex);
                                failed++;
                            }
                        }
                        else
                        {
                            alreadyPresent++;
                        }
                    }
                }

                // The failure clause is empty when nothing failed, and with 2 failures it reads
                // "(failed to import 2)". The already-present count is not included.
                Log.Information("Imported block definitions from {0} file(s) {1} in into the current drawing from {2}.", imported, (failed > 0) ? String.Format("(failed to import {0})", failed) : String.Empty, folder);
            }
            else
            {
                Log.Information("Could not import blocks. Import blocks folder does not exist. {0}", folder);
            }

            return loadedNames;
        }

        /// <summary>
        /// Returns true only when a new definition was added. It returns false for a non-.dwg name,
        /// for a block that already exists, or for a failed import, and the already-exists case is
        /// not logged.
        /// </summary>
        public static bool ImportBlockIntoLibrary(string fileName)
        {
            bool added = false;

            if (fileName.EndsWith(".dwg", StringComparison.InvariantCultureIgnoreCase))
            {
                string blockName = SymbolUtilityServices.GetSymbolNameFromPathName(fileName, "dwg");
                blockName = SymbolUtilityServices.RepairSymbolName(blockName, false);

                bool containsBlock;

                using (Transaction t = DocumentManager.Database.TransactionManager.StartTransaction())
                {
                    containsBlock = ((BlockTable)t.GetObject(DocumentManager.Database.BlockTableId, OpenMode.ForRead)).Has(blockName);
                    t.Commit();
                }

                if (!containsBlock)
                {
                    try
                    {
                        ImportBlock(fileName, blockName);

                        added = true;
                    }
                    catch (Exception ex)
                    {
                        Log.Error("Failed to import symbol from {0} - file skipped. ", fileName, ex);
                    }
                }
            }
            else
            {
                Log.Error("File is not .dwg {0} - file skipped. ", fileName);
            }

            return added;
        }

        /// <summary>
        /// Throws on read or insert errors; both public callers catch these and log them.
        /// </summary>
        private static void ImportBlock(string fileName, string destinationName)
        {
            // The side database is created without default contents and with no document, so it
            // only holds what ReadDwgFile loads. It is disposed once the insert is done.
            using (Database db = new Database(false, true))
            {
                // The file is opened for shared reading with code page conversion allowed and no
                // password.
                db.ReadDwgFile(fileName, FileShare.Read, true, string.Empty);

                // The flag is read from the source drawing before Insert, because the inserted
                // definition is what gets changed afterwards.
                bool isAnnotative = db.AnnotativeDwg;

                // Passing false lets Insert use up the source database instead of preserving it,
                // which is harmless because it is disposed straight after. The returned id is that
                // of the new block table record.
                ObjectId id = DocumentManager.Database.Insert(destinationName, db, false);
                
                // A second transaction opens the new record for write only when needed, so a
                // non-annotative drawing costs no extra transaction.
                if (isAnnotative)
                {
                    using (Transaction t = DocumentManager.Database.TransactionManager.StartTransaction())
                    {
                        ((BlockTableRecord)t.GetObject(id, OpenMode.ForWrite)).Annotative = AnnotativeStates.False;
                        t.Commit();
                    }
                }
            }

        }
    }
}
