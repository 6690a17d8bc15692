/*
 * Declares an empty public class with no members or behaviour.
 */
namespace Si2
{
    public class Class1
    {
    }
}
