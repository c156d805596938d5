using System;
using IXBERO.Core;

namespace CIG
{
	/// <summary>
	/// The game's server. Its domain comes from the CIG_WEB_DOMAIN setting (an environment variable).
	/// </summary>
	public class CIGWebService : SingletonMonobehaviour<CIGWebService>
	{
		public const string DomainSetting = "CIG_WEB_DOMAIN";

		/// <summary>
		/// Always ends in "/", so paths can be joined to it.
		/// </summary>
		public static string Domain => (Environment.GetEnvironmentVariable(DomainSetting) ?? string.Empty).TrimEnd('/') + "/";

		/// <summary>
		/// The server's id for this player, kept for the install; 0 until it has one.
		/// </summary>
		public long UserId => StorageController.ForeverRoot.Get("UserId", 0L);
	}
}
