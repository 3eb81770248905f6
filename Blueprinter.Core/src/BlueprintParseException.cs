/*
 * A parse error that carries the zero-based index and raw text of the failing line, which the
 * parser fills in before rethrowing.
 */
using System;

namespace Blueprinter.Core
{
    public class BlueprintParseException : Exception
    {
        public int Line { get; set; }
        public string ProblemLine { get; set; }

        public BlueprintParseException()
        {
        }

        public BlueprintParseException(string message) : base(message)
        {
        }
    }
}
