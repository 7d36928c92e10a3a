/*
 * Declares Param, an empty class with only a parameterless constructor.
 */
namespace ZENLANIX
{
    public class Param
    {
        public Param()
        {

        }
    }
}
