/*
 * Holds a message string and a stack string, both null by default.
 */
namespace VelmeDor.U3DAutomation
{
    struct ExceptionRecord
    {
        public string message;
        public string stack;
    }
}
