/*
 * User roles: student is 2, teacher is 3; no member has 0.
 */
namespace evderix.Entities {
    public enum UserType {
        Student = 2,
        Teacher = 3
    }
}
