namespace Renlabex.Reports.Generation.Sorts
{
    /// <summary>
    /// Stores sort criteria on a field
    /// </summary>
    [System.Serializable]
    public class SortInformation
    {
        private string fieldName = "";
        /// <summary>
        /// The direction defaults to ascending.
        /// </summary>
        private string sortDirection = "ASC";

        /// <summary>
        /// Read/write access to the name of the field to sort by
        /// </summary>
        public string FieldName
        {
            get
            {
                return fieldName;
            }
            set
            {
                fieldName = value;
            }
        }

        /// <summary>
        /// Read/write access to sort direction ("ASC" or "DESC")
        /// </summary>
        public string SortDirection
        {
            get
            {
                return sortDirection;
            }
            // The setter stores any string unchanged. Nothing limits it to "ASC" or "DESC".
            set
            {
                sortDirection = value;
            }
        }
    }
}
