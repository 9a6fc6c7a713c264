/*
 * Plain row holder for a code, its long label, and a previous and a current value, all as text.
 */
namespace CommonDtmShared.Services
{
    public class DataGridTableValues
    {      
        public string Code { get; set; }      
       
        public string LongLabel { get; set; }

        public string PreviousValue { get; set; }

        public string CurrentValue { get; set; }
    }



}
