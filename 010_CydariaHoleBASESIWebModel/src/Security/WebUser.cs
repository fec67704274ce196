using System;

namespace Cydaria.HoleBASESI.Web.Model.Security
{
    /// <summary>
    /// The signed-in user as the web service knows them.
    /// </summary>
    public class WebUser
    {
        public Guid? Id { get; set; }
    }
}
