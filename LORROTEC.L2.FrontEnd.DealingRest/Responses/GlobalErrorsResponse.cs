/*
 * Wraps a list of error message strings, which stays null until assigned.
 */
using System.Collections.Generic;

namespace LORROTEC.L2.FrontEnd.DealingRest.Responses
{
    public class GlobalErrorsResponse
    {
        private List<string> _globalErrors;

        public List<string> GlobalErrors
        {
            get { return _globalErrors; }
            set { _globalErrors = value; }
        }
    }
}
