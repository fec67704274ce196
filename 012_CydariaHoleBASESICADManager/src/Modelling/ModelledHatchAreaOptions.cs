/*
 * Captures the settings of one modelled hatch area: the stratum name, the hatch area's original
 * name, an edit name and edit layer, and the top and base profile ids read from the hatch area's
 * criteria. It also holds the original and edit shape style ids and a transparency. Every value is
 * fixed at construction except Transparency, which can be reassigned later.
 */
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions;
using System;

namespace Cydaria.HoleBASESI_CAD.Manager.Modelling
{
    public class ModelledHatchAreaOptions
    {
        private string _stratumName;
        private Transparency _transparency;
        private string _originalName;
        private string _editName;
        private string _editLayer;
        private ObjectId _topProfileId;
        private ObjectId _baseProfileId;
        private ObjectId _editShapeStyleId;
        private ObjectId _originalShapeStyleId;

        public string StratumName => _stratumName;

        public Transparency Transparency
        {
            get => _transparency;
            set => _transparency = value;
        }
        public string OrigialName => _originalName;
        public string EditName => _editName;
        public string EditLayer => _editLayer;
        public ObjectId TopProfileId => _topProfileId;
        public ObjectId BaseProfileId => _baseProfileId;
        public ObjectId EditShapeStyleId => _editShapeStyleId;
        public ObjectId OriginalShapeStyleId => _originalShapeStyleId;

        /// <summary>
        /// The suffix test is case-sensitive: "Clay_Edit" is an edit layer, while "Clay_edit" and a
        /// blank layer are not.
        /// </summary>
        public bool IsEditLayer => !string.IsNullOrWhiteSpace(_editLayer) && _editLayer.EndsWith("_Edit");

        public ModelledHatchAreaOptions(
            string stratum, 
            string editName,
            string editLayer,
            ProfileHatchArea profileHatchArea, 
            ObjectId originalShapeStyleId, 
            ObjectId editShapeStyleId, 
            Transparency transparency)
        {
            _stratumName = stratum;

            _originalName = profileHatchArea.Name;
            _editName = editName;
            _editLayer = editLayer;

            // The first criterion is taken as the top profile and the second as the base, so the
            // hatch area needs at least two criteria.
            _topProfileId = profileHatchArea.Criteria[0].ProfileId;
            _baseProfileId = profileHatchArea.Criteria[1].ProfileId;

            _originalShapeStyleId = originalShapeStyleId;
            _editShapeStyleId = editShapeStyleId;
            _transparency = transparency;
        }
        
    }
}
