using System;
using System.Collections.Generic;
using Renlabex.Omega.Core;
using System.Windows.Forms;

namespace Renlabex.Omega.Accounts.ExpectedTransactionHandlers
{
	using static Renlabex.Omega.Core.Managers;
    /// <summary>
    /// This class is the base which transaction handlers extend. It should not be used directly as the default
    /// implementation is a stub.
    /// </summary>
    public abstract class ExpectedTransactionHandlerBase
    {
        /// <summary>
        /// If hasWatchedStandingOrders is defined true, then its is entered into the cross referencing
        /// AccountsCashbookImporter which watches for standing orders appearing in the import
        /// </summary>
        protected bool watchStandingOrders = false;

        /// <summary>
        /// If hasWatchedStandingOrders is defined true, then its is entered into the cross referencing
        /// AccountsCashbookImporter which watches for standing orders appearing in the import
        /// </summary>
        public bool WatchStandingOrders
        {
            get { return watchStandingOrders; }
        }

        /// <summary>
        /// TransType is the type of expected transaction to process (as defined in tblTransactionExpected_Type)
        /// </summary>
        private string transType = "";

        /// <summary>
        /// TransType is the type of expected transaction to process (as defined in tblTransactionExpected_Type)
        /// </summary>
        public string TransType
        {
            get { return transType; }
            set { transType = value; }
        }

        /// <summary>
        /// This static method iterates through available expected transaction handlers and processes the relevant handlers
        /// to update the system and recoded reconcilation data.
        /// </summary>
        /// <param name="batchNumber">The batch the imported transaction is to be allocated to.</param>
        /// <param name="transExpectedId">The expected transaction being processed.</param>
        /// <param name="transId">The actual transaction id</param>
        public static void ProcessAnExpectedTransaction(string batchNumber, string transExpectedId, string transId)
        {
            long expectedId;
            // A non-numeric id is silently ignored, which also keeps the value out of the SQL
            // text.
            if (!long.TryParse(transExpectedId, out expectedId)) return;
            // If no row matches, ReturnValue may give null and ToString would throw; this depends
            // on DataManager's behaviour.
            string transType = DataManager.ReturnValue("SELECT trans_type FROM tblTransactionExpected WHERE trans_expected_id = " + expectedId).ToString();
            // Every handler whose TransType matches is run, so two handlers registered for one
            // type both process the transaction.
            foreach (ExpectedTransactionHandlerBase ex in ExpectedTransactionHandlers)
            {
                if (ex.TransType == transType)
                {
                    ex.ProcessExpectedTransaction(batchNumber, transExpectedId, transId);
                }
            }
        }

        /// <summary>
        /// This method marks the expected transaction as received.
        /// </summary>
        /// <param name="batchNumber">The batch the imported transaction is to be allocated to.</param>
        /// <param name="transExpectedId">The expected transaction being processed.</param>
        /// <param name="transId">The actual transaction id</param>
        /// <remarks>Handlers extending this class should override this method, however, this method should always
        /// be called first to ensure the expected transaction is correctly processed.</remarks>
        public virtual void ProcessExpectedTransaction(string batchNumber, string transExpectedId, string transId)
        {
            long expectedId;
            // Invalid ids are skipped without updating anything.
            if (!long.TryParse(transExpectedId, out expectedId)) return;
            DataManager.Execute("UPDATE tblTransactionExpected SET trans_received = 1 WHERE trans_expected_id = " + expectedId);
        }

        /// <summary>
        /// This method processes the expected transaction without an actual transaction id.
        /// </summary>
        /// <param name="batchNumber">The batch the imported transaction is to be allocated to.</param>
        /// <param name="transExpectedId">The expected transaction being processed.</param>
        /// <remarks>Handlers extending this class should override this method, however, this method should always
        /// be called first to ensure the expected transaction is correctly processed.</remarks>
        public virtual void ProcessExpectedTransaction(string batchNumber, string transExpectedId)
        {
            // An empty actual transaction id stands for "no actual transaction"; overrides must
            // accept it.
            ProcessExpectedTransaction(batchNumber, transExpectedId, "");
        }

        /// <summary>
        /// A default stub method that handles standinging orders being paid.
        /// </summary>
        /// <param name="standingId">The id of the standing order in tblStandings.</param>
        /// <param name="transId">The id of the actual paid transaction.</param>
        /// <param name="transExpectedId">The id of the expected transaction that is being cleared down (on standing order import)</param>
        public virtual void OnStandingOrderPaid(string standingId, string transId, string transExpectedId)
        {
        
        }

        /// <summary>
        /// The list of expected transaction handlers
        /// </summary>
        private static List<ExpectedTransactionHandlerBase> expectedTransactionHandlers;

        /// <summary>
        /// A list of available expected transaction handlers
        /// </summary>
        public static List<ExpectedTransactionHandlerBase> ExpectedTransactionHandlers
        {
            get
            {
                // The handlers are discovered once and the list is shared; types loaded later are
                // not picked up, and the lazy initialisation has no locking.
                if (expectedTransactionHandlers != null) return expectedTransactionHandlers;
                expectedTransactionHandlers = new List<ExpectedTransactionHandlerBase>();
                Type[] handlerTypes = ModuleManager.GetTypes("ExpectedTransactionHandlerBase");
                foreach (Type t in handlerTypes)
                {
                    // Each discovered type is instantiated once here, so handlers are effectively
                    // singletons holding their own state such as TransType.
                    ExpectedTransactionHandlerBase handler = (ExpectedTransactionHandlerBase)ModuleManager.CreateObjectByType(t);
                    expectedTransactionHandlers.Add(handler);
                }
                return expectedTransactionHandlers;
            }
        }

        
    }
}
