/*
 * Small enums for a service request's progress, a start-or-stop choice, and text-box value kinds,
 * where TEXT aliases None.
 */
namespace ScopeCommon
{
    public enum ServiceStates
    {
        None,
        ExecuteServiceAsked,
        ExecutionSucceeded,
        ExecutionFailed
    }

    public enum StartStop
    {
        Start,
        Stop
    }

    public enum TextBoxType
	{
        None,
        Byte16,
        Byte32,
        TEXT = None,
        Short,
        Integer,
        Float
    }
}
