namespace CommonDtmShared
{
    /// <summary>
    /// Sercos settings with default value are defined here
    /// </summary>
    public class SercosSettings
    {
        #region SERCOS III Communication phase
        /// <summary>
        /// phase of communication used by sercos
        /// </summary>
        public const string CommunicationPhase = "S3PH";
        #endregion
    }
}
