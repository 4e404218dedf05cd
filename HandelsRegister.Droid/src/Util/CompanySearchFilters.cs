/*
 * Turns three independent search filters into one Dutch summary sentence. The flags are fixed when
 * the object is built, and SummaryString rebuilds the sentence from them on every read.
 */
using System.Collections.Generic;

namespace HandelsRegister.Droid.Util
{
    /// <summary>
    /// Which kinds of register entries a company search includes.
    /// </summary>
    public class CompanySearchFilters
    {
        public bool MainBranchOn { get; }
        public bool SubBranchOn { get; }
        public bool LegalPersonOn { get; }

        public CompanySearchFilters(bool mainBranchOn, bool subBranchOn, bool legalPersonOn)
        {
            MainBranchOn = mainBranchOn;
            SubBranchOn = subBranchOn;
            LegalPersonOn = legalPersonOn;
        }

        /// <summary>
        /// For example "Zoeken in hoofdvestigingen en rechtspersonen".
        /// </summary>
        public string SummaryString
        {
            get
            {
                var parts = new List<string>();
                if (MainBranchOn) parts.Add("hoofdvestigingen");
                if (SubBranchOn) parts.Add("nevenvestigingen");
                if (LegalPersonOn) parts.Add("rechtspersonen");

                // With every filter off, a fixed notice replaces the sentence rather than ending
                // it after "Zoeken in ".
                if (parts.Count == 0)
                {
                    return "Geen filters gekozen";
                }

                // The last part is split off so the others are joined with commas and the last one
                // with " en ". With all three on this gives "Zoeken in hoofdvestigingen,
                // nevenvestigingen en rechtspersonen". With only legal persons on it gives "Zoeken
                // in rechtspersonen", with no " en ".
                var last = parts[parts.Count - 1];
                parts.RemoveAt(parts.Count - 1);
                return "Zoeken in " + (parts.Count > 0 ? string.Join(", ", parts) + " en " : "") + last;
            }
        }
    }
}
