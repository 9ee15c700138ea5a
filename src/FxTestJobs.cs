/*
 * Declares FxTestJobs, an empty class with only a parameterless constructor.
 */
namespace FxTest
{
    public class FxTestJobs
    {
        public FxTestJobs()
        {
        }

    }
}
