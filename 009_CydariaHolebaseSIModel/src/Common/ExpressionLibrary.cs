namespace Cydaria.HolebaseSI.Model.Common
{
    using System;
    using System.Diagnostics;
    /// <summary>
    /// Shows the Name in the debugger instead of the type name.
    /// </summary>
    [DebuggerDisplay("{Name}")]

    public class ExpressionLibrary : Entity
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ExpressionLibrary()
        {            
        }
        /// <summary>
        /// Lets callers build an instance with a known Id.
        /// </summary>
        public ExpressionLibrary(Guid id) : this()
        {
            Id = id;
        }

        /// <summary>
        /// Flag to indicate some data is active, useful for deactivating deleted data
        /// </summary>
        public virtual bool IsActive { get; set; }
        
        /// <summary>
        /// The name this LibraryExpression is known by
        /// </summary>
        public virtual string Name { get; set; }
        
        /// <summary>
        /// A description for this LibraryExpression
        /// </summary>
        public virtual string Description { get; set; }
        
        /// <summary>
        /// The statement that makes up this LibraryExpression
        /// </summary>
        public virtual string Expression { get; set; }
    }
}
