namespace Renlabex.Reports.Layout.Objects.Formatting
{
    public abstract class FormatBase
    {
        /// <summary>
        /// Gives an empty string unless a subclass overrides it.
        /// </summary>
        public virtual string ConvertToString(object data)
        {
            return "";
        }

    }
}
