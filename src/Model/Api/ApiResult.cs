namespace Lorvalor.Client.Setup.Model.Api
{
    /// <summary>
    /// Class that represents result of register request!
    /// In case of success, it should be converted into
    /// VerifyResponse and pass around as well.
    /// </summary>
    internal class ApiResult<T>
    {
        /// <summary>
        /// Flag whether requests were successful!
        /// </summary>
        public bool Success
        {
            get;
            set;
        }

        /// <summary>
        /// Error message (e.g. defined by server)!
        /// </summary>
        public string ErrorMessage
        {
            get;
            set;
        }

        /// <summary>
        /// Response object (if everything goes well) generic.
        /// </summary>
        public T Response
        {
            get;
            set;
        }
    }
}
