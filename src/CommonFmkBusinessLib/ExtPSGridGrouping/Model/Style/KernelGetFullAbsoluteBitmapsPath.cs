/*
 * Delegate type taking one relative path string and returning a string.
 */
namespace CommonFmkBusinessLib.ExtPSGridGrouping.Model.Style
{
    public delegate string KernelGetFullAbsoluteBitmapsPath(string bitmapRelativePath);
}
