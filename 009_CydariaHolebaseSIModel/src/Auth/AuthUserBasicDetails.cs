/*
 * A plain, settable record of a user's id, login name, email, title, first name and surname. It
 * has no behaviour of its own.
 */
using System;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Dynamic;

namespace Cydaria.HolebaseSI.Model.Auth
{
    public class AuthUserBasicDetails
    {

        public Guid Id { get; set; }
		public string Username { get; set; }
        public string Email { get; set; }
        public string Title { get; set; }
        public string FirstName { get; set; }
        public string Surname { get; set; }

    }
}
