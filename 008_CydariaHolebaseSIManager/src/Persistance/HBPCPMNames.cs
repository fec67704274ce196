namespace Cydaria.HolebaseSI.Manager.Persistance
{
    /// <summary>
    /// Names of the values a dynamic model holds beside its stored properties.
    /// </summary>
    public static class HBPCPMNames
    {
        public static class Password
        {
            /// <summary>
            /// The password as entered, kept for validation while the property holds it encrypted.
            /// </summary>
            public const string PASSWORD_VALIDATE = "PasswordValidate";
        }
    }
}
