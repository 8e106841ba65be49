/*
 * Gives DOWN, UP and MOVE the fixed integer values 0, 1 and 2.
 */
namespace VelmeDor.U3DAutomation
{
     enum MotionEventAction
    {
        ACTION_DOWN = 0,
        ACTION_UP = 1,
        ACTION_MOVE = 2,
    }
}
