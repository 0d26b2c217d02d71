using System.Drawing;

namespace LORROTEC.L2.FrontEnd.Modules.ManualOrders
{
    /// <summary>
    /// The button images of the views and the reject dialog. The art is not part of this source,
    /// so each image is a blank placeholder of the button's colour.
    /// </summary>
    internal static class ManualOrdersResources
    {
        private static Image Blank(int red, int green, int blue)
        {
            var bitmap = new Bitmap(60, 24);
            using (var graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(Color.FromArgb(red, green, blue));
            }
            return bitmap;
        }

        internal static Image GreenButtonNormal { get; } = Blank(0, 128, 0);
        internal static Image GreenButtonHighlight { get; } = Blank(0, 160, 0);
        internal static Image GreenButtonDepressed { get; } = Blank(0, 96, 0);
        internal static Image GreenButtonDepressedDex { get; } = Blank(0, 96, 0);
        internal static Image RedButtonNormal { get; } = Blank(176, 0, 0);
        internal static Image RedButtonHighlight { get; } = Blank(208, 0, 0);
        internal static Image RedButtonDepressed { get; } = Blank(144, 0, 0);
        internal static Image RedButtonDepressedDex { get; } = Blank(144, 0, 0);
    }
}
