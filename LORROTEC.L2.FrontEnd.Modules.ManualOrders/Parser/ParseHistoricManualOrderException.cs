/*
 * Declares an internal exception with only a parameterless constructor; the manager catches it and
 * logs a historic manual order that failed to parse.
 */
using System;
using LORROTEC.L2.FrontEnd.Modules.ManualOrders.Messages;
using L2.GeneralFunctionLibrary.Fix;
using L2.GeneralFunctionLibrary.Logger;

namespace LORROTEC.L2.FrontEnd.Modules.ManualOrders.Parser
{
    internal class ParseHistoricManualOrderException : Exception
    {
        public ParseHistoricManualOrderException()
        {
        }
    }
}
