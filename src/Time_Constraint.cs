/*
 * Empty abstract base for time constraints; it adds nothing to AbstractObject.
 */
namespace TimeTableLinking.Objects
{
    public abstract class Time_Constraint
        : AbstractObject
    {
    }
}
