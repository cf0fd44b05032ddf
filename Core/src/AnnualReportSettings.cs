namespace Renlabex.Omega
{
    /// <summary>
    /// Stores settings for the annual report
    /// </summary>
    public class AnnualReportSettings
    {
        /// <summary>
        /// Every option starts off, and the tax rate starts at 0.
        /// </summary>
        bool includeNonContributors = false;
        bool includeInactiveRecords = false;
        bool includeNonMembers = false;
        bool mergeMarriedRecord = false;
        bool sortSurname = false;
        bool sortEnvelope = false;
        bool anonymousBottom = false;
        bool honourAnonymous = false;
        bool useTaxPayerRecord = false;
        bool useAnonymousForAnonymous = false;
        bool useEnvelopeForAnonymous = false;
        double taxRate = 0.00d;

        /// <summary>
        /// Include non-Contributors on the report
        /// </summary>
        public bool IncludeNonContributors
        {
            get
            {
                return includeNonContributors;
            }
            set
            {
                includeNonContributors = value;
            }
        }

        /// <summary>
        /// Include inactive records
        /// </summary>
        public bool IncludeInactiveRecords
        {
            get
            {
                return includeInactiveRecords;
            }
            set
            {
                includeInactiveRecords = value;
            }
        }

        /// <summary>
        /// Include non-members
        /// </summary>
        public bool IncludeNonMembers
        {
            get
            {
                return includeNonMembers;
            }
            set
            {
                includeNonMembers = value;
            }
        }

        /// <summary>
        /// Merger married records
        /// </summary>
        public bool MergeMarriedRecord
        {
            get
            {
                return mergeMarriedRecord;
            }
            set
            {
                mergeMarriedRecord = value;
            }
        }

        /// <summary>
        /// Sort by surname
        /// </summary>
        public bool SortSurname
        {
            get
            {
                return sortSurname;
            }
            set
            {
                sortSurname = value;
            }
        }
        
        /// <summary>
        /// Sort by envelope number
        /// </summary>
        public bool SortEnvelope
        {
            get
            {
                return sortEnvelope;
            }
            set
            {
                sortEnvelope = value;
            }
        }
        
        /// <summary>
        /// Place anonymous giving at the bottom of the report
        /// </summary>
        public bool AnonymousBottom
        {
            get
            {
                return anonymousBottom;
            }
            set
            {
                anonymousBottom = value;
            }
        }

        /// <summary>
        /// Whether or not to honour anonymous records
        /// </summary>
        public bool HonourAnonymous
        {
            get
            {
                return honourAnonymous;
            }
            set
            {
                honourAnonymous = value;
            }
        }

        /// <summary>
        /// Use the primary tax payer's details
        /// </summary>
        public bool UseTaxPayerRecord
        {
            get
            {
                return useTaxPayerRecord;
            }
            set
            {
                useTaxPayerRecord = value;
            }
        }

        /// <summary>
        /// Use the anonymous record for anonymous donations
        /// </summary>
        public bool UseAnonymousForAnonymous
        {
            get
            {
                return useAnonymousForAnonymous;
            }
            set
            {
                useAnonymousForAnonymous = value;
            }
        }

        /// <summary>
        /// Use an envelope for anymous donations
        /// </summary>
        public bool UseEnvelopeForAnonymous
        {
            get
            {
                return useEnvelopeForAnonymous;
            }
            set
            {
                useEnvelopeForAnonymous = value;
            }
        }

        /// <summary>
        /// Tax rate to use
        /// </summary>
        public double TaxRate
        {
            // Any double is accepted; no range or unit is enforced here.
            get
            {
                return taxRate;
            }
            set
            {
                taxRate = value;
            }
        }
    }
}
