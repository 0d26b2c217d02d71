/*
 * Exposes the IWebProxy object that each dealing REST service receives when it is constructed.
 */
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

// ReSharper disable CheckNamespace
namespace LORROTEC.L2.FrontEnd.DealingRest
{
    public interface IDealingRestWebProxy
    {
        IWebProxy WebProxy { get; }
    }
}
