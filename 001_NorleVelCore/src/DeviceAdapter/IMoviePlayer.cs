/*
 * Contract for playing a movie from in-memory bytes or a file name.
 */
namespace NorleVel.Core.DeviceAdapter
{
    public interface IMoviePlayer
    {
        void Play(byte[] data);

        void Play(string filename);
    }
}
