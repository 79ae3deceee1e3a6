namespace Management
{
    /// <summary>
    /// A recipient of the data layer. TrustLevel is its substitution mode: YES and CONDITIONAL
    /// encrypt (shown "On"), NO does not (shown "Off").
    /// </summary>
    public class ResolverItem
    {
        public enum TrustLevel
        {
            YES = 1,
            CONDITIONAL = 2,
            NO = 3
        }
    }

    /// <summary>How a secure channel is keyed.</summary>
    public enum ChannelType
    {
        Passphrase,
        RSAPublicKey
    }
}
