/*
 * Passes a page's resolution, size and image flag to handlers; a handler may overwrite Resolution
 * to set the rendering resolution.
 */
using System;

public sealed class PageExtractedEventArgs : EventArgs
{
    public int Resolution;
    public double Height;
    public double Width;
    public bool HasImages;

    public PageExtractedEventArgs(int resolution, double height, double width, bool hasImages)
    {
        this.Resolution = resolution;
        this.Height = height;
        this.Width = width;
        this.HasImages = hasImages;
    }
}
