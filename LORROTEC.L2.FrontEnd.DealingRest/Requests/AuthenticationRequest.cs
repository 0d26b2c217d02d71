namespace LORROTEC.L2.FrontEnd.DealingRest.Requests {
    using LORROTEC.L2.FrontEnd.DealingRest.Services;
    using Newtonsoft.Json;

    /// <summary>
    /// Defines the <see cref="AuthenticationRequest"/> class of a post user credentials request,
    /// by defining them.
    /// </summary>
    public sealed class AuthenticationRequest {
        #region fields
        /// <summary>
        /// These are set by the constructor and can be replaced through the properties. None is
        /// marked JsonIgnore, so all three, the password included, are serialized under their
        /// JsonProperty names.
        /// </summary>
        private string _username;
        private string _password;
        private string _advertisingId;
        #endregion
        #region constructor
        public AuthenticationRequest(string username, string password, string advertisingId) {
            _username = username;
            _password = password;
            _advertisingId = advertisingId;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the <see cref="Username"/> which should be defined in the request.
        /// The username the request is submited with.
        /// </summary>
        [JsonProperty("username")]
        public string Username { get { return _username; } set { _username = value; } }

        /// <summary>
        /// Gets or sets the <see cref="Password"/> which should be defined in the request.
        /// The password belonging to the defined username.
        /// </summary>
        [JsonProperty("password")]
        public string Password { get { return _password; } set { _password = value; } }

        /// <summary>
        /// No constructor argument is checked, so a null advertisingId reaches the serializer as
        /// null.
        /// </summary>
        [JsonProperty("advertisingId")]
        public string AdvertisingId { get { return _advertisingId; } set { _advertisingId = value; } }
        #endregion
    }
}
