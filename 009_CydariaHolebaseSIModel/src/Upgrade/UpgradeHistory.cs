using System;
using System.Runtime.Serialization;

namespace Cydaria.HolebaseSI.Model.Upgrade
{
    /// <summary>
    /// Upgrade History Persistence Object
    /// </summary>
    [DataContract(Namespace = "http://www.cydaria.com/Cydaria.HolebaseSI.Model")]
    public class UpgradeHistory : Entity
    {
        /// <summary>
        /// The script's text
        /// </summary>
        [DataMember]
        public virtual string Script { get; set; }

        /// <summary>
        /// The date the script was executed
        /// </summary>
        [DataMember]
        public virtual DateTime DateExecuted { get; set; }

        /// <summary>
        /// Target Version Number (53 => 5.3)
        /// </summary>
        [DataMember]
        public virtual Int64 TargetVersionNum { get; set; }

        
        /// <summary>
        /// The Configuration Pack Upgrade was for
        /// </summary>
        public virtual Guid? uui_ConfigPack { get; set; }

        /// <summary>
        /// DateExecuted uses local time at construction, not at the moment the script actually
        /// runs.
        /// </summary>
        public UpgradeHistory()
        {
            DateExecuted = DateTime.Now;
        }

        /// <summary>
        /// TargetVersionNum packs the version digits, for example 53 for 5.3.
        /// </summary>
        public UpgradeHistory(string script, Int64 targetVersionNum)
            : this()
        {
            Script = script;
            TargetVersionNum = targetVersionNum;
        }
    }
}
