// Stand-in for the missing functions manager: FunctionStateChangedEventArgs, a change of a function's state (enabled, checked, hidden...).
namespace DD.FM.Architecture
{
    using System;

    public class FunctionStateChangedEventArgs : EventArgs
    {
        public FunctionStateChangedEventArgs(string functionModelId, string state, string value)
        {
            FunctionModelId = functionModelId;
            State = state;
            Value = value;
        }

        public string FunctionModelId { get; private set; }

        public string State { get; private set; }

        public string Value { get; private set; }
    }
}
