/*
 * Describes where this build is distributed from: one direct source plus a fixed set of named
 * distributors. Each source has a name, a referral id and a distributor flag. CURRENT_SOURCE
 * always returns the direct instance.
 */
namespace ELLEDEX.Monitor.Installer.Types
{
    using System;

    internal class DistributionSources
    {
        internal static DistributionSources DIRECT = new DistributionSources();
        internal static DistributionSources DISTRIBUTOR_EDVBrirelor = new DistributionSources("EDV-Brirelor");
        internal static DistributionSources DISTRIBUTOR_Zenneza = new DistributionSources("Zenneza");
        internal static DistributionSources DISTRIBUTOR_EVDAZA = new DistributionSources("EVDAZA");
        internal static DistributionSources DISTRIBUTOR_RALVERIA = new DistributionSources("Ralveria");
        internal static DistributionSources DISTRIBUTOR_UPSTREAM = new DistributionSources("Upstream");

        public string Name { get; }
        public string ReferralID { get; }
        public bool IsDistributor { get; }

        public static DistributionSources CURRENT_SOURCE => DIRECT;

        /// <summary>
        /// The direct source has fixed values and is the only instance whose IsDistributor is
        /// false.
        /// </summary>
        private DistributionSources()
        {
            this.Name = "Jalnelin";
            this.ReferralID = "internet";
            this.IsDistributor = false;
        }

        private DistributionSources(string name)
        {
            this.Name = name;
            // The referral id is the lower-cased name with spaces removed, e.g. "EDV-Brirelor"
            // gives "edv-brirelor".
            this.ReferralID = name.ToLower().Replace(" ", "");
            this.IsDistributor = true;
        }
    }
}
