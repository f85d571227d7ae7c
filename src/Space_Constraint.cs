/*
 * Empty abstract base for space constraints; it adds nothing to AbstractObject.
 */
namespace TimeTableLinking.Objects
{
    public abstract class Space_Constraint
        : AbstractObject
    {
    }
}
