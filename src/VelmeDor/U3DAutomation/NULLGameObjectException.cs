/*
 * Exception type with only a parameterless constructor and the default message.
 */
using System;

namespace VelmeDor.U3DAutomation
{
    class NULLGameObjectException : Exception
    {
        public NULLGameObjectException()
            : base()
        {

        }

    }
}
