using System.Text.RegularExpressions;

namespace LanvoTor.Functions
{
    /// <summary>String checks shared by the windows.</summary>
    public class StringHandling
    {
        private static readonly Regex email = new Regex(
            @"^[A-Za-z0-9!#$%&'*+/=?^_`{|}~-]+(\.[A-Za-z0-9!#$%&'*+/=?^_`{|}~-]+)*@([A-Za-z0-9]([A-Za-z0-9-]*[A-Za-z0-9])?\.)+[A-Za-z]{2,}$");

        /// <summary>True for an address of the form local@domain.tld.</summary>
        public static bool IsValidEmail(string address)
        {
            return address != null && email.IsMatch(address);
        }
    }
}
