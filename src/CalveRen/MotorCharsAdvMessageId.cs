namespace CalveRen
{
    /// <summary>
    /// Contains message ids associated with the motor characteristics calculations.
    /// </summary>
    public class MotorCharsAdvMessageId
    {
        /// <summary> 
        /// Message id indicating that the message concerned is about calculating Motor power.
        /// </summary>
        public const string CalculateMotorPower = "CalculateMotorPower";

        /// <summary> 
        /// Message id indicating that the message concerned is about calculating Cosine phi.
        /// </summary>
        public const string CalculateCosinePhi = "CalculateCosinePhi";
    }
}
