/*
 * Option sets for the ink layer, covering image sizing, eraser size, image and stationary mapping
 * direction, pen interaction, display, pen style and tip shape.
 */
namespace pink.ink
{
    public enum SizeMode
    {
        /// <summary>
        /// No explicit values are given, so BestFit is 0 and is the default of an unset SizeMode.
        /// </summary>
        BestFit,
        Original,
        Stretch
    }

    public enum EraserMode
    {
        Small,
        Medium,
        Large,
        Stroke
    }

    public enum StationaryMode
    {
        Image2Stationary,
        Stationary2Image
    }

    public enum InkMode
    {
        Ink,
        Select,
        Delete,
        TipDelete
    }

    public enum DisplayMode
    {
        Ink,
        Gestures,
        Viewer,
        SlideShow
    }

    public enum PenType
    {
        Pen,
        Marker,
        Glow
    }

    public enum PenTipType
    {
        Ball,
        Rectangle
    }
}
