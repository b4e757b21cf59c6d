/*
 * Adds a camera angle and a coordinate kind, POI or Camera, to IMapable.
 */
using NorleVel.Core.Mobile;


namespace ELSATIA
{
    public enum PictureCoordinateEnum
    {
        POI = 1,
        Camera = 2
    }

    public interface IPictureMapable : IMapable
    {
        float CameraAngle { get; }
        PictureCoordinateEnum CoordinateType { get; }
    }
}
