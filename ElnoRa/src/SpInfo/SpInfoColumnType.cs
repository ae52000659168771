/*
 * Handler signatures for the image Guid and SpInfo version update events.
 */
namespace ElnoRa.SpInfo
{
    public delegate void ImageGuidEventHandler(object sender, ImageGuidEventArgs e);

    public delegate void UpdateSpInfoVersionEventHandler(object sender, UpdateSpInfoVersionEventArgs e);
}
