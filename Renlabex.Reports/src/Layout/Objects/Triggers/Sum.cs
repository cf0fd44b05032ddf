namespace Renlabex.Reports.Layout.Objects.Triggers
{
    /// <summary>
    /// A base for triggers that holds the behaviour shared by all of them.
    /// </summary>
    public abstract class TriggerBase : TextObjectBase
    {
        private bool resetOnPrint = false;
        /// <summary>
        /// If true, the value will Reset() after it's printed.
        /// </summary>
        public bool ResetOnPrint
        {
            get { return resetOnPrint; }
            set { resetOnPrint = value; }
        }

        /// <summary>
        /// A measuring pass leaves the value untouched, so the total that was measured is the one
        /// printed.
        /// </summary>
        public override float Print(bool measureOnly)
        {
            // The text is produced before any reset, so the printed value is the one accumulated
            // so far.
            float ret = base.Print(measureOnly);
            if (!measureOnly && resetOnPrint)
                Reset();
            return ret;
        }
    }

    /// <summary>
    /// Sums up the values received from the table pump.
    /// </summary>
    public class SumTrigger : TriggerBase
    {
        #region Sum variable
        private double sum = 0;
        #endregion

        #region Reset
        /// <summary>
        /// Called when this object is reset due to a SortTable reset
        /// occurung.
        /// </summary>
        public override void Reset()
        {
            sum = 0;
        }
        #endregion

        /// <summary>
        /// Called for each record the pump processes.
        /// </summary>
        /// <param name="reportObject"></param>
        /// <param name="value"></param>
        public override void ReceivePump(
            ObjectBase reportObject, object value)
        {
            // convert the value into a double; values that aren't numeric
            // add nothing to the sum
            double addToSum = 0;
            // The parse uses the current culture, so decimal and group separators follow the
            // machine settings. A null value throws here before parsing.
            double.TryParse(value.ToString(), out addToSum);
            sum += addToSum;
        }

        /// <summary>
        /// Returns the current value of the Sum.
        /// </summary>
        /// <returns></returns>
        public override object GetData()
        {
            // The number is formatted with the current culture.
            return sum.ToString();
        }
    }
}
