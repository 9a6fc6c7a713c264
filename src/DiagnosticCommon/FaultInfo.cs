/*
 * Holds one fault record as serializable string properties, with two nested row types carried in
 * two lists for per-parameter detail. There is no behavior: every member is an auto-property, so
 * callers fill and read the values. Nothing checks formats or ties the top-level fields to the
 * list rows.
 */
using System;
using System.Collections.Generic;

namespace DiagnosticCommon
{
        #region Faults

        [Serializable]
        public class FaultInfo
        {
            public string Id
            {
                get;
                set;
            }

            public string Code
            {
                get;
                set;
            }

            public string LongLabel
            {
                get;
                set;
            }

            public string TimeStamp
            {
                get;
                set;
            }

            public string ModuleId
            {
                get;
                set;
            }

            public string ProbableCauseForFault
            {
                get;
                set;
            }

            public string TroubleshootSection
            {
                get;
                set;
            }

            /// <summary>
            /// Value is a single string kept alongside the parameter lists. Nothing in this class
            /// derives it from the rows or checks it against them.
            /// </summary>
            public string Value
            {
                get;
                set;
            }

            /// <summary>
            /// Code, Label and Value row type used by ParameterList. It carries its own
            /// [Serializable] because runtime serialization requires every type reached in the
            /// object graph to be marked, not only the outer class.
            /// </summary>
            [Serializable]
            public class FaultParameters
            {
                public string Code
                {
                    get;
                    set;
                }

                public string Label
                {
                    get;
                    set;
                }

                public string Value
                {
                    get;
                    set;
                }
            }

            /// <summary>
            /// Row type used by currentFaultParametersList. It repeats Code, Label and Value
            /// instead of inheriting from FaultParameters, so the two types are unrelated and a
            /// change to one does not reach the other.
            /// </summary>
            [Serializable]
            public class CurrentFaultParameters
            {
                public string Code
                {
                    get;
                    set;
                }

                public string Label
                {
                    get;
                    set;
                }

                public string Value
                {
                    get;
                    set;
                }
                /// <summary>
                /// Ten further values named by 2 ms steps from 2 to 20. All are strings, none is
                /// required, and none is computed from another.
                /// </summary>
                public string Value2ms
                {
                    get;
                    set;
                }
                public string Value4ms
                {
                    get;
                    set;
                }

                public string Value6ms
                {
                    get;
                    set;
                }

                public string Value8ms
                {
                    get;
                    set;
                }

                public string Value10ms
                {
                    get;
                    set;
                }
                public string Value12ms
                {
                    get;
                    set;
                }
                public string Value14ms
                {
                    get;
                    set;
                }

                public string Value16ms
                {
                    get;
                    set;
                }

                public string Value18ms
                {
                    get;
                    set;
                }

                public string Value20ms
                {
                    get;
                    set;
                }
            }

            /// <summary>
            /// Neither list is initialized, so both are null until assigned. Callers must create a
            /// list before adding rows, or check for null before reading.
            /// </summary>
            public List<CurrentFaultParameters> currentFaultParametersList
            {
                get;
                set;
            }
            public List<FaultParameters> ParameterList
            {
                get;
                set;
            }
        }

        #endregion

}
