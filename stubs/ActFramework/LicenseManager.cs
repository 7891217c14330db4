// Stand-in for the ACT! licence (Act.Shared.Licensing). There is no ACT! licence on this
// machine and none is to be made: it always answers unlicensed.
using System;

namespace Act.Shared.Licensing
{
	public enum LicenseTier
	{
		None
	}

	public enum LicenseState
	{
		Unlicensed
	}

	public class LicenseManager
	{
		public bool IsAPIAllowed { get { return false; } }
		public int ContactLimit { get { return 0; } }
		public string EntitledBusinessCareSerial { get { return string.Empty; } }
		public DateTime EntitledDate { get { return DateTime.MinValue; } }
		public LicenseTier EntitledTier { get { return LicenseTier.None; } }
		public bool IsAPCHosted { get { return false; } }
		public bool IsHosted { get { return false; } }
		public bool IsSerialPremiumPlus { get { return false; } }
		public bool IsTierSubscription { get { return false; } }
		public LicenseTier ProductTier { get { return LicenseTier.None; } }
		public string SerialNumber { get { return string.Empty; } }
		public LicenseState State { get { return LicenseState.Unlicensed; } }
		public int TrialDaysRemaining { get { return 0; } }
	}
}
