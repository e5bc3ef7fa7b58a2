// Stand-in for FullSerializer's fsResult (outcome of a parse or (de)serialization).
using System;

namespace FullSerializer
{
    public struct fsResult
    {
        private readonly string error;

        private fsResult(string error)
        {
            this.error = error;
        }

        internal static fsResult Success
        {
            get { return new fsResult(null); }
        }

        internal static fsResult Fail(string message)
        {
            return new fsResult(message ?? "unknown error");
        }

        /// <summary>
        /// This stub has no warnings, so only a failure throws.
        /// </summary>
        public void AssertSuccessWithoutWarnings()
        {
            if (error != null)
            {
                throw new InvalidOperationException("fsResult failed: " + error);
            }
        }
    }
}
