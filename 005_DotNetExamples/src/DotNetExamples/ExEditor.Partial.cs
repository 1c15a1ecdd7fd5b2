/*
 * Windows message and key codes that the keyboard message handlers compare against.
 */
namespace DotNetExamples
{
    public static partial class ExEditor
    {
        private const int WM_KEYDOWN = 0x100;
        private const int WM_CHAR = 0x102;
        private const int VK_ESCAPE = 0x1b;
    }
}
