/*
 * Starts one BackupScheduler per row of tblBackup, each on its own asynchronous delegate call.
 * InvokeBackupSchedulers fetches the ids through DataManager and adds each scheduler's Initiate
 * and ReceiveMessage to two multicast events. It then begins every Initiate with message 0.
 * Completions return to BackupSchedulerNotification, which ends the call and discards any
 * exception.
 */
using System;
using System.Data;
using System.Windows.Forms;


using Renlabex.Omega.Core.Interfaces;



namespace Renlabex.Omega.Server
{
	using static Renlabex.Omega.Core.Managers;
    public class BackupManager : IBackupManager
    {
        delegate int BackupCommunicator(int Message);
        private event BackupCommunicator SchedulerNotifiers = null;
        private event BackupCommunicator Schedulers = null;

        public void InvokeBackupSchedulers()
        {

            string s_sqlcommand = "SELECT backup_id FROM tblBackup";
            DataTable backups = DataManager.Query(s_sqlcommand);
            BackupScheduler bs_sched;

            foreach (DataRow dr_row in backups.Rows)
            {
                // The id is read as text and parsed, so a null or non-numeric value throws here.
                bs_sched = new BackupScheduler(int.Parse(dr_row["backup_id"].ToString()));

                this.SchedulerNotifiers += new BackupCommunicator(bs_sched.ReceiveMessage);
                this.Schedulers += new BackupCommunicator(bs_sched.Initiate);
            }


            if (this.Schedulers != null)
            {
                // Each target is begun separately because BeginInvoke needs a single-target
                // delegate; passing it as state lets the callback call EndInvoke on it.
                foreach (BackupCommunicator bs in this.Schedulers.GetInvocationList())
                {
                    bs.BeginInvoke(0, new AsyncCallback(this.BackupSchedulerNotification), bs);
                }
            }

        }


        private void BackupSchedulerNotification(IAsyncResult res)
        {
            BackupCommunicator communicator = (BackupCommunicator)res.AsyncState;

            try
            {
                communicator.EndInvoke(res);
            }
            catch (Exception)
            {
                // A failed scheduler must not end the server process.
            }
        }


        private void SendSchedulerMessage(int Message)
        {
            // Runs every subscribed Initiate handler synchronously on the calling thread, one
            // after another.
            Schedulers.Invoke(Message);
        }

    }

}
