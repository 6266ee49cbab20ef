/*
 * Declares two methods a state implements: StateUpdate and ShowIt.
 */
namespace Assets.scripts.Interface
{
    public interface IStateBase
    {
        void StateUpdate();
        void ShowIt();
    }
}
