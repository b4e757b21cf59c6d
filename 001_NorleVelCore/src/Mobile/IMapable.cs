/*
 * Contract for an item placed on a map: id, settable coordinate and distance from the user, pin
 * type, title, summary and thumbnail bytes.
 */
namespace NorleVel.Core.Mobile
{
    public interface IMapable
    {
        int Id { get; }

        Coordinate Coordinate { get; set; }

        double DistanceFromUser { get; set; }

        int MapPinTypeId { get; }

        string MapTitle { get; }

        string MapSummary { get; }

        byte[] MapThumbnail { get; }
    }
}
