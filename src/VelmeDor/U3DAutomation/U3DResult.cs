using DalvaNor;

namespace VelmeDor.U3DAutomation
{
    /// <summary>
    /// Outcome of a U3DControl query: the error code, and the value when there is no error.
    /// </summary>
    class U3DResult
    {
        public ATErrorCode Result = ATErrorCode.AT_ERR_NO_ERROR;
        public string StringValue;
        public bool BoolValue;
        public object Value;

        public bool NoError()
        {
            return Result == ATErrorCode.AT_ERR_NO_ERROR;
        }
    }
}
