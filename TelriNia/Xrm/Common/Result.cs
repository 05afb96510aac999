namespace TelriNia.Xrm.Common
{
    /// <summary>
    /// Used to wrap the results of an execution for quick execution information and access to object if successfully returned.
    /// </summary>
    /// <typeparam name="T">The type returned in the data parameter.</typeparam>
    public class Result<T>
    {
        /// <summary>
        /// Gets or sets the whether the call was successful or not.
        /// </summary>
        /// <value>
        /// <c>true</c> if to value; otherwise, <c>false</c>.
        /// </value>
        public bool Success { get; set; }

        /// <summary>
        /// Gets or sets the error message. Null if successful.
        /// </summary>
        /// <value>
        /// The error message.
        /// </value>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Gets or sets the data.
        /// </summary>
        /// <value>
        /// The data.
        /// </value>
        public T Data { get; set; }
    }
}
