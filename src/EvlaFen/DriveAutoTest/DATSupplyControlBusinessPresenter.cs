/*
 * Declares an empty presenter class with no members or behavior.
 */
namespace EvlaFen.DriveAutoTest
{
    public class DATSupplyControlBusinessPresenter
    {
    }
}
