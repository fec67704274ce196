/*
 * Claim type names held as const strings for subject, role, user, instance, customer and entry.
 * Their values are compiled into callers.
 */
namespace Cydaria.HoleBASESI.Web.Model.Security
{
    public static class Claims
    {
        public const string CLAIM_SUBJECT = "sub";

        public const string CLAIM_ROLE = "role";

        public const string CLAIM_USER_ID = "userId";

        public const string CLAIM_INSTANCE = "instance";

        public const string CLAIM_CUSTOMER_ID = "customerId";

        public const string CLAIM_ENTRY_ID = "entryId";
    }
}
