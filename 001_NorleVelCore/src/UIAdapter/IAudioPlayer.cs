/*
 * Audio player loading from file or bytes, with play, pause, stop.
 */
namespace NorleVel.Core.UIAdapter
{
	public interface IAudioPlayer
	{
		void LoadFile (string filename);
		void LoadData (byte[] data);
		void Play ();
		void Stop ();
		void Pause ();
	}
}
