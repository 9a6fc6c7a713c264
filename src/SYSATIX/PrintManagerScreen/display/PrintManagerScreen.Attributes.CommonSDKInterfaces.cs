namespace SYSATIX.PrintManagerScreen.display
{
    partial class PrintManagerScreen
    {
    }
}
