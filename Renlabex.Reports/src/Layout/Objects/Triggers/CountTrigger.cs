/*
 * Counts pump calls since the last reset, ignoring the pumped values, and reports that count as
 * text.
 */
namespace Renlabex.Reports.Layout.Objects.Triggers {
   public class CountTrigger: TriggerBase {

      private int count = 0;

      public override void ReceivePump(ObjectBase reportObject, object value) {
         count++;
      }

      public override void Reset() {
         count = 0;
      }

      public override object GetData() {
         // Three pumps after a reset return "3".
         return count.ToString();
      }
   }
}
