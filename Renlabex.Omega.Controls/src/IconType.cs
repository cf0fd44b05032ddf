/*
 * Names the icon pictures a control can show; members take integer values from 0 in declaration
 * order.
 */
namespace Renlabex.Omega.Controls {
    public enum IconType {
        ArrowTopRight,
        ArrowRight,
        ArrowBottomRight,
        PencilDrawing,
        Spanner,
        PencilPad,
        DiskGreen,
        Basket,
        DocumentX,
        DiskX,
        DiskDblArrowRight,
        DiskDblArrowLeft,
        DocumentFast,
        DocumentDblArrowRight,
        Doorbell,
        SunClouds,
        HandShake,
    }
}
