/*
 * Declares a class with no fields or methods, whose constructor does nothing.
 */
namespace DataCorrect.DelayCorrect
{
    public class AutoCrossPointDelay
    {
        public AutoCrossPointDelay()
        {

        }
    }
}
