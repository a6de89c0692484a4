/*
 * Student and instructor roles, each with a Reset that is called when the context is cleared.
 */
namespace TellaDor.AppModel
{
    public interface IStudent
    {
        void Reset();
    }

    public interface IInstructor
    {
        void Reset();
    }
}
