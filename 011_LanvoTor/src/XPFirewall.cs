using NetFwTypeLib;

namespace LanvoTor
{
    /// <summary>
    /// Adds programs to the Windows Firewall's exceptions through its COM interfaces
    /// (NetFwTypeLib): Initialize takes the current profile, AddApplication authorizes a program
    /// in it. AuthorizeApplication does both in one call.
    /// </summary>
    public class XPFirewall
    {
        private INetFwProfile profile;

        public void Initialize()
        {
            INetFwMgr manager = new NetFwMgr();
            profile = manager.LocalPolicy.CurrentProfile;
        }

        /// <summary>With true, the firewall allows no exceptions at all.</summary>
        public void SetExceptionNotAllowed(bool notAllowed)
        {
            profile.ExceptionsNotAllowed = notAllowed;
        }

        /// <summary>Authorizes the program at path under name; throws before Initialize.</summary>
        public void AddApplication(string path, string name)
        {
            INetFwAuthorizedApplication application = new NetFwAuthorizedApplication();
            application.Name = name;
            application.ProcessImageFileName = path;
            application.Enabled = true;
            profile.AuthorizedApplications.Add(application);
        }

        public void AuthorizeApplication(string name, string path)
        {
            if (profile == null)
                Initialize();
            AddApplication(path, name);
        }
    }
}
