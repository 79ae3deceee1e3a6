// Plain stand-in for the Windows Firewall's COM types (NetFwTypeLib), which are part of the
// operating system: one profile for the machine that keeps the authorized applications it is given,
// for as long as the process runs. It filters no traffic.
using System.Collections;
using System.Collections.Generic;

namespace NetFwTypeLib
{
	public interface INetFwAuthorizedApplication
	{
		string Name { get; set; }
		string ProcessImageFileName { get; set; }
		bool Enabled { get; set; }
	}

	public interface INetFwAuthorizedApplications : IEnumerable
	{
		int Count { get; }
		void Add(INetFwAuthorizedApplication application);
		void Remove(string imageFileName);
		INetFwAuthorizedApplication Item(string imageFileName);
	}

	public interface INetFwProfile
	{
		bool ExceptionsNotAllowed { get; set; }
		INetFwAuthorizedApplications AuthorizedApplications { get; }
	}

	public interface INetFwPolicy
	{
		INetFwProfile CurrentProfile { get; }
	}

	public interface INetFwMgr
	{
		INetFwPolicy LocalPolicy { get; }
	}

	public class NetFwAuthorizedApplication : INetFwAuthorizedApplication
	{
		public string Name { get; set; }
		public string ProcessImageFileName { get; set; }
		public bool Enabled { get; set; }
	}

	public class NetFwMgr : INetFwMgr
	{
		private static readonly Policy policy = new Policy();

		public INetFwPolicy LocalPolicy { get { return policy; } }

		private class Policy : INetFwPolicy
		{
			private readonly Profile profile = new Profile();
			public INetFwProfile CurrentProfile { get { return profile; } }
		}

		private class Profile : INetFwProfile
		{
			private readonly Applications applications = new Applications();
			public bool ExceptionsNotAllowed { get; set; }
			public INetFwAuthorizedApplications AuthorizedApplications { get { return applications; } }
		}

		// Applications are keyed by their program file, case-insensitively, as on Windows; adding
		// one again replaces it.
		private class Applications : INetFwAuthorizedApplications
		{
			private readonly Dictionary<string, INetFwAuthorizedApplication> items =
				new Dictionary<string, INetFwAuthorizedApplication>(System.StringComparer.OrdinalIgnoreCase);

			public int Count { get { lock (items) return items.Count; } }

			public void Add(INetFwAuthorizedApplication application)
			{
				lock (items)
					items[application.ProcessImageFileName] = application;
			}

			public void Remove(string imageFileName)
			{
				lock (items)
					items.Remove(imageFileName);
			}

			public INetFwAuthorizedApplication Item(string imageFileName)
			{
				INetFwAuthorizedApplication application;
				lock (items)
					if (items.TryGetValue(imageFileName, out application))
						return application;
				throw new System.IO.FileNotFoundException("Not authorized: " + imageFileName);
			}

			public IEnumerator GetEnumerator()
			{
				lock (items)
					return new List<INetFwAuthorizedApplication>(items.Values).GetEnumerator();
			}
		}
	}
}
