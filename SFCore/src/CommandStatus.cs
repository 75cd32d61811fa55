/*
 * Lists the outcomes and progress states a command can have, with None as the zero default.
 */
using System;

namespace SFCore
{
    public enum CommandStatus
    {
        None,
        Succeeded,
        TimedOut,
        Cancelled,
        NotConnected,
        Exception,
        AuthenticationRequired,
        InvalidArgument,
        NotSupported,
        Queued,
        Pending,
        Ongoing
    }
    
}
