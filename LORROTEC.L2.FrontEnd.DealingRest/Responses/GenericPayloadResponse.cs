/*
 * Wraps any reply in a common envelope of success flag, typed payload and error details, each
 * mapped to a fixed JSON key.
 */
namespace LORROTEC.L2.FrontEnd.DealingRest.Responses
{
    /// <summary>
    /// The class and new() constraints limit T to reference types with a parameterless constructor,
    /// so the deserializer can create the payload; a missing payload key leaves Payload null.
    /// </summary>
    public class GenericPayloadResponse<T> where T : class, new()
    {
        #region Private Members
        /// <summary>
        /// Success defaults to false when the key is absent, so a reply without it reads as a
        /// failure.
        /// </summary>
        private bool _success;
        private T _payload;
        private LedgerHistoryErrorDetails _error;
        #endregion
        #region Public Data
        [Newtonsoft.Json.JsonProperty("success")]
        public bool Success
        {
            get
            {
                return _success;
            }
            set
            {
                _success = value;
            }
        }
        [Newtonsoft.Json.JsonProperty("payload")]
        public T Payload
        {
            get
            {
                return _payload;
            }
            set
            {
                _payload = value;
            }
        }
        [Newtonsoft.Json.JsonProperty("error")]
        public LedgerHistoryErrorDetails Error
        {
            get
            {
                return _error;
            }
            set
            {
                _error = value;
            }
        }
        #endregion
    }
}
