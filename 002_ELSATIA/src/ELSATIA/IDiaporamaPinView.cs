/*
 * Map pin with a read-only id and an image set by name.
 */
namespace ELSATIA
{
	public interface IDiaporamaPinView
	{
		int Id { get; }
		void SetImage (string imageName);
	}
}
