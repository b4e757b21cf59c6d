/*
 * Declares one method through which a list cell receives an integer rating.
 */
namespace ELSATIA
{
    public interface IRatingListCell
    {
        void SetRating(int value);
    }
}
