// Stand-in for the Acr.DeviceInfo device plugin, which is not served here: it has only what
// RecipeCell calls and reports a fixed 360 x 640 phone screen.
namespace Acr.DeviceInfo
{
    public static class DeviceInfo
    {
        public static HardwareInfo Hardware { get; } = new HardwareInfo();
    }

    public class HardwareInfo
    {
        public int ScreenWidth { get; } = 360;

        public int ScreenHeight { get; } = 640;
    }
}
