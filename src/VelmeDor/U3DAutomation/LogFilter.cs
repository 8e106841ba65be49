/*
 * Pairs a message filter and a stack filter string, both null by default.
 */
namespace VelmeDor.U3DAutomation
{
    struct LogFilter
    {
        public string messageFilter;
        public string stackFilter; 
    }
}
