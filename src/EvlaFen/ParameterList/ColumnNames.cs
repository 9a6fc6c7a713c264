/*
 * Holds the header texts of the parameter list columns; a constant's name can differ from its
 * text, e.g. ListParameterID holds "Channel".
 */
namespace EvlaFen.ParameterList
{
    public class ColumnNames
    {
        
        public const string ListParameterID = "Channel";
        public const string CodeParameterId = "Code";
        public const string LongLabelParameterId = "Description";
        /// <summary>
        /// This value contains a space.
        /// </summary>
        public const string CommandParameterId = "Logical address";
        public const string LinkedParameterParameterId = "LinkedParameter";
        public const string LengthId = "Length";
    }
}
