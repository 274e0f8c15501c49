/*
 * Declares an empty internal User class with only a default constructor.
 */
namespace UserSelector
{
    class User
    {
        public User()
        { }
    }
}
