/*
 * Immutable serializable value that holds a function's identifier, name and state as three
 * strings, fixed at construction.
 */
namespace ScopeCommon
{
    using System;

    [Serializable]
    public struct FunctionState
    {
        public readonly string FuntionId;
        public readonly string FuntionName;
        public readonly string State;

        public FunctionState(String id, String name, String state)
        {
            FuntionId = id;
            FuntionName = name;
            State = state;
        }
    }
}
