/*
 * Draws each named symbol block once and reuses it for later strip drawing within one transaction.
 * A symbol is looked up by name, or by id through the IdToName map that the caller fills in. A
 * miss draws the named block, then tries importing it from the symbol library file, then falls
 * back to a generated default block, caching whichever it gets. Callers always receive a clone,
 * never the cached reference.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Cydaria.HoleBASESI_CAD.Manager.Common;
using Cydaria.HoleBASESI_CAD.Manager.Settings;
using Cydaria.HoleBASESI_CAD.Manager.Style;
using Cydaria.HolebaseSI.Manager.Common.Logging;

namespace Cydaria.HoleBASESI_CAD.Manager.Strips.SymbolsManagement
{
    public class SymbolCache
    {
        /// <summary>
        /// Every block this cache draws is drawn in this transaction, so the cache should not
        /// outlive it.
        /// </summary>
        private Transaction _transaction;
        private Dictionary<Guid, string> _idToName;
        private Dictionary<string, string> _symbolMap;
        private Dictionary<string, CachedSymbol> _symbols;

        public Dictionary<Guid, string> IdToName { get { return _idToName; } set { _idToName = value; } }

        public Dictionary<string, string> SymbolMap { get { return _symbolMap; } set { _symbolMap = value; } }

        public Dictionary<string, CachedSymbol> Symbols { get { return _symbols; } }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="transaction">Database transaction</param>
        public SymbolCache(Transaction transaction)
        {
            _transaction = transaction;

            _symbols = new Dictionary<string, CachedSymbol>();
            _idToName = new Dictionary<Guid, string>();
            _symbolMap = new Dictionary<string, string>();
        }

        /// <summary>
        /// Gets the symbol block from cache using the provided id
        /// </summary>
        public BlockReference GetSymbol(Guid id, Scale3d scale, StripGraphic graphic)
        {
            BlockReference cachedSymbol = null;
            if (_idToName.ContainsKey(id))
            {
                // An id with no entry in IdToName returns null without drawing anything.
                cachedSymbol = GetSymbol(_idToName[id], scale, graphic);
            }
            return cachedSymbol;
        }

        /// <summary>
        /// Gets the symbol block from the cache using the provided name
        /// </summary>
        public BlockReference GetSymbol(string name, Scale3d scale, StripGraphic graphic)
        {
            // The block name is the configured symbol prefix plus the name with invalid characters
            // replaced by underscores, but the cache key is the raw name, so two names differing
            // only in invalid characters get separate cache entries for the same block.
            string fullName = string.Format("{0}{1}", Settings.Settings.SymbolPrefix, Utilities.ReplaceInvalidChars(name, "_"));
            BlockReference cachedSymbol = null;
            if (_symbols.ContainsKey(name))
            {
                //full drawable in memory
                if (_symbols[name].Scale3d == scale)
                    cachedSymbol = _symbols[name].Symbol;
                else
                {
                    // A different scale is served by cloning the cached reference and setting new
                    // scale factors; the cached entry keeps its first scale, so every call at
                    // another scale clones again.
                    cachedSymbol = _symbols[name].Symbol.Clone() as BlockReference;
                    cachedSymbol.ScaleFactors = scale;
                }
            }
            else
            {
                //draw the new symbol and cache it
                cachedSymbol = graphic.DrawBlock(fullName, scale, _transaction) as BlockReference;
                // The entry is stored even when the draw returned null; the import and default
                // steps below replace it.
                _symbols[name] = new CachedSymbol(cachedSymbol, scale);

                //the symbol wasn't in the Autocad dwg, try and import it from the symbol library.
                if (cachedSymbol == null)
                {
                    string fileName = null;
                    // A failure while looking up the library file is ignored, which leaves the
                    // name null and sends lookup on to the default block.
                    try
                    {
                        fileName = Settings.Settings.FindFile(fullName);
                    }
                    catch { }

                    if (!string.IsNullOrWhiteSpace(fileName)
                        && BlockImport.ImportBlockIntoLibrary(fileName))
                    {
                        cachedSymbol = graphic.DrawBlock(fullName, scale, _transaction) as BlockReference;
                        _symbols[name] = new CachedSymbol(cachedSymbol, scale);
                    }
                }

                //if all else fails, create a default location type block
                if (cachedSymbol == null)
                {
                    Log.Warning("[Strip Builder] Symbol {0} could not be found, will use default", name);
                    Block.CreateLocationTypeBlock(fullName);
                    cachedSymbol = graphic.DrawBlock(fullName, scale, _transaction) as BlockReference;
                    _symbols[name] = new CachedSymbol(cachedSymbol, scale);
                }
            }

            // The clone lets the caller place or change the reference without altering the cached
            // one.
            return cachedSymbol.Clone() as BlockReference;
        }
    }
}
