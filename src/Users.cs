/*
 * Declares an empty class with no members or behaviour.
 */
namespace Username_Checker
{
    class Users
    {
    }
}
